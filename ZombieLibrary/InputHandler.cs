using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace ZombieLibrary
{
    /// <summary>
    /// Reads the keyboard, the mouse and four gamepads once an update, keeping the states of the
    /// update before so that callers can tell a fresh press from a held one.
    /// </summary>
    public class InputHandler : GameComponent
    {
        public KeyboardState KeyboardState { get; set; }
        public KeyboardState PreviousKeyboardState { get; set; }
        public MouseState MouseState { get; set; }
        public MouseState PreviousMouseState { get; set; }
        public GamePadState[] GamePads { get; private set; }
        public GamePadState[] PreviousGamePads { get; private set; }

        public InputHandler(Game game)
            : base(game)
        {
            GamePads = new GamePadState[4];
            PreviousGamePads = new GamePadState[4];
        }

        public override void Update(GameTime gameTime)
        {
            PreviousKeyboardState = KeyboardState;
            PreviousMouseState = MouseState;
            KeyboardState = Keyboard.GetState();
            MouseState = Mouse.GetState();
            for (int i = 0; i < GamePads.Length; i++)
            {
                PreviousGamePads[i] = GamePads[i];
                GamePads[i] = GamePad.GetState((PlayerIndex)i);
            }
            base.Update(gameTime);
        }
    }
}
