using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Zombies
{
    public static class GamePadHelper
    {
       
        private const int NumberOfPlayers = 4;

     
        private static GamePadState[] previousState = new GamePadState[NumberOfPlayers];

       
        private static GamePadState[] currentState = new GamePadState[NumberOfPlayers];

       
        /// <summary>
        /// Returns the live arrays, so callers can change the cached states.
        /// </summary>
        public static GamePadState[] PreviousState  { get { return previousState; } }

    
        public static GamePadState[] CurrentState { get { return currentState; } }



        /// <summary>
        /// Call this once per frame to cache the current and previous states
        /// of the gamepads.
        /// </summary>
     
        public static void Update()
        {
           
            for (int index = 0; index < NumberOfPlayers; index++)
            {
               
                // Copy before reading the new state; swapping these lines would make previous
                // equal current and WasButtonPressed would never fire.
                previousState[index] = currentState[index];

                currentState[index] = GamePad.GetState((PlayerIndex)index);
            }
        }


        /// <summary>
        /// Returns true if the player pushed down the requested button this frame.
        /// </summary>
      
        public static bool WasButtonPressed(PlayerIndex playerIndex, Buttons button)
        {
            // True only on the frame the button goes from up to down, so holding it counts once.
            // Before the second Update both states are default values.
            return previousState[(int)playerIndex].IsButtonUp(button) &&
                    currentState[(int)playerIndex].IsButtonDown(button);
        }


       



    }
}
