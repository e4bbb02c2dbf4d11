using Pelvilix.Models;

namespace VelvaVan.Core.Models.App.UserDialogs.Interfaces
{
    /// <summary>
    /// Popup that shows a title and a message (MessagePopupInfo).
    /// </summary>
    public interface ITextContentPopupView : IPopupView
    {
    }
}
