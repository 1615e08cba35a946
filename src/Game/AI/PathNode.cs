using Microsoft.Xna.Framework;

namespace Zombies.Game.AI
{
    /// <summary>
    /// One step of a path: the world point to walk to.
    /// </summary>
    class PathNode
    {
        public PathNode(Vector3 vector)
        {
            Vector = vector;
        }

        public Vector3 Vector { get; private set; }
    }
}
