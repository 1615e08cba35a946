/*
 * Drives the menus two ways: MainMenu objects updated directly with the test's own InputHandler,
 * and the shared fixture game advanced with RunOneFrame after a key is written into the game's own
 * input. Both fake a fresh press with an empty previous keyboard state and a current state holding
 * only that key. Private fields are read back by name through Session.Field.
 */
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;
using ZombieLibrary;
using Zombies.Game;
using Zombies.Game.PlayerEntity;
using Zombies.Screens;

namespace Zombies.Tests
{
    /// <summary>
    /// The menus, driven as ZombiesMain drives them.
    /// </summary>
    [Collection("Game")]
    public class ScreenTests
    {
        /// <summary>
        /// Shared with every test in the collection, so its flags and menus keep what earlier tests
        /// left.
        /// </summary>
        ZombiesMain game;
        InputHandler input;

        public ScreenTests(GameFixture fixture)
        {
            game = fixture.Game;
            input = new InputHandler(game);
        }

        void Press(MainMenu menu, Keys key)
        {
            input.PreviousKeyboardState = new KeyboardState();
            input.KeyboardState = new KeyboardState(key);
            menu.UpdateMenu(new GameTime(), input);
        }

        /// <summary>
        /// Runs one frame of the real game with this key freshly down.
        /// </summary>
        void Frame(Keys key)
        {
            // Writes into the InputHandler held in the game's input field, not the test's own, so
            // the frame below sees the press.
            InputHandler gameInput = Session.Field<InputHandler>(game, "input");
            gameInput.PreviousKeyboardState = new KeyboardState();
            gameInput.KeyboardState = new KeyboardState(key);
            game.RunOneFrame();
        }

        static int Selected(MainMenu menu)
        {
            // Entries run 0 to 3; the screens opened from entries 1 and 2 show as -1 and -2.
            return Session.Field<int>(menu, "selectedMenu");
        }

        [Fact]
        public void MenuSelectionWrapsBothWays()
        {
            MainMenu menu = new MainMenu(game);
            menu.LoadMenuContent();

            // From entry 0, W wraps to the last entry 3, and S from 3 wraps back to 0.
            Press(menu, Keys.W);
            Assert.Equal(3, Selected(menu));
            Press(menu, Keys.S);
            Assert.Equal(0, Selected(menu));
            Press(menu, Keys.S);
            Assert.Equal(1, Selected(menu));
        }

        [Fact]
        public void TabCyclesTheStartingWeapon()
        {
            MainMenu menu = new MainMenu(game);
            menu.LoadMenuContent();
            Assert.Equal(WeaponState.Machinegun, menu.GetSelectedWeapon());

            // Starting from Machinegun, each Tab gives the next weapon here, and the fourth comes
            // back round.
            WeaponState[] order = { WeaponState.Rifle, WeaponState.Shotgun, WeaponState.Flamethrower, WeaponState.Machinegun };
            foreach (WeaponState weapon in order)
            {
                Press(menu, Keys.Tab);
                Assert.Equal(weapon, menu.GetSelectedWeapon());
            }
        }

        [Fact]
        public void ControlsAndAboutOpenAndEnterGoesBack()
        {
            MainMenu menu = new MainMenu(game);
            menu.LoadMenuContent();

            Press(menu, Keys.S);
            // Enter on entry 1 sets -1, and Enter again returns to entry 0, not 1.
            Press(menu, Keys.Enter);
            Assert.Equal(-1, Selected(menu));
            Press(menu, Keys.Enter);
            Assert.Equal(0, Selected(menu));

            Press(menu, Keys.S);
            Press(menu, Keys.S);
            Press(menu, Keys.Enter);
            Assert.Equal(-2, Selected(menu));
            Vector2 credits = Session.Field<Vector2>(menu, "creditsPos");
            input.PreviousKeyboardState = input.KeyboardState = new KeyboardState();
            menu.UpdateMenu(new GameTime(System.TimeSpan.Zero, System.TimeSpan.FromSeconds(.5)), input);
            // With both keyboard states empty only time passes, and half a second moves the
            // credits to a smaller Y while the -2 screen is open.
            Assert.True(Session.Field<Vector2>(menu, "creditsPos").Y < credits.Y);
            Press(menu, Keys.Enter);
            Assert.Equal(0, Selected(menu));
        }

        [Fact]
        public void NewGameStartsTheGameWithTheChosenWeapon()
        {
            // The shared game may be in any mode, so it is put on the menu first.
            game.IsGameRunning = game.IsPaused = game.IsGameOver = false;
            game.IsMenu = true;
            MainMenu mainMenu = Session.Field<MainMenu>(game, "mainMenu");
            // Real frames press Tab until Shotgun comes up, whatever weapon earlier tests left
            // selected.
            while (mainMenu.GetSelectedWeapon() != WeaponState.Shotgun)
                Frame(Keys.Tab);

            Frame(Keys.Enter);

            Assert.False(game.IsMenu);
            Assert.True(game.IsGameRunning);
            GameManager manager = Session.Field<GameManager>(game, "gameManager");
            Assert.Equal(WeaponState.Shotgun, Session.Field<WeaponManager>(manager, "weaponManager").GetCurrentWeapon());
        }

        [Fact]
        public void PauseAndResume()
        {
            game.IsMenu = game.IsPaused = game.IsGameOver = false;
            game.IsGameRunning = true;

            // One P frame both sets IsPaused and clears IsGameRunning.
            Frame(Keys.P);
            Assert.True(game.IsPaused);
            Assert.False(game.IsGameRunning);

            Frame(Keys.None);
            Assert.True(game.IsPaused);
            Frame(Keys.Enter);
            Assert.False(game.IsPaused);
            Assert.True(game.IsGameRunning);
        }

        [Fact]
        public void NoHealthOpensGameOverWithTheStats()
        {
            Session session = new Session(game);
            // The portal is closed before firing, so the stats can expect zero kills and 0%
            // accuracy.
            session.ClosePortal();
            session.Step(30, mouse: new Vector2(0, 100), fire: true);
            int shots = Session.Field<WeaponManager>(session.Manager, "weaponManager").Shots;

            session.Manager.Player.Health = 20;
            session.Step(1);
            // At 20 health the heartbeat instance is live; the step that finds 0 health disposes
            // it and opens game over.
            SoundEffectInstance heartBeat = Session.Field<SoundEffectInstance>(session.Manager, "instanceOfHeartBeat");
            Assert.False(heartBeat.IsDisposed);

            session.Manager.Player.Health = 0;
            session.Step(1);

            Assert.True(heartBeat.IsDisposed);
            Assert.True(game.IsGameOver);
            Assert.False(game.IsGameRunning);
            string stats = Session.Field<StringBuilder>(game.GameOverMenu, "playersStats").ToString();
            Assert.Contains("You killed 0 Zombies!", stats);
            // The shot count read after firing must appear verbatim in the text.
            Assert.Contains("You fired " + shots + " bullets!", stats);
            Assert.Contains("Your accuracy was 0%", stats);
        }
    }
}
