/*
 * Base for mouse pointers: it loads a sprite from the Cursors folder, sized to the texture, and
 * keeps area on position each frame. Subclasses set position first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies
{
    class Cursors : Obj
    {
        public override void LoadContent(ContentManager Content)
        {
            spriteIndex = Content.Load<Texture2D>(@"sprites\Cursors\" + spriteName);
            area = new Rectangle((int)position.X, (int)position.Y, spriteIndex.Width, spriteIndex.Height);
            // A centered origin makes Obj.Draw place the sprite's middle on the pointer position.
            origin = new Vector2(area.Width / 2, area.Height / 2);
        }

        public override void Update()
        {
            area.X = (int)position.X;
            area.Y = (int)position.Y;
        }
    }
}
