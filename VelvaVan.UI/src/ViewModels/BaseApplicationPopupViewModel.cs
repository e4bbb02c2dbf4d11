/*
 * Popup view-model bases that fetch the user and document services from the dependency service
 * when constructed. They expose two navigation commands: one opens user settings, and the other
 * opens a search view chosen by the current user's flag. The non-generic class fixes the model
 * type to PopupInfo and passes a null model.
 */
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Enums;
using System.Windows.Input;
using Pelvilix.Data.Models;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.ViewModels
{
    public class BaseApplicationPopupViewModel : BaseApplicationPopupViewModel<PopupInfo>
    {
        /// <summary>
        /// Hands a null model to the generic constructor.
        /// </summary>
        public BaseApplicationPopupViewModel() : base(null)
        {
        }
    }

    public class BaseApplicationPopupViewModel<TModel> : BasePopupViewModel<TModel, enCustomCommand> where TModel : PopupInfo
    {
        #region Services
        protected readonly IUserService _userService;
        #endregion

        #region Services
        protected readonly IDocumentService _documentService;
        #endregion
        #region Constructors

        protected BaseApplicationPopupViewModel(TModel model) : base(model)
        {
            // Both services are looked up here, so they must be registered before any popup view
            // model is built.
            _userService = DependencyService.Instance.Get<IUserService>();
            _documentService = DependencyService.Instance.Get<IDocumentService>();
            // Each command gets its own property name as its command name.
            NavigateToSettingsCommand = new AsyncCommand(nameof(NavigateToSettingsCommand), () =>
                _navigationService.Navigate("csUserSettingsView"));

            // Users flagged IsJALLALIA open the direct search view; all others open guided search.
            NavigateToGuidedSearchCommand = new AsyncCommand(nameof(NavigateToGuidedSearchCommand), () => IsJALLALIAVersion ? _navigationService.Navigate("csDirectSearchView") :
                                                                                                                         _navigationService.Navigate("csGSView"));

        }

        /// <summary>
        /// Chains to the protected constructor with default(TModel) as the model.
        /// </summary>
        public BaseApplicationPopupViewModel() : this(default(TModel))
        {
        }
        #endregion
        /// <summary>
        /// Re-read on every access, and false whenever there is no current user.
        /// </summary>
        public bool IsJALLALIAVersion => _userService.CurrentUser?.IsJALLALIA ?? false;
        public ICommand NavigateToSettingsCommand { get; }
        public ICommand NavigateToGuidedSearchCommand { get; }


    }
}
