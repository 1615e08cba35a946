/*
 * Root for drawable game objects: it holds the world position, draw rectangle, origin, rotation in
 * degrees and an alive flag. LoadContent must run before Draw, since it loads the texture and
 * sizes area from it. collision tests area shifted by nextPos against a family of objects picked
 * by the runtime type of obj. That argument only selects which shared list in Items or which tile
 * number in Map.mapInt is checked.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Zombies
{
    class Obj
    {
        public Vector2 position, origin;
        public Rectangle area;
        public Texture2D spriteIndex;

        public float rotation = 0;
        /// <summary>
        /// Default sprite name, used when a subclass sets none.
        /// </summary>
        public string spriteName = "Immagine";
        public bool alive = true;

        public Obj(Vector2 pos)
        {
            position = pos;
        }
        public Obj()
        {

        }
        public virtual void LoadContent(ContentManager Content)
        {
            spriteIndex = Content.Load<Texture2D>(@"sprites\" + spriteName);
            area = new Rectangle((int)position.X, (int)position.Y, spriteIndex.Width, spriteIndex.Height);
            origin = new Vector2(area.Width / 2, area.Height / 2);
        }
        public virtual void Update()
        {

        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            if (!alive)
                return;
            // SpriteBatch takes radians, so the stored degrees are converted.
            spriteBatch.Draw(spriteIndex, area, null, Color.White, MathHelper.ToRadians(rotation), origin, SpriteEffects.None, 0);
        }
        public bool collision(Vector2 nextPos, Obj obj)
        {
            // The copy is offset by nextPos; Vector2.Zero tests the current place.
            Rectangle nextArea = new Rectangle((int)area.X, (int)area.Y, (int)area.Width, (int)area.Height);
            nextArea.X += (int)nextPos.X;
            nextArea.Y += (int)nextPos.Y;
            // Exact type comparison, so a subclass of Man would not match this branch.
            if (obj.GetType() == typeof(Man))
            {
                if (Items.man.area.Intersects(nextArea)) return true;
            }
            else if (obj.GetType() == typeof(Enemy))
            {
                // Returns on the first overlap. alive is not checked, so every list entry counts.
                foreach (Enemy enemy in Items.enemyList)
                {
                    if (enemy.area.Intersects(nextArea)) return true;
                }
            }
            else if (obj.GetType() == typeof(ManBullet))
            {
                foreach (ManBullet bullet in Items.bulletList)
                {
                    if (bullet.area.Intersects(nextArea)) return true;
                }
            }
            else if (obj.GetType() == typeof(Wall))
            {
                // Only the cells the rectangle covers are scanned. With 32-pixel tiles, X 40 and
                // width 32 give firstX 1 and lastX ceil(72/32) = 3, so columns 1 and 2.
                int firstX = nextArea.X / Map.tileWidth;
                int firstY = nextArea.Y / Map.tileHeight;
                int lastX = (int)Math.Ceiling((double)(nextArea.Width + nextArea.X) / (double)Map.tileWidth);
                int lastY = (int)Math.Ceiling((double)(nextArea.Height + nextArea.Y) / (double)Map.tileHeight);

                for (int x = firstX; x < lastX; x++)
                {
                    for (int y = firstY; y < lastY; y++)
                    {
                        // mapInt and Items.map are both indexed [row, column], which is [y, x].
                        if (Map.mapInt[y, x] == Wall.tilesNumber &&
                            Items.map[y, x].area.Intersects(nextArea))
                            return true;
                    }
                }
            }
            else if (obj.GetType() == typeof(Grass))
            {
                // Grass and Emerald scan every cell of the map rather than only the covered ones.
                for (int x = 0; x < Map.mapInt.GetLength(1); x++)
                {
                    for (int y = 0; y < Map.mapInt.GetLength(0); y++)
                    {
                        if (Map.mapInt[y, x] == Grass.tilesNumber &&
                            Items.map[y, x].area.Intersects(nextArea))
                            return true;
                    }
                }
            }
            else if (obj.GetType() == typeof(Emerald))
            {
                for (int x = 0; x < Map.mapInt.GetLength(1); x++)
                {
                    for (int y = 0; y < Map.mapInt.GetLength(0); y++)
                    {
                        if (Map.mapInt[y, x] == Emerald.tilesNumber &&
                            Items.map[y, x].area.Intersects(nextArea))
                            return true;
                    }
                }
            }

            // Also reached when obj's type matches none of the families.
            return false;
        }

    }
}
