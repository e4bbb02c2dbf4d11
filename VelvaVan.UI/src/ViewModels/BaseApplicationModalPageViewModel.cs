/*
 * Gives modal pages a base view model built with a null PopupInfo model.
 */
using Pelvilix.Data.Models;

namespace VelvaVan.UI.ViewModels
{
    public class BaseApplicationModalPageViewModel : BaseModalPageViewModel<PopupInfo>
    {
        public BaseApplicationModalPageViewModel() : base((PopupInfo)null) { }
    }
}
