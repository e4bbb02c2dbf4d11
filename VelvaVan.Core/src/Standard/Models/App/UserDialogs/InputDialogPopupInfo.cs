/*
 * Extends PopupInfo with the entered value, a placeholder and the display flags of an input
 * dialog.
 */
using Pelvilix.Data.Models;

namespace VelvaVan.Standard.Models.App.UserDialogs
{
    public class InputDialogPopupInfo : PopupInfo
    {
        public string InputValue { get; set; }

        public string Placeholder { get; set; }

        public bool IsNumericMode { get; set; }

        /// <summary>
        /// Defaults to true, so padding stays on unless it is set to false.
        /// </summary>
        public bool IsNeedPadding { get; set; } = true;
    }
}
