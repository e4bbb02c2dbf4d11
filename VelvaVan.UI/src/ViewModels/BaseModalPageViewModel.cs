/*
 * Base view model for popup pages whose model is a PopupInfo or a subtype of it. It resolves user,
 * document and settings services from the dependency locator and offers the same settings and
 * search navigation commands as the application view models.
 */
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Enums;
using System.Windows.Input;
using Pelvilix.Data.Models;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;

namespace VelvaVan.UI.ViewModels
{
    public class BaseModalPageViewModel<TModel> : BasePopupViewModel<TModel, enCustomCommand> where TModel : PopupInfo
    {
        protected readonly IUserService _userService;
        protected readonly IDocumentService _documentService;
        protected readonly IApplicationSettingsService _settingsService;

        /// <summary>
        /// Services are resolved here, so they must be registered before any modal page view model
        /// is built.
        /// </summary>
        protected BaseModalPageViewModel(TModel model) : base(model)
        {
            _settingsService = DependencyService.Instance.Get<IApplicationSettingsService>();
            _userService = DependencyService.Instance.Get<IUserService>();
            _documentService = DependencyService.Instance.Get<IDocumentService>();

            NavigateToSettingsCommand = new AsyncCommand(nameof(NavigateToSettingsCommand), () => _navigationService.Navigate("csUserSettingsView"));

            // JALLALIA users get the direct search screen and all others the guided search screen. The
            // check runs on each execution, so it follows the current user.
            NavigateToGuidedSearchCommand = new AsyncCommand(nameof(NavigateToGuidedSearchCommand), () => IsJALLALIAVersion ? _navigationService.Navigate("csDirectSearchView") : _navigationService.Navigate("csGSView"));
        }

        /// <summary>
        /// Chains to the model constructor with default(TModel), which is null because TModel is
        /// constrained to the PopupInfo class.
        /// </summary>
        public BaseModalPageViewModel() : this(default(TModel)) { }

        public bool IsJALLALIAVersion => _userService.CurrentUser?.IsJALLALIA ?? false;
        public ICommand NavigateToSettingsCommand { get; }
        public ICommand NavigateToGuidedSearchCommand { get; }
    }
}
