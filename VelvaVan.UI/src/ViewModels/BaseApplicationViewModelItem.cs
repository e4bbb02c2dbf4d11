/*
 * Base view models for application screens: each instance resolves a shared set of services from
 * the dependency locator when constructed and exposes two navigation commands, one to user
 * settings and one to search. Thinner subclasses narrow the generic arguments by fixing the view
 * type to IView, the model to its default value, or the model type to object.
 */
using VelvaVan.Services.Contracts;
using VelvaVan.Data.Services.Contracts;
using VelvaVan.Standard.Models.App.Enums;
using System.Windows.Input;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// Fixes the custom command type to enCustomCommand and requires the view type to implement
    /// IView.
    /// </summary>
    public abstract class BaseApplicationViewModelItem<TModel, TView> : BaseViewModelItem<TModel, TView, enCustomCommand> where TView : Pelvilix.Services.Contracts.IView
    {
        protected readonly IProjectService _projectServices;
        protected readonly ISolutionService _solutionServices;
        protected readonly IApplicationSettingsService _settingsService;
        protected readonly ISearchService _searchService;
        protected readonly IUserService _userService;
        protected readonly IProfessionalService _professionalService;
        protected readonly ICommentsService _commentsService;
        protected readonly IKeyboardService _keyboardService;
        protected readonly IDocumentService _documentService;
        protected readonly IPermissionsService _permissionsService;
        protected readonly ITrackService _trackService;
        protected readonly IImageService _imageService;

        protected BaseApplicationViewModelItem(TModel model) : base(model)
        {
            // Every service is looked up through DependencyService.Instance in this constructor,
            // so each must be registered before any derived view model is created.
            _projectServices = DependencyService.Instance.Get<IProjectService>();
            _solutionServices = DependencyService.Instance.Get<ISolutionService>();
            _settingsService = DependencyService.Instance.Get<IApplicationSettingsService>();
            _trackService = DependencyService.Instance.Get<ITrackService>();
            _searchService = DependencyService.Instance.Get<ISearchService>();
            _userService = DependencyService.Instance.Get<IUserService>();
            _professionalService = DependencyService.Instance.Get<IProfessionalService>();
            _commentsService = DependencyService.Instance.Get<ICommentsService>();
            _documentService = DependencyService.Instance.Get<IDocumentService>();
            _permissionsService = DependencyService.Instance.Get<IPermissionsService>();
            _keyboardService = DependencyService.Instance.Get<IKeyboardService>();
            _imageService = DependencyService.Instance.Get<IImageService>();

            NavigateToSettingsCommand = new AsyncCommand(nameof(NavigateToSettingsCommand), () => _navigationService.Navigate("csUserSettingsView"));

            // Picks the target each time the command runs, not at construction: the direct search
            // view when IsJALLALIAVersion is true, otherwise the guided search view.
            NavigateToGuidedSearchCommand = new AsyncCommand(nameof(NavigateToGuidedSearchCommand), () => IsJALLALIAVersion ? _navigationService.Navigate("csDirectSearchView") : _navigationService.Navigate("csGSView"));
        }

        /// <summary>
        /// False when there is no current user, because the null-conditional access yields null and
        /// the coalesce turns that into false.
        /// </summary>
        public bool IsJALLALIAVersion => _userService.CurrentUser?.IsJALLALIA ?? false;
        public ICommand NavigateToSettingsCommand { get; }
        public ICommand NavigateToGuidedSearchCommand { get; }
    }

    public abstract class BaseApplicationViewModelItem<TModel> : BaseApplicationViewModelItem<TModel, IView>
    {
        public BaseApplicationViewModelItem(TModel model) : base(model) { }
    }

    public abstract class BaseApplicationViewModel<TModel, TView> : BaseApplicationViewModelItem<TModel, TView> where TView : IView
    {
        /// <summary>
        /// Screens built from this class start with default(TModel) as their model, which is null
        /// for reference types.
        /// </summary>
        public BaseApplicationViewModel() : base(default(TModel)) { }
    }

    public abstract class BaseApplicationViewModel<TModel> : BaseApplicationViewModelItem<TModel>
    {
        public BaseApplicationViewModel() : base(default(TModel)) { }
    }

    /// <summary>
    /// Uses object as the model type, so a derived screen gets a null model.
    /// </summary>
    public abstract class BaseApplicationViewModel : BaseApplicationViewModel<object>
    {
        protected BaseApplicationViewModel() : base() { }
    }
}
