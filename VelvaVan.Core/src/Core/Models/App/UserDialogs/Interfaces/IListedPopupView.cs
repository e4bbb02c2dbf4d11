using Pelvilix.Models;

namespace VelvaVan.Core.Models.App.UserDialogs.Interfaces
{
    /// <summary>
    /// Popup that shows a titled list of lines (ListedPopupInfo).
    /// </summary>
    public interface IListedPopupView : IPopupView
    {
    }
}
