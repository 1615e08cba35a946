/*
 * Walkable tile numbered 4 that, when updated with a mob, moves that mob onto a tile carrying
 * Teleport2's number. The scan covers the whole map, and each match overwrites the mob's position,
 * so with several targets the last one found (highest column, then highest row) wins. With none,
 * the mob stays where it is.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Zombies
{
    class Teleport1 : Tiles
    {
        public static int tilesNumber = 4;

        public Teleport1(Vector2 pos)
            : base(pos)
        {
            walkable = true;
            spriteName = "Teleport1";
        }

        public override void Update(Mob mob)
        {
            teleport(mob);
        }
        private void teleport(Mob mob)
        {
            for (int j = 0; j < Map.mapInt.GetLength(1); j++)
            {
                for (int i = 0; i < Map.mapInt.GetLength(0); i++)
                {
                    if (Map.mapInt[i, j] == Teleport2.tilesNumber)
                    {
                        // area is moved together with position, so collision tests see the new
                        // location at once.
                        mob.position = Items.map[i, j].position;
                        mob.area.X = (int)Items.map[i, j].position.X;
                        mob.area.Y = (int)Items.map[i, j].position.Y;
                    }
                }
            }
        }

    }
}
