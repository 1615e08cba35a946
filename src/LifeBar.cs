/*
 * A HUD element that loads its texture from sprites\ObjHUD and places itself in the top-right
 * corner.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;

namespace Zombies
{
    class LifeBar : ObjHUD
    {
        public LifeBar()
        {
            spriteName = "lifebar";
        }

        public override void LoadContent(ContentManager Content)
        {
            spriteIndex = Content.Load<Texture2D>("sprites\\ObjHUD\\" + spriteName);
            // Leaves a 20-pixel margin on the right; a room 800 wide and a sprite 200 wide give X
            // = 580.
            position.X = Game1.room.Width - spriteIndex.Width - 20f;
            position.Y = 20f;
            area = new Rectangle(
              (int)position.X,
              (int)position.Y,
              spriteIndex.Width,
              spriteIndex.Height);
        }
    }
}
