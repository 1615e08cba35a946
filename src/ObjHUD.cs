/*
 * Screen-fixed overlay: position is an offset within the view, and each Update moves area to
 * camera origin plus that offset, so the overlay follows the camera.
 */
using Microsoft.Xna.Framework;

namespace Zombies
{
    class ObjHUD : Obj
    {
        public ObjHUD(Vector2 pos)
        {
            position = pos;
        }
        public ObjHUD()
        {

        }
        public override void Update()
        {
            area.X = (int)Camera2d.origine.X + (int)position.X;
            area.Y = (int)Camera2d.origine.Y + (int)position.Y;
        }
    }
}
