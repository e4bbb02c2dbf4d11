using Pelvilix.Models;

namespace VelvaVan.Core.Models.App.UserDialogs.Interfaces
{
    /// <summary>
    /// Popup that asks the user for one value (InputDialogPopupInfo).
    /// </summary>
    public interface IShowInputValueUserDialog : IPopupView
    {
    }
}
