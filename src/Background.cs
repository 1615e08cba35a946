/*
 * Full-screen backdrop whose sprite is loaded from the Background folder and stretched to the room
 * size instead of the texture size.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Zombies
{
    class Background : Obj
    {

        public Background(Vector2 pos, string name)
        {
            position = pos;
            spriteName = name;
        }
        public override void LoadContent(ContentManager Content)
        {
            spriteIndex = Content.Load<Texture2D>(@"sprites\Background\" + spriteName);
            // With a zero origin, the rectangle's top-left is the drawing corner, so the texture
            // is scaled to fill the whole room.
            area = new Rectangle((int)position.X, (int)position.Y, Game1.room.Width, Game1.room.Height);
            origin = Vector2.Zero;
        }

    }
}
