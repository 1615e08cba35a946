using System;
using Microsoft.Xna.Framework;

namespace ZombieLibrary
{
    /// <summary>
    /// Counts the frames drawn in each second. Its flags set the game's vertical-retrace
    /// synchronisation and fixed time step.
    /// </summary>
    public class FPS : DrawableGameComponent
    {
        int frames;
        TimeSpan elapsed = TimeSpan.Zero;

        public FPS(Game game, bool synchronizeWithVerticalRetrace, bool isFixedTimeStep)
            : base(game)
        {
            GraphicsDeviceManager graphics = (GraphicsDeviceManager)game.Services.GetService(typeof(IGraphicsDeviceManager));
            graphics.SynchronizeWithVerticalRetrace = synchronizeWithVerticalRetrace;
            game.IsFixedTimeStep = isFixedTimeStep;
        }

        /// <summary>
        /// Frames drawn in the last whole second.
        /// </summary>
        public int FrameRate { get; private set; }

        public override void Update(GameTime gameTime)
        {
            elapsed += gameTime.ElapsedGameTime;
            if (elapsed >= TimeSpan.FromSeconds(1))
            {
                elapsed -= TimeSpan.FromSeconds(1);
                FrameRate = frames;
                frames = 0;
            }
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            frames++;
            base.Draw(gameTime);
        }
    }
}
