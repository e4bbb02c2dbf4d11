using Pelvilix.Data.Models;

namespace Pelvilix.Models
{
    /// <summary>
    /// Popup model of the restricted-access notice.
    /// </summary>
    public class RestrictedPopupInfo : PopupInfo
    {
    }
}
