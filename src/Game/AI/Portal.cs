using System;
using Microsoft.Xna.Framework;
using Zombies.Game.PlayerEntity;

namespace Zombies.Game.AI
{
    class Portal
    {
        GameManager game;

        int maxZombies;
        int activeZombies = 10;
        int killIncrement = 20;
        int spawnCounter = 200;

        public Portal(GameManager game)
        {
            this.game = game;
            maxZombies = game.zombies.Length;
        }

        /// <summary>
        /// Updates the logic of a zombie going throught a portal
        /// </summary>
        /// <param name="zombie">The zombie passing throught the portal</param>
        public void Update(Agent zombie, Player player)
        {
            zombie.SpawnCounter++;
            if (zombie.SpawnCounter >= spawnCounter)
            {
                zombie.Position = GeneratePosition(player, game.LevelGrid);
                // The sphere moves with the zombie: MonoGame counts two spheres that only touch
                // (two unset ones) as intersecting, where XNA did not.
                zombie.BoundingSphere = new BoundingSphere(zombie.Position, zombie.BoundingSphere.Radius);
                zombie.Health = zombie.FullHealth;
                zombie.Rotation = 0f;
                zombie.Alive = true;
                zombie.OnFire = false;
                zombie.State = AgentState.Chase;
                zombie.SpawnCounter = 0;
            }
        }

        /// <summary>
        /// Determins the total amount of zombies active on the field
        /// </summary>
        public void CheckKillCount()
        {
            if (game.Kills >= killIncrement && activeZombies < maxZombies)
            {
                activeZombies += 10;
                killIncrement += 20;
                game.PlayLaugh();
            }
            else if (activeZombies == maxZombies && spawnCounter > 50 && game.Kills >= killIncrement)
            {
                killIncrement += 50;
                spawnCounter -= 10;
                game.PlayLaugh();
            }
        }

        static Random random = new Random();

        /// <summary>
        /// Returns a posisitoon out of the player views areas
        /// </summary>
        /// <param name="player">The player</param>
        /// <param name="grid">A level grid</param>
        /// <returns>A position</returns>
        public Vector3 GeneratePosition(Player player, LevelGrid grid)
        {
            float playerX = player.Position.X;
            float playerZ = player.Position.Z;

            float posX = 0f;
            float posZ = 0f;

            do
            {
                if (playerX - 21 < 5)
                {
                    posX = random.Next((int)Math.Round(playerX + 20), 200);
                }
                else if (playerX + 20 > 200)
                {
                    posX = random.Next(5, (int)Math.Round(playerX - 21));
                }
                else
                {
                    do
                    {
                        posX = random.Next(5, 200);
                    } while (posX >= playerX - 21 && posX <= playerX + 20);
                }

                if (playerZ + 24 > -5)
                {
                    posZ = random.Next(-200, (int)Math.Round(playerZ - 18));
                }
                else if (playerZ - 18 < -200)
                {
                    posZ = random.Next((int)Math.Round(playerZ + 24), -5);
                }
                else
                {
                    do
                    {
                        posZ = -random.Next(5, 200);
                    } while (posZ >= playerZ - 18 && posZ <= playerZ + 24);
                }

            } while (grid.IsOccupied((int)posX, (int)-posZ));


            return new Vector3(posX, 1.8f, posZ);
        }

        public int ActiveZombies
        {
            get
            {
                return activeZombies;
            }
        }
    }
}
