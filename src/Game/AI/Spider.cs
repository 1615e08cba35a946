/*
 * Drives a spider enemy as a two-state machine. Each Update measures the per-axis gap to the
 * player, then either steps toward the first waypoint from the path system or bites while the
 * player stays in range, switching state when the gap crosses the attack range. Chasing also
 * pushes the spider away from other living agents it overlaps and keeps its bounding sphere pinned
 * to its position at a fixed height. Die leaves the body in place, plays the squish sound and
 * counts a kill.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using System;
using System.Linq;

namespace Zombies.Game.AI
{
    internal class Spider : Agent
    {
        private const float SCALE = .02f;
        private const float ROTATION = 0f;
        private const float SPEED = .1f;
        private const int HEALTH = 50;
        /// <summary>
        /// Distance moved away from each overlapping neighbour in one collision pass, so separation
        /// builds up over several frames.
        /// </summary>
        private const float C_BUMP_SMOOTHER = .1f;
        private const float BS_RADIUS = .8f;
        /// <summary>
        /// Range is checked per axis, so the player counts as in range anywhere inside a 4-by-4
        /// square centred on the spider, not a circle.
        /// </summary>
        private const float ATTACK_RANGE = 2f;
        
        public Spider(int ID, Vector3 position,PlayerEntity.Player player, GameManager game, string type) : base(ID, position, SCALE, ROTATION, SPEED, player, game, HEALTH, type)
        {
            State = AgentState.Chase;
        }

        /// <summary>
        /// Only the last mesh's sphere survives the loop, and its centre and radius are overwritten
        /// anyway. The result is always a sphere of radius BS_RADIUS at Position, lifted to height
        /// 3.8, the same height the player's sphere and bullets use. With no meshes, BoundingSphere
        /// is left unchanged.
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
        /// Overlap is tested with the spheres from before this frame's move, and this sphere is
        /// only refreshed at the end. The nudge is skipped when the level grid marks the cell
        /// (X, -Z) it would end in occupied.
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

        /// <summary>
        /// A state change made here only sets State, so the new state's behaviour starts on the
        /// next Update.
        /// </summary>
        public override void Update()
        {
            float xDif = Math.Abs(Prey.Position.X - Position.X);
            float yDif = Math.Abs(Prey.Position.Z - Position.Z);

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
                // Only Chase and Attack are handled, and any other state value throws.
                default:
                    throw new ApplicationException("bad agent state");
            }
            base.Update();
        }

        /// <summary>
        /// Clears OnFire and Alive and turns the model in place rather than removing it.
        /// </summary>
        public override void Die()
        {
            OnFire = false;
            Alive = false;
            Rotation = 90;

            // The scaled-down model sits too low, so the dead spider is lifted to a fixed height.
            Position = new Vector3(Position.X, .2f, Position.Z);
            GameManager.PlaySpiderSquish();
            GameManager.Kills += 1;
        }

        /// <summary>
        /// Each in-range call takes 1 health from the player, so damage grows with the update rate.
        /// The bite clip starts only once per bite streak, tracked by Bitting, which Chase clears.
        /// Leaving range switches back to Chase with no damage that frame.
        /// </summary>
        public void Attack(float xDif, float yDif)
        {
            if (xDif > ATTACK_RANGE || yDif > ATTACK_RANGE)
            {
                State = AgentState.Chase;
                return;
            }
            Prey.Health -= 1;
            Running = false;
            if (!Bitting)
            {
                AnimationPlayer.StartClip(biteClip);
                Bitting = true;
            }
        }

        public void Chase(float xDif, float yDif)
        {
            if (xDif > ATTACK_RANGE || yDif > ATTACK_RANGE)
            {
                OldPosition = Position;
                // The player position is passed first and the spider's second. Only the first node
                // is used as the immediate target, and the step is skipped when the spider already
                // stands on it.
                var path = PathSystem.CalculatePath(Prey.Position, Position);
                Vector3 direction = path.First().Vector - Position;
                if (direction.Length() > 0) Position += Vector3.Normalize(direction) * Speed;
                CollisionCheck();

                if (Alive)
                {
                    Vector3 heading = Prey.Position - Position;
                    // Atan2(X, Z) gives yaw measured from +Z toward +X. For example, a player
                    // straight along +X gives π/2.
                    Heading = (float) Math.Atan2(heading.X, heading.Z);
                    Bitting = false;
                    if (!Running)
                    {
                        AnimationPlayer.StartClip(runClip);
                        Running = true;
                    }
                }
            }
            else
                State = AgentState.Attack;
        }
    }
}
