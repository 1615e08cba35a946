/*
 * Drives a zombie that sprints toward a distant player, walks when nearer and bites when adjacent,
 * as a three-state machine run once per Update. Update measures the X and Z gaps to Prey
 * separately and lets the current state move the zombie or swap state. It then pushes the zombie
 * off overlapping living zombies, turns it toward Prey and hands over to the base Agent update.
 * Chase and Beserk both step toward the first node of a path computed fresh each frame, differing
 * only in speed. The Running and Attacking flags make each animation clip start once per switch.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using ZombieLibrary;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Zombies.Game.PlayerEntity;

namespace Zombies.Game.AI
{
    class SprinterZombie : Agent
    {
        /// <summary>
        /// The base class receives REG_SPEED as Speed; Beserk applies SPRINT_SPEED directly, so a
        /// berserk step is about four times a chasing one (0.3 vs 0.07).
        /// </summary>
        const float SCALE = 0.01f;
        const float ROTATION = 0.025F;
        const float SPRINT_SPEED = 0.3F;
        const float REG_SPEED = 0.07F;
        const int HEALTH = 100;

        const float C_BUMP_SMOOTHER = 0.1F;
        const float BS_RADIUS = 0.8F;
        /// <summary>
        /// Range tests compare each axis separately, so these are half-widths of a square around
        /// the prey, not radii: the zombie is within ATTACK_DISTANCE only when both the X and Z
        /// gaps are at most 2.
        /// </summary>
        const float ATTACK_DISTANCE = 2;
        const float BESERK_DISTANCE = 15;
        /// <summary>
        /// Lower bound Beserk uses to drop back into Chase; Chase itself never checks it.
        /// </summary>
        const float WALK_DISTANCE = 3;

        public SprinterZombie(int ID, Vector3 position, Player player, GameManager game, string type)
            : base(ID, position, SCALE, ROTATION, REG_SPEED, player, game, HEALTH, type)
        {
            // New sprinters start in Chase; Update throws for any state other than Chase, Attack
            // or Beserk.
            State = AgentState.Chase;
            xRotation = 89.5F;
            ZRotation = 0;
        }
        #region methods
        /// <summary>
        /// Rebuilds the collision sphere at the current position with height fixed at 3.8 and
        /// radius BS_RADIUS; each mesh's own sphere is read and then overwritten, so a model with
        /// no meshes leaves the sphere unchanged.
        /// </summary>
        private void UpdateBoundingSphere()
        {
            BoundingSphere temp;
            foreach (ModelMesh mesh in Model.Meshes)
            {
                BoundingSphere = mesh.BoundingSphere;
                temp = BoundingSphere;
                temp.Center = Position;
                temp.Center.Y = 3.8F;
                temp.Radius = BS_RADIUS;
                BoundingSphere = temp;
            }
        }

        /// <summary>
        /// Moves this zombie C_BUMP_SMOOTHER units away from each other living zombie whose sphere
        /// overlaps its own, along the line between the two centres; several overlaps in one frame
        /// add their pushes together.
        /// </summary>
        public void CollisionCheck()
        {
            Vector3 direction;
            foreach (Agent agent in GameManager.zombies)
            {
                if (Identifier != agent.Identifier && agent.Alive) //we dont want to check zombie with ourselves    
                {                                                 //we also dont want to move dead zombies
                    if (BoundingSphere.Intersects(agent.BoundingSphere))
                    {
                        direction = Vector3.Normalize(BoundingSphere.Center - agent.BoundingSphere.Center); //normolize them so we can get only a direction not magnitude  
                        // The push is skipped when the grid cell at the pushed position is
                        // occupied; the grid is indexed with X and negated Z, truncated to int.
                        if (!GameManager.LevelGrid.IsOccupied((int)(Position.X + direction.X * C_BUMP_SMOOTHER), (int)-(Position.Z + direction.Z * C_BUMP_SMOOTHER)))
                            Position += direction * C_BUMP_SMOOTHER;

                    }
                }
            }
            // The sphere is refreshed only after all pushes, so every overlap test in this pass
            // used the sphere from the previous call.
            UpdateBoundingSphere();

        }
        #endregion
        public override void Update()
        {
            // Gaps ignore height; the state methods take the Z gap as their second argument
            // despite its name.
            float xDif = System.Math.Abs(Prey.Position.X - Position.X);
            float zDif = System.Math.Abs(Prey.Position.Z - Position.Z);
            switch (State)
            {
                case AgentState.Beserk:
                    Beserk(xDif, zDif);
                    break;
                case AgentState.Attack:
                    Attack(xDif, zDif);
                    break;
                case AgentState.Chase:
                    Chase(xDif, zDif);
                    break;
                default:
                    throw new ApplicationException("bad agent state");
            }
            CollisionCheck();
            Vector3 toTarget = Prey.Position - Position;
            // Atan2(X, Z) gives the angle around the vertical axis measured from +Z toward +X;
            // prey one unit along +X gives π/2.
            Heading = (float)System.Math.Atan2(toTarget.X, toTarget.Z);
            base.Update();
        }

        /// <summary>
        /// While both gaps are in range, drains one health point from the prey per frame; once
        /// either gap exceeds ATTACK_DISTANCE it returns to Chase and clears Attacking, so the bite
        /// clip restarts on the next attack.
        /// </summary>
        private void Attack(float xDif, float yDif)
        {
            if (xDif > ATTACK_DISTANCE || yDif > ATTACK_DISTANCE)
            {
                State = AgentState.Chase;
                Attacking = false;
            }
            else
            {
                Prey.Health -= 1;
                // Change animation - attack
                if (!Attacking)
                {
                    AnimationPlayer.StartClip(biteClip);
                    Attacking = true;
                }
                Running = false;
            }
        }

        /// <summary>
        /// Example: gaps X 20, Z 1 switch to Beserk without moving; X 5, Z 1 take one Speed step
        /// toward the next path node; X 1, Z 1.5 switch to Attack.
        /// </summary>
        private void Chase(float xDif, float yDif)
        {
            if (xDif > BESERK_DISTANCE || yDif > BESERK_DISTANCE)
            {
                State = AgentState.Beserk;
            }
            else if (xDif > ATTACK_DISTANCE || yDif > ATTACK_DISTANCE)
            {

                OldPosition = Position;
                // CalculatePath takes the target first and the start second; a zero-length offset
                // to the first node is skipped because Normalize cannot produce a direction from
                // it.
                List<PathNode> nodes = PathSystem.CalculatePath(Prey.Position, Position);
                Vector3 direction = nodes.First().Vector - Position;
                if (direction.Length() > 0)
                    Position += (Vector3.Normalize(direction) * Speed);
            }
            else
            {
                State = AgentState.Attack;
            }


            Attacking = false;
            if (!Running)
            {
                AnimationPlayer.StartClip(runClip);
                Running = true;
            }

        }

        /// <summary>
        /// Returns to Chase when either axis gap lies strictly between WALK_DISTANCE and
        /// BESERK_DISTANCE; for example, gaps X 10, Z 20 qualify through X. Even then it takes a
        /// full SPRINT_SPEED step this frame.
        /// </summary>
        private void Beserk(float xDif, float yDif)
        {
            if ((xDif < BESERK_DISTANCE && xDif > WALK_DISTANCE) || (yDif < BESERK_DISTANCE && yDif > WALK_DISTANCE))
            {
                State = AgentState.Chase;                                                         //sets to walk if zombie is near
            }

            OldPosition = Position;
            List<PathNode> nodes = PathSystem.CalculatePath(Prey.Position, Position);
            Vector3 direction = nodes.First().Vector - Position;
            if (direction.Length() > 0)
                Position += (Vector3.Normalize(direction) * SPRINT_SPEED);
            Attacking = false;
            if (!Running)
            {
                AnimationPlayer.StartClip(runClip);
                Running = true;
            }
        }
    }
}
