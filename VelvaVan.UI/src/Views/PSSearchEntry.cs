using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    /// <summary>
    /// An entry that opens a search: the field as a whole counts as focused while its entry is,
    /// so a behaviour on its Focused event (the contact look-up) runs when the user taps into it.
    /// </summary>
    public class PSSearchEntry : PSEntry
    {
        #region Constructors

        public PSSearchEntry()
        {
            _entry.Focused += (sender, e) => SetValueFromRenderer(IsFocusedPropertyKey, true);
            _entry.Unfocused += (sender, e) => SetValueFromRenderer(IsFocusedPropertyKey, false);
        }

        #endregion
    }
}
