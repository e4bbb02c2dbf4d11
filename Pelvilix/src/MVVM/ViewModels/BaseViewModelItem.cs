using System;
using System.Threading;
using System.Threading.Tasks;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace Pelvilix.MVVM.ViewModels
{
    /// <summary>
    /// View model of a TModel shown in a TView: it holds the framework services, hears the
    /// commands bus, takes the model it is navigated with, and loads lists portion by portion.
    /// </summary>
    public class BaseViewModelItem<TModel, TView, TCustomCommand> : BaseViewModel where TView : IView
    {
        #region Fields

        /// <summary>
        /// The list asks for the next portion when this many items or fewer are left to show.
        /// </summary>
        private const int csDefaultRemainingItemsThreshold = 5;

        protected readonly ITranslateExtensionService _translateExtensionService;
        protected readonly ICommandsBus<TCustomCommand> _commandsBus;
        protected readonly INavigationService _navigationService;
        protected readonly IEssentialsService _essentialsService;
        protected readonly IDomainEntitiesService _domainEntitiesService;
        protected readonly IConnectivityService _connectivityService;
        protected readonly ISynchronizationService _synchronizationService;

        private readonly SemaphoreSlim _portionSemaphore = new SemaphoreSlim(1, 1);

        #endregion

        #region Constructors

        public BaseViewModelItem(TModel model)
        {
            _model = model;
            RemainingItemsThresholdReachedCommand = new AsyncCommand(nameof(RemainingItemsThresholdReachedCommand), OnRemainingItemsThresholdReachedCommand);

            // As in BaseViewModel, a failure here is logged and leaves the services unset.
            try
            {
                _translateExtensionService = _dependencyService.Get<ITranslateExtensionService>();
                _commandsBus = _dependencyService.Get<ICommandsBus<TCustomCommand>>();
                _navigationService = _dependencyService.Get<INavigationService>();
                _essentialsService = _dependencyService.Get<IEssentialsService>();
                _domainEntitiesService = _dependencyService.Get<IDomainEntitiesService>();
                _connectivityService = _dependencyService.Get<IConnectivityService>();
                _synchronizationService = _dependencyService.Get<ISynchronizationService>();

                // The bus holds this view model until UnsubscribeEvents detaches it.
                _commandsBus.CommandExecuted += CommandsBus_CommandExecuted;

                // The texts in the current language from the start; a subclass's own services are
                // not set yet.
                UpdateTranslationsProtected();
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }
        }

        #endregion

        #region Properties

        public TModel Model
        {
            get { return _model; }
            set { SetProperty(ref _model, value); }
        }
        TModel _model;

        /// <summary>
        /// The view this view model was last navigated with.
        /// </summary>
        public TView View { get; private set; }

        public enItemTemplate ItemTemplateType
        {
            get { return _ItemTemplateType; }
            set { SetProperty(ref _ItemTemplateType, value); }
        }
        enItemTemplate _ItemTemplateType;

        /// <summary>
        /// Index of the next portion to load; ResetPortionIndex starts again from 0.
        /// </summary>
        public int PortionIndex { get; private set; }

        /// <summary>
        /// -1 once a portion brings no new item, which stops the list asking for more.
        /// </summary>
        public int RemainingItemsThreshold
        {
            get { return _RemainingItemsThreshold; }
            set { SetProperty(ref _RemainingItemsThreshold, value); }
        }
        int _RemainingItemsThreshold = csDefaultRemainingItemsThreshold;

        public IAsyncCommand RemainingItemsThresholdReachedCommand { get; }

        #endregion

        #region Methods

        protected void ResetPortionIndex()
        {
            PortionIndex = 0;
            RemainingItemsThreshold = csDefaultRemainingItemsThreshold;
        }

        /// <summary>
        /// One portion loads at a time; a request that comes while one is loading is dropped. The
        /// index moves on only when the portion added items.
        /// </summary>
        private Task OnRemainingItemsThresholdReachedCommand()
        {
            return _portionSemaphore.ExecuteOperationWithSemaphoreAndIgnoreOthers(async () =>
            {
                var itemsCount = GetCurrentItemsCount();

                await OnRemainingItemsThresholdReachedCommandProtected(PortionIndex);

                if (GetCurrentItemsCount() > itemsCount)
                    PortionIndex++;
                else
                    RemainingItemsThreshold = -1;
            });
        }

        private void CommandsBus_CommandExecuted(enCommand command, TCustomCommand customCommand, object param = null)
        {
            if (command == enCommand.LanguageChanged)
                UpdateTranslationsProtected();

            CommandExecutedProtected(command, customCommand, param);
        }

        #endregion

        #region Protected

        /// <summary>
        /// A parameter of type TModel becomes the Model before OnNavigatedProtectedWithModel runs;
        /// with no parameter that hook runs with none (the pages opened without arguments check
        /// for it).
        /// </summary>
        protected override Task OnNavigatedProtected(object p)
        {
            if (p is TModel model)
            {
                Model = model;
                return OnNavigatedProtectedWithModel(model);
            }

            if (p == null)
            {
                return OnNavigatedProtectedWithModel(default);
            }

            return base.OnNavigatedProtected(p);
        }

        protected internal override Task OnNavigatedProtectedInternal(object p, IView view)
        {
            if (view is TView typedView)
                View = typedView;

            return base.OnNavigatedProtectedInternal(p, view);
        }

        protected virtual Task OnNavigatedProtectedWithModel(TModel model)
        {
            return Task.CompletedTask;
        }

        protected virtual void CommandExecutedProtected(enCommand command, TCustomCommand customCommand, object param)
        {
        }

        protected virtual void UpdateTranslationsProtected()
        {
        }

        protected virtual Task OnRemainingItemsThresholdReachedCommandProtected(int portionIndex)
        {
            return Task.CompletedTask;
        }

        protected virtual int GetCurrentItemsCount()
        {
            return 0;
        }

        protected override void UnsubscribeEventsProtected()
        {
            if (_commandsBus != null)
                _commandsBus.CommandExecuted -= CommandsBus_CommandExecuted;

            base.UnsubscribeEventsProtected();
        }

        #endregion
    }
}
