/*
 * Menu pointer that takes raw screen mouse coordinates, without the camera offset GameCursor adds,
 * then lets Cursors.Update sync area. ObjString hit tests read its position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies
{
    class PauseCursor : Cursors
    {
        public PauseCursor()
        {
            position = new Vector2(50, 50);
            spriteName = "PauseCursor";
        }

        public override void Update()
        {
            position.X = Choose.mouse.X;
            position.Y = Choose.mouse.Y;
            base.Update();
        }
    }
}
