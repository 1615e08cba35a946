/*
 * Clickable text label. The constructor fixes its top-left corner and a hit rectangle from the
 * measured string. Update tints it red while the cursor point is inside, and pressedMouse reports
 * a fresh left click from Choose's current and previous mouse states.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Zombies
{
    class ObjString
    {
        private SpriteFont font;
        private Vector2 position, origin;
        private Rectangle area;
        private string message = "";
        private Color color = Color.White;
        private bool originIsCenter;

        public ObjString(SpriteFont spriteFont, string frase, Vector2 pos, int line, bool newOriginIsCenter)
        {
            font = spriteFont;
            message = frase;
            position = pos;
            originIsCenter = newOriginIsCenter;
            // Half the measured size becomes the origin, so pos ends up as the text's centre.
            if (originIsCenter) origin = new Vector2(font.MeasureString(message).X / 2, font.MeasureString(message).Y / 2);
            else origin = Vector2.Zero;
            position-=origin;
            position.Y += font.LineSpacing * line;
            // The hit rectangle is computed once, so changeText does not resize it.
            area = new Rectangle((int)position.X, (int)position.Y, (int)font.MeasureString(message).X, (int)font.MeasureString(message).Y);
        }

        public void Update(PauseCursor cursor)
        {
            if (intersectMouse(cursor))
                color = Color.Red;
            else
                color = Color.White;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(font, message, position, color);
        }

        public bool pressedMouse()
        {
            // True only on the frame the button goes down, not while it is held.
            return Choose.mouse.LeftButton == ButtonState.Pressed && Choose.prevMouse.LeftButton == ButtonState.Released;
        }

        public bool intersectMouse(PauseCursor cursor)
        {
            // A zero-size rectangle at the cursor acts as a point. Intersects uses strict
            // comparisons, so the label's left and top edges do not count as inside.
            return area.Intersects(new Rectangle((int)cursor.position.X, (int)cursor.position.Y, 0, 0));
        }

        public void changeText(string frase)
        {
            message = frase;
        }
    }
}
