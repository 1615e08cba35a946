/*
 * Static title screen. Initialize must run before LoadContent, which loads the background and
 * cursor textures and builds three horizontally centered labels. Update highlights the label under
 * the cursor and reacts to a newly pressed key or a click on the matching label: Escape quits,
 * Enter starts a game (gameState 1), and E opens the editor (gameState 4). Draw wraps everything
 * in its own Begin and End.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Zombies
{
    class Menu
    {
        private const int textNumber = 3;
        static ObjString[] text = new ObjString[textNumber];
        public static Background sfondo;
        public static PauseCursor cursor;

        public static void Initialize()
        {
            sfondo = new Background(Vector2.Zero, "menu");
            cursor = new PauseCursor();
        }
        public static void LoadContent(Microsoft.Xna.Framework.Content.ContentManager Content)
        {
            sfondo.LoadContent(Content);
            cursor.LoadContent(Content);
            // The line argument pushes each label down by that many font line spacings, stacking
            // them on rows 2, 3 and 4.
            text[0] = new ObjString(Game1.font, "Press Enter(Invio) to Play", new Vector2(Game1.room.Width / 2, 0), 2, true);
            text[1] = new ObjString(Game1.font, "Press E to MapEditor", new Vector2(Game1.room.Width / 2, 0), 3, true);
            text[2] = new ObjString(Game1.font, "Press Esc to Quit", new Vector2(Game1.room.Width / 2, 0), 4, true);
        }
        public static void Update(Game game, Microsoft.Xna.Framework.Content.ContentManager Content)
        {
            cursor.Update();

            // The bound of 3 matches textNumber.
            for (int i = 0; i < 3; i++)
            {
                text[i].Update(cursor);
            }

            // Comparing current and previous keyboard states makes a held key act once. && binds
            // tighter than ||, so each key test pairs with its label click, and the else-if chain
            // allows at most one action per frame, with quitting first.
            if (Choose.keyboard.IsKeyDown(Keys.Escape) && Choose.prevKeyboard.IsKeyUp(Keys.Escape) ||
                (text[2].intersectMouse(cursor) && text[2].pressedMouse()))
            {
                game.Exit();
            }

            else if ((Keyboard.GetState().IsKeyDown(Keys.Enter) && Choose.prevKeyboard.IsKeyUp(Keys.Enter)) ||
                     (text[0].intersectMouse(cursor) && text[0].pressedMouse()))
            {
                // Enter is read from Keyboard.GetState() rather than Choose.keyboard. Items are
                // reset before their content is loaded, so each new game starts from fresh state.
                Items.ResetItems();
                Items.LoadContentItems(Content);
                Choose.gameState = 1;
            }

            else if (Choose.keyboard.IsKeyDown(Keys.E) && Choose.prevKeyboard.IsKeyUp(Keys.E) ||
                     (text[1].intersectMouse(cursor) && text[1].pressedMouse()))
            {
                Choose.gameState = 4;
            }
        }

        public static void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            sfondo.Draw(spriteBatch);
            // SpriteBatch draws in call order, so the labels end up over the cursor.
            cursor.Draw(spriteBatch);
            for (int i = 0; i < 3; i++)
            {
                text[i].Draw(spriteBatch);
            }
            spriteBatch.End();
        }
    }
}
