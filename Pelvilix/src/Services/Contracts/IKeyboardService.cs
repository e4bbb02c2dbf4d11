using System;
using Pelvilix.Enums;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Provides method to interaction with native keyboard
    /// </summary>
    public interface IKeyboardService
    {
        /// <summary>
        /// Send Hide keyboard message to native form
        /// </summary>
        void HideKeyboard();

        /// <summary>
        /// Setup visibility changed action to native messenger
        /// </summary>
        /// <param name="action">Action delegate performed by native keyboard</param>
        void SetKeyboardHeightChangedAction(Action<int> action);

        /// <summary>
        /// Setup input mode
        /// </summary>
        /// <param name="inputType">Native keyboard input type</param>
        void SetKeyboardInputType(enKeyboardInputType inputType);
    }
}
