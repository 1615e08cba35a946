/*
 * HUD health bar anchored 20 pixels from the room's top-right. Each frame it recomputes the
 * player's life fraction and shrinks its width in proportion.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Zombies
{
    class Life : ObjHUD
    {
        Rectangle areaSource = new Rectangle(0, 0, 0, 0);
        public Life()
        {
            spriteName = "life";
        }
        public override void LoadContent(ContentManager Content)
        {
            spriteIndex = Content.Load<Texture2D>(@"sprites\ObjHUD\" + spriteName);
            // Position is relative to the view; ObjHUD.Update adds the camera origin.
            position.X = Game1.room.Width - (int)spriteIndex.Width - 20;
            position.Y = 20;
            area = new Rectangle((int)position.X, (int)position.Y, spriteIndex.Width, spriteIndex.Height);
            areaSource.Height = area.Height;
        }
        public override void Update()
        {
            base.Update();

            // The cast avoids integer division. Life 50 of 100 gives 0.5, so the bar is half the
            // texture width.
            Items.man.percLife = (float)Items.man.life / Items.man.maxLife;
            area.Width = (int)(Items.man.percLife * spriteIndex.Width);
            // areaSource keeps the same width and the texture's full height.
            areaSource.Width = area.Width;
        }

    }
}
