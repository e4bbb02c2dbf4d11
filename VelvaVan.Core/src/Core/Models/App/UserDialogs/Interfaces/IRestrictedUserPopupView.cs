using Pelvilix.Models;

namespace VelvaVan.Core.Models.App.UserDialogs.Interfaces
{
    /// <summary>
    /// Popup that tells a restricted user where to go (RestrictedPopupInfo).
    /// </summary>
    public interface IRestrictedUserPopupView : IPopupView
    {
    }
}
