using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Text;

using ZombieLibrary;

namespace Zombies.Screens
{
    /// <summary>
    /// The GameOver screen displays when the players life has reached 0%. The screen
    /// is simple and lists several stats of the Players performance.
    /// </summary>
    public class GameOver
    {
        private ZombiesMain zMain; // Save a reference to the main game class

        // Background and title textures
        private Texture2D gameOverBackground;
        private Texture2D gameOverTitle;

        // Constants
        private readonly Vector2 menuStartPoint;
        private readonly Color highscoreColor = new Color(170, 170, 170);

        // Menu rectangles
        private Vector2 highScorePosistion;
        private Rectangle titleRect;
        private Rectangle bgRect;

        // Menu fonts
        private SpriteFont unselectedFont;
        private SpriteFont selectedFont;

        private StringBuilder playersStats = new StringBuilder();

        //Menu options
        private string[] menuText = { "Exit" };
        private Vector2[] menuPos;
        private int selectedMenu;

        public GameOver(ZombiesMain zMain)
        {
            this.zMain = zMain;
            menuStartPoint = new Vector2(0.43f, 0.45f);

            // Set the length of the menu vector
            menuPos = new Vector2[menuText.Length];
            selectedMenu = 0;
        }

        public void LoadContent()
        {
            // Load resources
            gameOverBackground = zMain.Content.Load<Texture2D>(@"Sprites\gameover_background");
            gameOverTitle = zMain.Content.Load<Texture2D>(@"Sprites\gameover_title");
            unselectedFont = zMain.Content.Load<SpriteFont>(@"Fonts\Menu_Font");
            selectedFont = zMain.Content.Load<SpriteFont>(@"Fonts\Selected_Font");

            // Initialize rectangles to center them on the screen
            int width = zMain.GraphicsDevice.Viewport.Width;
            int height = zMain.GraphicsDevice.Viewport.Height;
            bgRect = new Rectangle(0, 0, width, height);
            titleRect = new Rectangle(width / 2 - gameOverTitle.Width / 2, 100, gameOverTitle.Width, gameOverTitle.Height);

            // Set the position of the stats text.
            highScorePosistion = new Vector2(width * 0.34f, height * 0.3f);

            // Offset the menu on the Y so the user
            // doesn't have to look around for the menu buttoms
            int offset = 100;
            for (int i = 0; i < menuText.Length; i++)
            {
                menuPos[i] = new Vector2((menuStartPoint.X * zMain.GraphicsDevice.Viewport.Width),
                    (menuStartPoint.Y * (zMain.GraphicsDevice.Viewport.Height + offset)));
                offset += 120;
            }
        }

        /// <summary>
        /// Handle menu options
        /// </summary>
        public void Update(GameTime elapsedTime, InputHandler input)
        {
            //MENU NAVIGATION START
            // If Down is pressed, move the arrow down.
            if ((input.KeyboardState.IsKeyDown(Keys.S) && !input.PreviousKeyboardState.IsKeyDown(Keys.S))
                || ((input.GamePads[0].ThumbSticks.Left.Y < 0) && (input.PreviousGamePads[0].ThumbSticks.Left.Y >= 0)))
            {
                if (selectedMenu >= 0)
                {
                    selectedMenu += 1;
                    if (selectedMenu >= menuText.Length)
                    {
                        selectedMenu = 0;
                    }
                }
            }

            // If up is pressed, move the arrow up.
            if ((input.KeyboardState.IsKeyDown(Keys.W) && !input.PreviousKeyboardState.IsKeyDown(Keys.W))
                || ((input.GamePads[0].ThumbSticks.Left.Y > 0) && (input.PreviousGamePads[0].ThumbSticks.Left.Y <= 0)))
            {
                if (selectedMenu >= 0)
                {
                    selectedMenu -= 1;
                    if (selectedMenu < 0)
                    {
                        selectedMenu = menuText.Length - 1;
                    }
                }
            }

            // If A button is pressed
            if ((input.KeyboardState.IsKeyDown(Keys.Enter) && !input.PreviousKeyboardState.IsKeyDown(Keys.Enter))
                || (input.GamePads[0].Buttons.A == ButtonState.Pressed && input.PreviousGamePads[0].Buttons.A == ButtonState.Released))
            {
                // Exit program
                if (selectedMenu == 0)
                {
                    zMain.Exit();
                }
            }
            //MENU NAVIGATION END
        }

        /// <summary>
        /// Draw the GameOver screen
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            // SpriteBatch Stuff
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            // Draws the background with some transparency (0 is 100% see through and save the 255 is opaque)
            spriteBatch.Draw(gameOverBackground, bgRect, new Color(255, 255, 255, 180));
            spriteBatch.Draw(gameOverTitle, titleRect, Color.White);

            // Draw the players stats
            spriteBatch.DrawString(unselectedFont, playersStats, highScorePosistion, Color.White);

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

        /// <summary>
        /// Used to transfer the Players stats to the GameOver screen. This information is stored
        /// in a StringBuilder and printed when the screen is showed. Should be called before
        /// showing the GameOver screen.
        /// </summary>
        /// <param name="zombiesKilled">Number of Zombies the Player has killed</param>
        /// <param name="shots">Number of shots taken</param>
        /// <param name="hits">Number of shots that hit</param>
        /// <param name="timeAlive">The amount of time the Player was alive</param>
        public void SetData(int zombiesKilled, int shots, int hits, float timeAlive)
        {
            playersStats.Append("You killed " + zombiesKilled + " Zombies!\n");

            if (timeAlive < 120)
            {
                playersStats.Append("You stayed alive for " + timeAlive + " seconds!\n");
            }
            else
            {
                playersStats.Append("You stayed alive for " + timeAlive / 60 + " minutes!\n");
            }

            if (shots != 0)
            {
                playersStats.Append("Your accuracy was " + ((int)((float)hits / shots * 100f)) + "%\n");
            }

            playersStats.Append("You fired " + shots + " bullets!\n");
        }
    }
}
