/*
 * Runs the title screen: a looping, scrolling background, a four-entry list, a controls picture,
 * scrolling credits and a starting-weapon picker. LoadMenuContent must run before UpdateMenu or
 * DrawMenu, because it loads the textures and fonts and sizes every rectangle and text position
 * from the viewport. Each frame, UpdateMenu reads edge-triggered keyboard and first-gamepad input
 * and changes selectedMenu and startWeapon. It then moves the background and, on the credits
 * screen, the credits text. DrawMenu reads the same selectedMenu to choose which screen to draw,
 * and GetSelectedWeapon passes the chosen weapon to the caller.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ZombieLibrary;
using Zombies.Game;
using PlayerEntity = Zombies.Game.PlayerEntity;

namespace Zombies.Screens
{
    class MainMenu
    {
        // Reference to our main class
        ZombiesMain zMain;

        // Prepare textuers
        Texture2D menuBackground1, menuBackground2, menuTitle, controller;

        // Prepare screen/background display
        Rectangle bg1Rect, bg2Rect, titleRect, controllerRect;

        // Prepare display sizes
        Vector2 menuStartPoint, creditsPos;

        // Preload our font
        SpriteFont unselectedFont, selectedFont;

        // Preload menu text
        string[] menuText;
        Vector2[] menuPos;
        /// <summary>
        /// Index of the highlighted entry in menuText while the list is shown; -1 means the
        /// controls screen and -2 the credits screen, and both UpdateMenu and DrawMenu branch on
        /// these values.
        /// </summary>
        int selectedMenu;

        /// <summary>
        /// Multi-line text drawn at creditsPos and moved upward by UpdateCredits; the runs of
        /// newlines space the closing lines far below the rest, so they scroll into view well after
        /// it.
        /// </summary>
        string credits;

        // Selected starting weapon
        PlayerEntity.WeaponState startWeapon = PlayerEntity.WeaponState.Machinegun;
        Vector2 weaponTextPos;
        /// <summary>
        /// Kept in step with startWeapon by the weapon cycle in UpdateMenu; its starting value
        /// matches the Machinegun default.
        /// </summary>
        string weaponText = "Press [Tab] or [B] on the gamepad to select starting weapon. [Weapon = Machinegun]";

        public MainMenu(ZombiesMain zMain)
        {
            this.zMain = zMain;
         

            // Fractions of the viewport size, turned into pixel positions in LoadMenuContent.
            menuStartPoint = new Vector2(0.4f, 0.3f);
            menuText = new String[] { "New Game", "Controls", "About", "Exit" };
            menuPos = new Vector2[menuText.Length];
            selectedMenu = 0;

            credits = "ValriRia presents... \n\n" +
            "\n\n" +
            "Zombies! \n\n" +
            "\n\n" +
            "Credits..." +
            "\n\n\n" +
            "Dev team:\n\nAlex Carter\n" +
            "Jordan Blake\n" +
            "Sam Porter\n" +
            "Casey Reed\n" +
            "\n\n" +
            "Directors:\n\nJordan Blake\n" +
            "Sam Porter\n" +
            "Casey Reed\n" +
            "Alex Carter\n" +
            "\n\n" +
            "Producers\n\nSam Porter\n" +
            "Casey Reed\n" +
            "Alex Carter\n" +
            "Jordan Blake\n" +
            "\n\n" +
            "Designers:\n\nCasey Reed" +
            "\nAlex Carter\n" +
            "Jordan Blake\n" +
            "Sam Porter\n" +

            "\n\n" +
            "QA Managers:\n\n" +
            "Alex Carter\n" +
            "Jordan Blake\n" +
            "Sam Porter\n" +
            "Casey Reed\n" +

            "\n\n" +
            "Play testers:\n\nJordan Blake\n" +
            "Sam Porter\n" +
            "Casey Reed\n" +
            "Alex Carter" +
            "\nMorgan Lee" +
            "\nRandom person in the lab(1)" +
            "\nRandom person in the lab(2)" +
            "\nPerson looking over shoulder" +
            "\n\n\n" +
            "Special thanks to...\n\nDana Whitfield" +
            "\n\n\n\n\n\nThe end\n\n\n\n\n\n\n\n\n\n\n\nor is it....";

        }


        public void LoadMenuContent()
        {
            menuBackground1 = zMain.Content.Load<Texture2D>("Sprites\\menu_bg1");
            menuBackground2 = zMain.Content.Load<Texture2D>("Sprites\\menu_bg2");
            menuTitle = zMain.Content.Load<Texture2D>("Sprites\\menu_title");
            controller = zMain.Content.Load<Texture2D>("Sprites\\controller");
            int screenWidth = zMain.GraphicsDevice.Viewport.Width;
            int screenHeight = zMain.GraphicsDevice.Viewport.Height;
            bg1Rect = new Rectangle(0, 0, screenWidth, screenHeight);
            // The second background sits one screen width to the left of the first, so the two
            // tile side by side as they scroll right.
            bg2Rect = new Rectangle(-bg1Rect.Width, 0, bg1Rect.Width, bg1Rect.Height);
            titleRect = new Rectangle((screenWidth/2) - (menuTitle.Width/2), 120, menuTitle.Width, menuTitle.Height);
            controllerRect = new Rectangle((screenWidth / 2) - (controller.Width / 2), 200, controller.Width, controller.Height);

            // The credits start at the bottom edge of the viewport, just out of sight, and scroll
            // upward from there.
            creditsPos = new Vector2(screenWidth / 2 - 20, screenHeight);
            weaponTextPos = new Vector2(150, screenHeight - 90);

            // Preload fonts
            unselectedFont = zMain.Content.Load<SpriteFont>("Fonts\\Menu_Font");
            selectedFont = zMain.Content.Load<SpriteFont>("Fonts\\Selected_Font");

            // set our position values
            int i = 100;
            // For a 1280x720 viewport, entry 0 lands at (512, 0.3*(720+100)=246) and entry 1 at
            // (512, 0.3*(720+350)=321); since i grows by 250 inside the bracket, entries are 75
            // pixels apart on any viewport.
            for (int j = 0; j < menuText.Length; j++)
            {
                menuPos[j] = new Vector2(menuStartPoint.X * zMain.GraphicsDevice.Viewport.Width,
                    menuStartPoint.Y * (zMain.GraphicsDevice.Viewport.Height + i));
                i += 250;
            }
        }

        /// <summary>
        /// Runs once per frame; every button check compares the current state with the previous
        /// frame's, so holding a key down acts only once.
        /// </summary>
        public void UpdateMenu(GameTime elapsedTime, InputHandler input)
        {
            // Check to see what our user is requesting us to do
            // The following code enables us to move up or down and 
            // ensures taht we are using the correct controller
            // we are also resetting our selectedMenu to the top of the list
            // once we reach the bottom of our list
            if (input.KeyboardState.IsKeyDown(Keys.Tab) && input.PreviousKeyboardState.IsKeyUp(Keys.Tab) 
                || input.GamePads[0].Buttons.B == ButtonState.Pressed && input.PreviousGamePads[0].Buttons.B == ButtonState.Released)
            {

                // Each press of Tab or B advances Machinegun, Rifle, Shotgun, Flamethrower and
                // back to Machinegun, updating the label with it; this works on every screen,
                // though the label is drawn only with the list.
                if (startWeapon == PlayerEntity.WeaponState.Machinegun)
                {
                    startWeapon = PlayerEntity.WeaponState.Rifle;
                    weaponText = "Press [Tab] or [B] on the gamepad to select starting weapon. [Weapon = Rifle]";
                }
                else if (startWeapon == PlayerEntity.WeaponState.Rifle)
                {
                    startWeapon = PlayerEntity.WeaponState.Shotgun;
                    weaponText = "Press [Tab] or [B] on the gamepad to select starting weapon. [Weapon = Shotgun]";
                }
                else if (startWeapon == PlayerEntity.WeaponState.Shotgun)
                {
                    startWeapon = PlayerEntity.WeaponState.Flamethrower;
                    weaponText = "Press [Tab] or [B] on the gamepad to select starting weapon. [Weapon = Flamethrower]";
                }
                else if (startWeapon == PlayerEntity.WeaponState.Flamethrower)
                {
                    startWeapon = PlayerEntity.WeaponState.Machinegun;
                    weaponText = "Press [Tab] or [B] on the gamepad to select starting weapon. [Weapon = Machinegun]";
                }
            }


            // A stick push counts only on the frame Y crosses from zero or above to below zero, so
            // holding the stick down moves just one entry.
            if (input.KeyboardState.IsKeyDown(Keys.S) && input.PreviousKeyboardState.IsKeyUp(Keys.S)
                || ((input.GamePads[0].ThumbSticks.Left.Y < 0) && (input.PreviousGamePads[0].ThumbSticks.Left.Y >= 0)))
            {
                // Navigation is skipped on the controls and credits screens, where selectedMenu is
                // negative; moving past the last entry wraps to 0.
                if (selectedMenu >= 0) 
                {
                    selectedMenu++;
                    if (selectedMenu >= menuText.Length)
                        selectedMenu = 0;
                }
            }

            if (input.KeyboardState.IsKeyDown(Keys.W) && input.PreviousKeyboardState.IsKeyUp(Keys.W)
                || ((input.GamePads[0].ThumbSticks.Left.Y > 0) && (input.PreviousGamePads[0].ThumbSticks.Left.Y <= 0)))
            {
                if (selectedMenu >= 0) 
                {
                    // Going above the first entry wraps to the last one.
                    selectedMenu--;
                    if (selectedMenu < 0)
                        selectedMenu = menuText.Length - 1;
                }
            }

            // Act on the selected entry, or return to the menu from the controls or credits screen
            if (input.KeyboardState.IsKeyDown(Keys.Enter) && input.PreviousKeyboardState.IsKeyUp(Keys.Enter)
                || input.GamePads[0].Buttons.A == ButtonState.Pressed && input.PreviousGamePads[0].Buttons.A == ButtonState.Released)
            {
                // Entry 0 hands control to the game through the flags on ZombiesMain; entries 1
                // and 2 switch to the controls and credits screens by making selectedMenu
                // negative.
                if (selectedMenu == 0)
                {
                    zMain.IsMenu = false;
                    zMain.IsGameRunning = true;
                }
                else if (selectedMenu == 1)
                {
                    selectedMenu = -1;
                }
                else if (selectedMenu == 2)
                {
                    selectedMenu = -2;
                }
                else if (selectedMenu == 3)
                    zMain.Exit();

                else if (selectedMenu < 0)
                {
                    // Leaving controls or credits returns to the first entry and puts the credits
                    // back at the bottom, so they restart from the beginning next time.
                    selectedMenu = 0;
                    creditsPos = new Vector2(zMain.GraphicsDevice.Viewport.Width / 2 - 20,
                        zMain.GraphicsDevice.Viewport.Height);
                }
            }
            

            UpdateBackground(elapsedTime);
            
            // Checked after the input, so on the frame Enter leaves the credits, selectedMenu is
            // already 0 and they do not move.
            if (selectedMenu == -2)
            {
                UpdateCredits(elapsedTime);
            }
        }

        public void DrawMenu(SpriteBatch spriteBatch)
        {
            // Sprites are drawn in call order, so the backgrounds go first and the title, text and
            // controller picture land on top of them.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            // Draw background first thing we do in this frame
            spriteBatch.Draw(menuBackground1, bg1Rect, new Color(255, 255, 255, 125));
            spriteBatch.Draw(menuBackground2, bg2Rect, new Color(255, 255, 255, 125));

            // Draw the title of our game, but don't draw it on the credits screen
            if (selectedMenu != -2)
                spriteBatch.Draw(menuTitle, titleRect, Color.White);

            // Check to see if we are drawing our control screen or if we are drawing the normal screen
            if (selectedMenu == -1)
            {
                spriteBatch.Draw(controller, controllerRect, Color.White);
            }
            // if we selected to see the credits screen, draw the credits on screen
            else if (selectedMenu == -2)
            {
                spriteBatch.DrawString(unselectedFont, credits, creditsPos, Color.White);
            }
            // Otherwise draw normal screen
            else if (selectedMenu >= 0)
            {
                // The highlighted entry uses selectedFont in green, the others unselectedFont in
                // white; the weapon label is shown only on this screen.
                for(int i = 0; i < menuText.Length; i++)
                {
                    // See if we are selecting the current menu
                    if (i == selectedMenu)
                        spriteBatch.DrawString(selectedFont, menuText[i], menuPos[i], Color.Green);

                    // Otherwise draw all other menu options
                    else
                        spriteBatch.DrawString(unselectedFont, menuText[i], menuPos[i], Color.White);
                }

                spriteBatch.DrawString(unselectedFont, weaponText, weaponTextPos, Color.White);
            }
            
            spriteBatch.End();

        }

        /// <summary>
        /// Both backgrounds move right at the same speed; once one is more than a full width from
        /// the left edge, it jumps back two widths, behind the other. With width 1280, bg1 at X
        /// 1281 becomes -1279, while bg2 is near 1.
        /// </summary>
        private void UpdateBackground(GameTime elapsedTime)
        {
            if (bg1Rect.X > bg1Rect.Width) 
                bg1Rect.X -= bg1Rect.Width * 2;
            if (bg2Rect.X > bg2Rect.Width) 
                bg2Rect.X -= bg2Rect.Width * 2;

            // The wrap check runs before the move, and the cast drops the fractional pixel of each
            // step; for example, 120 * 0.0125 s = 1.5 becomes 1.
            bg1Rect.X += (int)(120f * elapsedTime.ElapsedGameTime.TotalSeconds);
            bg2Rect.X += (int)(120f * elapsedTime.ElapsedGameTime.TotalSeconds);
        }

        private void UpdateCredits(GameTime elapsedTime)
        {
            // Moves the credits up by about 110 pixels per second of elapsed time, with the same
            // truncation of each frame's step.
            creditsPos.Y -= (int)(110f * elapsedTime.ElapsedGameTime.TotalSeconds);
        }

        /// <summary>
        /// Returns which weapon was selected in the menu.
        /// </summary>
        public PlayerEntity.WeaponState GetSelectedWeapon()
        {
            return this.startWeapon;
        }
    }
}
