/*
 * Walkable tile numbered 5 with no behaviour of its own; Teleport1 searches for it as the
 * destination.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Zombies
{
    class Teleport2 : Tiles
    {
        public static int tilesNumber = 5;
        public Teleport2(Vector2 pos)
            : base(pos)
        {
            walkable = true;
            spriteName = "Teleport2";
        }
    }
}
