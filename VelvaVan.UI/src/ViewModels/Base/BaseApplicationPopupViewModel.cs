/*
 * Generic popup view model base that ties a PopupInfo model to the app's custom command enum and
 * adds no behaviour of its own.
 */
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Data.Models;
using Pelvilix.MVVM.ViewModels;

namespace VelvaVan.UI.ViewModels.Base
{
    public class BaseApplicationPopupViewModel<TModel> : BasePopupViewViewModel<TModel, enCustomCommand> where TModel : PopupInfo
    {
        public BaseApplicationPopupViewModel()
        {
        }
    }
}
