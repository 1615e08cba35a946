using Microsoft.Xna.Framework;

namespace ZombieLibrary
{
    /// <summary>
    /// The game's camera: it starts above and behind (+Z side of) the player's start, looking
    /// down at it, and slides with Movement at the player's pace, so the player it follows stays
    /// at the centre of the screen.
    /// </summary>
    public class FirstPersonCamera : Camera
    {
        public static readonly Vector3 StartTarget = new Vector3(81, 1.8f, -95);
        public static readonly Vector3 Offset = new Vector3(0, 60, 40);
        /// <summary>
        /// Units moved per update, the player's speed.
        /// </summary>
        public const float Speed = .18f;

        public FirstPersonCamera(Game game)
            : base(game)
        {
            position = StartTarget + Offset;
            target = StartTarget;
        }

        public override void Initialize()
        {
            UpdateProjection();
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            if (Movement != Vector3.Zero)
            {
                Vector3 step = Vector3.Normalize(Movement) * Speed;
                position += step;
                target += step;
                UpdateView();
            }
            base.Update(gameTime);
        }
    }
}
