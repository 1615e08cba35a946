/*
 * In-game crosshair that converts screen mouse coordinates to world coordinates by adding the
 * camera origin, then syncs area to the result.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Zombies
{
    class GameCursor : Cursors
    {
        public GameCursor()
        {
            position = new Vector2(50,50);
            spriteName = "GameCursor";
        }
        public override void Update()
        {
            // For example, the mouse at (100, 40) with the camera origin at (500, 0) gives world
            // point (600, 40).
            position.X = Choose.mouse.X + Camera2d.origine.X;
            position.Y = Choose.mouse.Y + Camera2d.origine.Y;

            area.X = (int)position.X;
            area.Y = (int)position.Y;
        }
    }
}
