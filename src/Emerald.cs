/*
 * Walkable map tile, identified by number 3 in Map.mapInt, whose sprite comes from the Tiles
 * folder through the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Zombies
{
    class Emerald : Tiles
    {
        public static int tilesNumber = 3;
        /// <summary>
        /// This constructor leaves walkable false and spriteName at its default.
        /// </summary>
        public Emerald()
        {

        }

        public Emerald(Vector2 pos) : base(pos)
        {
            walkable = true;
            spriteName = "Emerald";
        }
    }
}
