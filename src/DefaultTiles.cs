/*
 * A walkable floor tile drawn with the "defaultTiles" sprite; the base constructor handles the
 * position.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;

namespace Zombies
{
    class DefaultTiles : Tiles
    {
        public static int tilesNumber = 0;

        public DefaultTiles(Vector2 pos)
            : base(pos)
        {
            walkable = true;
            spriteName = "defaultTiles";
        }
    }
}
