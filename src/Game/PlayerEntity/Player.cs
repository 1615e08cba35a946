/*
 * Moves the player one step per Update along the normalised velocity and clamps the result to a
 * fixed rectangle on the XZ plane. The whole step is rejected when the target grid cell is
 * occupied, so the player stops instead of sliding along walls. After a move, the bounding sphere
 * is rebuilt at the new position with a fixed radius and height.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using System;

namespace Zombies.Game.PlayerEntity
{
    internal class Player : MovingEntity
    {
        private const int ID = 0;
        private const float SCALE = 0.15f;
        private const float ROTATION = 0f;
        private const float SPEED = .18f;
        private const float BS_RADIUS = 0.8f;
        private const float LEFT_MOVE_BOUNDS = 6;
        private const float RIGHT_MOVE_BOUNDS = 222;
        /// <summary>
        /// The play area lies on negative Z, from -226 up to -4.2.
        /// </summary>
        private const float UP_MOVE_BOUNDS = -226;
        private const float DOWN_MOVE_BOUNDS = -4.2f;

        public Player( Vector3 position ) : base( ID, position, SCALE, ROTATION, SPEED )
        {

        }

        public void Update( LevelGrid grid )
        {
            Vector3 newPosition = Vector3.Normalize( Velocity ) * Speed + Position;

            if ( newPosition.X < LEFT_MOVE_BOUNDS ) newPosition.X = LEFT_MOVE_BOUNDS;
            if ( newPosition.X > RIGHT_MOVE_BOUNDS ) newPosition.X = RIGHT_MOVE_BOUNDS;
            if ( newPosition.Z < UP_MOVE_BOUNDS ) newPosition.Z = UP_MOVE_BOUNDS;
            if ( newPosition.Z > DOWN_MOVE_BOUNDS ) newPosition.Z = DOWN_MOVE_BOUNDS;

            // The grid is indexed by X and the absolute value of Z after clamping. For example,
            // (10.7, -20.3) checks cell (10, 20).
            if ( grid.IsOccupied( (int) newPosition.X, (int) Math.Abs( newPosition.Z ) ) ) return;

            Position = newPosition;
            UpdateBoundingSphere();
        }

        private void UpdateBoundingSphere()
        {
            foreach ( ModelMesh mesh in Model.Meshes )
            {
                BoundingSphere = mesh.BoundingSphere;
                BoundingSphere sphere = BoundingSphere;
                sphere.Center = Position;
                sphere.Center.Y = 3.8f;
                sphere.Radius = BS_RADIUS;
                BoundingSphere = sphere;
            }
        }
    }
}
