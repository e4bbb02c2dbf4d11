/*
 * Extends PopupInfo with the list of actions a dialog offers, plus an integer InputAction.
 */
using System.Collections.Generic;
using Pelvilix.Data.Models;

namespace VelvaVan.Standard.Models.App.UserDialogs
{
    public class SelectActionPopupInfo : PopupInfo
    {
        public List<DialogAction> Actions { get; set; }

        public int InputAction { get; set; }
    }
}
