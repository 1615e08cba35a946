/*
 * Static level object whose collision sphere is centred on its position with a radius the caller
 * supplies.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ZombieLibrary;


namespace Zombies.Game
{
    public class LevelArtifact : BaseGameEntity
    {

        public LevelArtifact(int ID, Vector3 position, float scale, float rotation,float radius)
            : base(ID, position, scale, rotation)
        {
            this.BoundingSphere = new BoundingSphere(position, radius);
        }
    }
}
