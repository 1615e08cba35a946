using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;
using ZombieLibrary;
using Zombies;
using Zombies.Game;
using Zombies.Game.AI;

// One game window serves every test, and the tests share the working directory.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zombies.Tests
{
    /// <summary>
    /// The real game, started for one frame: its window, device and content are loaded.
    /// </summary>
    public class GameFixture : IDisposable
    {
        public ZombiesMain Game { get; private set; }

        public GameFixture()
        {
            Game = new ZombiesMain();
            Game.RunOneFrame();
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }

    /// <summary>
    /// A game session as ZombiesMain runs it, stepped a frame at a time with chosen input.
    /// </summary>
    internal class Session
    {
        public static readonly TimeSpan Frame = TimeSpan.FromSeconds(1 / 60.0);

        public ZombiesMain Game;
        public GameManager Manager;
        public InputHandler Input;
        public Camera Camera;
        TimeSpan total;

        public Session(ZombiesMain game)
        {
            Game = game;
            Manager = new GameManager(game);
            Manager.Initialize();
            Camera = new FirstPersonCamera(game);
            Camera.Initialize();
            Manager.LoadContent(Camera);
            Input = new InputHandler(game);
            game.IsMenu = false;
            game.IsPaused = false;
            game.IsGameOver = false;
            game.IsGameRunning = true;
        }

        /// <summary>
        /// Runs frames with these keys down and the mouse at this offset from the screen's
        /// centre; the input of the frame before is kept as the previous state.
        /// </summary>
        public void Step(int frames, Keys[] keys = null, Vector2? mouse = null, bool fire = false)
        {
            for (int i = 0; i < frames; i++)
            {
                Viewport viewport = Game.GraphicsDevice.Viewport;
                Vector2 offset = mouse ?? new Vector2(0, 100);
                Input.PreviousKeyboardState = Input.KeyboardState;
                Input.PreviousMouseState = Input.MouseState;
                Input.KeyboardState = new KeyboardState(keys ?? new Keys[0]);
                Input.MouseState = new MouseState(viewport.Width / 2 + (int)offset.X, viewport.Height / 2 + (int)offset.Y, 0,
                    fire ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released, ButtonState.Released,
                    ButtonState.Released, ButtonState.Released);
                total += Frame;
                GameTime gameTime = new GameTime(total, Frame);
                Manager.Update(gameTime, Input, ref Camera);
                Camera.Update(gameTime);
            }
        }

        public void Press(Keys key)
        {
            Step(1, new[] { key });
            Step(1);
        }

        /// <summary>
        /// Keeps the portal from sending any zombie through, so that a test's own zombies are
        /// the only ones about.
        /// </summary>
        public void ClosePortal()
        {
            foreach (Agent zombie in Manager.zombies)
                zombie.SpawnCounter = int.MinValue / 2;
        }

        /// <summary>
        /// Puts a zombie, loaded as the game loads it, into the first slot the portal updates.
        /// </summary>
        public T Place<T>(T zombie, string model, int slot = 0) where T : Agent
        {
            zombie.Model = Game.Content.Load<Model>(model);
            zombie.LoadAnimations();
            zombie.Alive = true;
            zombie.Health = zombie.FullHealth;
            zombie.BoundingSphere = new BoundingSphere(new Vector3(zombie.Position.X, 3.8f, zombie.Position.Z), .8f);
            Manager.zombies[slot] = zombie;
            return zombie;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
