/*
 * Drives the basic zombie with the same chase/attack state machine and collision push as the
 * spider, but slower, with more health, and with a model tilt set in the constructor. Each Update
 * measures the per-axis distance to the player and either steps toward the first path waypoint or
 * bites while in range. It then calls the base update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using System;
using System.Linq;

namespace Zombies.Game.AI
{
    internal class BasicZombie : Agent
    {
        private const float SCALE = .01f;
        private const float ROTATION = 0.025f;
        /// <summary>
        /// Step per update, slower than the spider's 0.1.
        /// </summary>
        private const float SPEED = .07f;
        private const int HEALTH = 100;
        private const float C_BUMP_SMOOTHER = .1f;
        private const float BS_RADIUS = .8f;
        /// <summary>
        /// Checked per axis, so the player is in range inside a 4-by-4 square around the zombie.
        /// </summary>
        private const float ATTACK_RANGE = 2f;

        public BasicZombie(int ID, Vector3 position, PlayerEntity.Player player, GameManager game, string type)
            : base(ID, position, SCALE, ROTATION, SPEED, player, game, HEALTH, type)
        {
            State = AgentState.Chase;
            xRotation = 89.5f;
            ZRotation = 0f;
        }

        /// <summary>
        /// Produces a sphere of fixed radius at Position, lifted to height 3.8. Mesh data only
        /// survives when it is then overwritten, and with no meshes the old sphere stays.
        /// </summary>
        private void UpdateBoundingSphere()
        {
            foreach (ModelMesh mesh in Model.Meshes)
            {
                BoundingSphere = mesh.BoundingSphere;
                BoundingSphere sphere = BoundingSphere;
                sphere.Center = Position;
                sphere.Center.Y = 3.8f;
                sphere.Radius = BS_RADIUS;
                BoundingSphere = sphere;
            }
        }

        /// <summary>
        /// Pushes away only from other living agents, and only into a free grid cell (X, -Z).
        /// Spheres are compared before this frame's refresh.
        /// </summary>
        public void CollisionCheck()
        {
            foreach (Agent z in GameManager.zombies)
            {
                if (Identifier != z.Identifier && z.Alive)
                {
                    if (BoundingSphere.Intersects(z.BoundingSphere))
                    {
                        Vector3 bump = Vector3.Normalize(BoundingSphere.Center - z.BoundingSphere.Center);
                        if (!GameManager.LevelGrid.IsOccupied((int) (Position.X + bump.X * C_BUMP_SMOOTHER), (int) -(Position.Z + bump.Z * C_BUMP_SMOOTHER)))
                            Position += bump * C_BUMP_SMOOTHER;
                    }
                }
            }
            UpdateBoundingSphere();
        }

        public override void Update()
        {
            float xDif = Math.Abs(Prey.Position.X - Position.X);
            float yDif = Math.Abs(Prey.Position.Z - Position.Z);

            // Chase and Attack only change State for the next Update, and any other state throws.
            switch (State)
            {
                case AgentState.Chase:
                    {
                        Chase(xDif, yDif);
                        break;
                    }
                case AgentState.Attack:
                    {
                        Attack(xDif, yDif);
                        break;
                    }
                default:
                    throw new ApplicationException("bad agent state");
            }
            base.Update();
        }

        private void Chase(float xDif, float yDif)
        {
            if (xDif > ATTACK_RANGE || yDif > ATTACK_RANGE)
            {
                OldPosition = Position;
                // Only the first node of the path toward the player is used as this step's target.
                var path = PathSystem.CalculatePath(Prey.Position, Position);
                Vector3 direction = path.First().Vector - Position;
                if (direction.Length() > 0) Position += Vector3.Normalize(direction) * Speed;
                CollisionCheck();

                if (Alive)
                {
                    Vector3 heading = Prey.Position - Position;
                    // Atan2(X, Z) measures yaw from +Z toward +X, so a player straight along +X
                    // gives π/2.
                    Heading = (float)Math.Atan2(heading.X, heading.Z);
                    if (!Running)
                    {
                        AnimationPlayer.StartClip(runClip);
                        Running = true;
                    }
                }
            }
            else
                State = AgentState.Attack;
            // Cleared on every Chase call, including the one that switches to Attack, so the next
            // Attack call restarts the bite clip.
            Attacking = false;
        }

        /// <summary>
        /// Takes 1 player health per in-range update, which is 60 points over a second at 60
        /// updates per second. Leaving range switches to Chase with no damage that frame. Clearing
        /// Running makes the run clip restart when the chase resumes.
        /// </summary>
        private void Attack(float xDif, float yDif)
        {
            if (xDif > ATTACK_RANGE || yDif > ATTACK_RANGE)
            {
                State = AgentState.Chase;
                return;
            }
            Prey.Health -= 1;
            if (!Attacking)
            {
                AnimationPlayer.StartClip(biteClip);
                Attacking = true;
            }
            Running = false;
        }
    }
}
