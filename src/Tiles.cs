/*
 * Base for grid cells. It stores a pixel position and a grid index and is always sized to exactly
 * one tile. Update(Mob) is the hook for tiles that act on a mob; it does nothing by default.
 */
using Microsoft.Xna.Framework;

namespace Zombies
{
    class Tiles : Obj
    {
        public bool walkable;
        public Point pos; //posizione nella matrice
        public Tiles parent;
        public int F, G, H;

        public Tiles(Vector2 pos)
        {
            position = pos;
            // Here pos is the pixel argument. Pixel (64, 32) with 32-pixel tiles gives index (2,
            // 1).
            this.pos.X = (int)(pos.X / Map.tileWidth);
            this.pos.Y = (int)(pos.Y / Map.tileHeight);
        }
        /// <summary>
        /// Leaves the grid index at (0, 0) and walkable false.
        /// </summary>
        public Tiles()
        {

        }
        public override void LoadContent(Microsoft.Xna.Framework.Content.ContentManager Content)
        {
            spriteIndex = Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"sprites\Tiles\" + spriteName);
            area = new Rectangle((int)position.X, (int)position.Y, Map.tileWidth, Map.tileHeight);
            origin = new Vector2(area.Width / 2, area.Height / 2);
        }
        public override void Update()
        {

        }
        public virtual void Update(Mob mob)
        {

        }
    }
}
