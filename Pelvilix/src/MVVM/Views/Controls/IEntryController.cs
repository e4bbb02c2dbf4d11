using System;
namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// Provides methods to control an entry
    /// </summary>
    public interface IEntryController
    {
        /// <summary>
        /// Need initialize to work with HideKeyboard method
        /// </summary>
        Action HideKeyboardAction { get; set; }
    }
}
