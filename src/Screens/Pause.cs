using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using ZombieLibrary;

namespace Zombies.Screens
{
    /// <summary>
    /// The Pause screen displays over the stopped game. Resume goes back to the running game
    /// and Exit closes it.
    /// </summary>
    public class Pause
    {
        private ZombiesMain zMain; // Save a reference to the main game class

        // Constants
        private readonly Vector2 menuStartPoint;
        private const string title = "Paused";

        // Menu positions
        private Vector2 titlePosistion;

        // Menu fonts
        private SpriteFont unselectedFont;
        private SpriteFont selectedFont;

        //Menu options
        private string[] menuText = { "Resume", "Exit" };
        private Vector2[] menuPos;
        private int selectedMenu;

        public Pause(ZombiesMain zMain)
        {
            this.zMain = zMain;
            menuStartPoint = new Vector2((0.43f), (0.45f));

            // Set the length of the menu vector
            menuPos = new Vector2[menuText.Length];
            selectedMenu = 0;
        }

        public void LoadPauseContent()
        {
            // Load resources
            unselectedFont = zMain.Content.Load<SpriteFont>(@"Fonts\Menu_Font");
            selectedFont = zMain.Content.Load<SpriteFont>(@"Fonts\Selected_Font");

            int width = zMain.GraphicsDevice.Viewport.Width;
            int height = zMain.GraphicsDevice.Viewport.Height;
            titlePosistion = new Vector2(width / 2 - selectedFont.MeasureString(title).X / 2, height * 0.3f);

            // Offset the menu on the Y so the user
            // doesn't have to look around for the menu buttons
            int offset = 100;
            for (int i = 0; i < menuText.Length; i++)
            {
                menuPos[i] = new Vector2((menuStartPoint.X * width), (menuStartPoint.Y * (height + offset)));
                offset += 120;
            }
        }

        /// <summary>
        /// Handle menu options
        /// </summary>
        public void UpdatePause(GameTime elapsedTime, InputHandler input)
        {
            //MENU NAVIGATION START
            // If Down is pressed, move the arrow down.
            if ((input.KeyboardState.IsKeyDown(Keys.S) && !input.PreviousKeyboardState.IsKeyDown(Keys.S))
                || ((input.GamePads[0].ThumbSticks.Left.Y < 0) && (input.PreviousGamePads[0].ThumbSticks.Left.Y >= 0)))
            {
                selectedMenu += 1;
                if (selectedMenu >= menuText.Length)
                {
                    selectedMenu = 0;
                }
            }

            // If up is pressed, move the arrow up.
            if ((input.KeyboardState.IsKeyDown(Keys.W) && !input.PreviousKeyboardState.IsKeyDown(Keys.W))
                || ((input.GamePads[0].ThumbSticks.Left.Y > 0) && (input.PreviousGamePads[0].ThumbSticks.Left.Y <= 0)))
            {
                selectedMenu -= 1;
                if (selectedMenu < 0)
                {
                    selectedMenu = menuText.Length - 1;
                }
            }

            // If Enter or the A button is pressed
            if ((input.KeyboardState.IsKeyDown(Keys.Enter) && !input.PreviousKeyboardState.IsKeyDown(Keys.Enter))
                || (input.GamePads[0].Buttons.A == ButtonState.Pressed && input.PreviousGamePads[0].Buttons.A == ButtonState.Released))
            {
                // Back to the running game
                if (selectedMenu == 0)
                {
                    zMain.IsPaused = false;
                    zMain.IsGameRunning = true;
                }
                // Exit program
                else if (selectedMenu == 1)
                {
                    zMain.Exit();
                }
            }
            //MENU NAVIGATION END
        }

        /// <summary>
        /// Draw the Pause screen
        /// </summary>
        public void DrawPause(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            spriteBatch.DrawString(selectedFont, title, titlePosistion, Color.White);

            // Draw menu options
            for (int i = 0; i < menuText.Length; i++)
            {
                if (i == selectedMenu)
                {
                    spriteBatch.DrawString(selectedFont, menuText[i], menuPos[i], Color.Green);
                }
                else
                {
                    spriteBatch.DrawString(unselectedFont, menuText[i], menuPos[i], Color.White);
                }
            }

            spriteBatch.End();
        }
    }
}
