using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace GameLib
{
    /// <summary>
    /// Interface to the Input handler service.
    /// </summary>
    public interface IInputHandler
    {
        #region Properties to access input

        /// <summary>
        /// Current Keyboard State
        /// </summary>
        KeyboardState KeyboardState { get; }
        /// <summary>
        /// Last Keyboard State
        /// </summary>
        KeyboardState PreviousKeyboardState { get; }

        /// <summary>
        /// Current GamePad State
        /// </summary>
		GamePadState GamePadState { get; }
        /// <summary>
        /// Last GamePad State
        /// </summary>
		GamePadState PreviousGamePadState { get; }

        /// <summary>
        /// Current Mouse State
        /// </summary>
        MouseState MouseState { get; }
        /// <summary>
        /// Last Mouse State
        /// </summary>
        MouseState PreviousMouseState { get; }

        #endregion
    }
}
