/*
 * Subclasses the platform entry with a HideKeyboard method. It runs the action stored on the
 * explicitly implemented IEntryController property, or does nothing when no action is set.
 */
using System;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Views.Controls
{
    public class Entry : global::Xamarin.Forms.Entry, IEntryController
    {
        Action IEntryController.HideKeyboardAction { get; set; }

        public void HideKeyboard()
        {
            (this as IEntryController)?.HideKeyboardAction?.Invoke();
        }

        public Entry()
        {
        }
    }
}
