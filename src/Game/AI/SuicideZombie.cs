/*
 * Drives a zombie that walks to the player and blows itself up, hurting the player and killing
 * zombies close to it. Update dispatches on State: Chase steps along a freshly computed path and
 * resolves overlaps, Attack rechecks range, and Exploded runs the blast. Die does not kill it
 * directly but schedules the blast for the next Update. From first coming within range, it takes
 * three Updates to explode: Chase to Attack, Attack to Exploded, then the blast.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ZombieLibrary;
using Zombies.Game.PlayerEntity;

namespace Zombies.Game.AI
{
    class SuicideZombie : Agent
    {
        const float SCALE = 0.01f;
        const float ROTATION = 0;
        const float SPEED = 0.07f;
        const int HEALTH = 50;

        const float C_BUMP_SMOOTHER = 0.1f;
        const float BS_RADIUS = 0.8f;
        const float ATTACK_RANGE = 2;

        #region constructors
        public SuicideZombie(int ID, Vector3 position, Player player, GameManager game, string type)
            : base(ID, position, SCALE, ROTATION, SPEED, player, game, HEALTH, type)
        {
            // Starts in Chase; Update throws for any state outside Chase, Attack and Exploded.
            State = AgentState.Chase;
            xRotation = 89.5F;
        }
        #endregion

        #region methods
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
        /// Uses the same separation as the sprinter: each overlapping living neighbour pushes this
        /// zombie C_BUMP_SMOOTHER units away unless the target grid cell is occupied.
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
                        if (!GameManager.LevelGrid.IsOccupied((int)(Position.X + direction.X * C_BUMP_SMOOTHER), (int)-(Position.Z + direction.Z * C_BUMP_SMOOTHER)))
                            Position += direction * C_BUMP_SMOOTHER;
                    }
                }
            }
            UpdateBoundingSphere();
        }

        public override void Update()
        {
            float xDif = System.Math.Abs(Prey.Position.X - Position.X);
            float zDif = System.Math.Abs(Prey.Position.Z - Position.Z);
            switch (State)
            {
                case AgentState.Attack:
                    attack(xDif, zDif);
                    break;
                case AgentState.Chase:
                    chase(xDif, zDif);
                    break;
                case AgentState.Exploded:
                    explode();
                    break;
                default:
                    throw new ApplicationException("bad agent state");
            }

            // Collision and heading are handled inside chase here, so Attack and Exploded frames
            // change neither.
            base.Update();
        }

        /// <summary>
        /// Marks itself dead, then applies two blast radii around its sphere centre: 5 units for
        /// the prey, which loses 15 health, and 1 unit for zombies, which are killed, laid flat at
        /// height 0.2 and set to Dead.
        /// </summary>
        private void explode()
        {
            Alive = false;
            Health = 0;

            BoundingSphere blastSphere = new BoundingSphere(BoundingSphere.Center, 5f);
            if (Prey.BoundingSphere.Intersects(blastSphere))
                Prey.Health -= 15;
            // The same sphere is reused with a smaller radius, so a zombie is caught only when its
            // sphere reaches within 1 unit of the centre.
            blastSphere.Radius = 1f;
            foreach (Agent ai in GameManager.zombies)
            {
                if (ai.BoundingSphere.Intersects(blastSphere))
                {
                    ai.Health -= 100;
                    ai.Alive = false;
                    ai.OnFire = false;
                    ai.Rotation = 90;
                    ai.Position = new Vector3(ai.Position.X, 0.2F, ai.Position.Z);
                    ai.State = AgentState.Dead;
                }
            }

            Rotation = 90;
            // State returns to Chase rather than staying Exploded, so a later Update does not run
            // the blast a second time.
            State = AgentState.Chase;
            GameManager.PlaySplat();
            // Each explosion counts as one kill, however many zombies the blast caught.
            GameManager.Kills++;
        }

        /// <summary>
        /// A kill from any other cause sets Exploded instead of running the base Die, so the blast
        /// still happens on the next Update.
        /// </summary>
        public override void Die()
        {
            State = AgentState.Exploded;
        }

        /// <summary>
        /// Rechecks range on both axes: back to Chase if the prey has moved away, otherwise
        /// Exploded for the next frame.
        /// </summary>
        private void attack(float xDif, float yDif)
        {
            if (xDif > ATTACK_RANGE || yDif > ATTACK_RANGE)
            {
                State = AgentState.Chase;
            }
            else
            {
                State = AgentState.Exploded;
            }
        }

        private void chase(float xDif, float yDif)
        {
            if (xDif > ATTACK_RANGE || yDif > ATTACK_RANGE)
            {
                OldPosition = Position;
                List<PathNode> nodes = PathSystem.CalculatePath(Prey.Position, Position);
                Vector3 direction = nodes.First().Vector - Position;
                if (direction.Length() > 0)
                    Position += (Vector3.Normalize(direction) * Speed);
                // Collision runs only on frames when this zombie steps along its path.
                CollisionCheck();
                if (Alive)
                {
                    Vector3 toTarget = Prey.Position - Position;
                    Heading = (float)System.Math.Atan2(toTarget.X, toTarget.Z);
                }
            }
            else
            {
                State = AgentState.Attack;
            }
        }
        #endregion
    }
}
