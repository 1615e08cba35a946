/*
 * Extends the base entity with a velocity, a previous position and a speed, all stored without
 * further logic. The constructor starts velocity at zero and sets oldPosition to the spawn point.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies
{
    abstract class MovingEntity  : BaseGameEntity
    {
        private Vector3 velocity;
        private Vector3 oldPosition;
        
        private float speed;

        public MovingEntity(int ID, Vector3 position, float scale, float rotation, float speed)
            : base(ID, position, scale, rotation)
        {
            velocity = Vector3.Zero;
            this.speed = speed;
            // Setting this to the spawn position makes the first difference against the current
            // position zero.
            oldPosition = position;
        }

        //Attributes
        public Vector3 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        public Vector3 OldPosition
        {
            get { return oldPosition; }
            set { oldPosition = value; }
        }

        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }
    }
}
