using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
#if __ANDROID__
using Android.Database;
using Android.Util;
#endif
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Models.Contracts;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.MVVM.Extensions;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Device = Xamarin.Forms.Device;
using DependencyService = Pelvilix.Services.DependencyService;

namespace Pelvilix.MVVM.ViewModels
{
    /// <summary>
    /// Root view model: holds shared display and state flags, wires the standard commands, and
    /// serializes refreshes through a one-slot semaphore.
    /// </summary>
    [DebuggerDisplay("{Title},{GetType().Name}{Guid}")]
    public class BaseViewModel : CustomObservableObject, INavigable, IBusObject, ISelectionable, ISelectable, IBaseViewModel
    {
        protected readonly IDependencyService _dependencyService;

        public string Title
        {
            get { return _Title; }
            set { SetProperty(ref _Title, value); }
        }
        string _Title;


        public string SubTitle
        {
            get { return _SubTitle; }
            set { SetProperty(ref _SubTitle, value); }
        }
        string _SubTitle;


        public string Description
        {
            get { return _Description; }
            set { SetProperty(ref _Description, value); }
        }
        string _Description;

        public string SubDescription
        {
            get { return _SubDescription; }
            set { SetProperty(ref _SubDescription, value); }
        }
        string _SubDescription;


        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            set { SetProperty(ref _ErrorMessage, value); }
        }
        string _ErrorMessage;


        public string Image
        {
            get { return _Image; }
            set { SetProperty(ref _Image, value); }
        }
        string _Image;


        public string AutomationId
        {
            get { return _AutomationId; }
            set { SetProperty(ref _AutomationId, value); }
        }
        string _AutomationId;


        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetProperty(ref _isBusy, value); }
        }
        private bool _isBusy;


        /// <summary>
        /// Changing this runs OnIsLoadingChangedProtected, so subclasses can react to the skeleton
        /// loading state.
        /// </summary>
        public bool IsLoading
        {
            get { return _IsLoading; }
            set
            {
                SetProperty(ref _IsLoading, value, onChanged: OnIsLoadingChangedProtected);
            }
        }
        bool _IsLoading;


        public bool IsRefreshing
        {
            get { return _IsRefreshing; }
            set { SetProperty(ref _IsRefreshing, value); }
        }
        bool _IsRefreshing;


        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                SetProperty(ref _IsSelected, value);
            }
        }
        bool _IsSelected;


        public bool? IsChecked
        {
            get { return _IsChecked; }
            set
            {
                SetProperty(ref _IsChecked, value, onChanged: OnIsCheckedProtected);
            }
        }
        bool? _IsChecked;

        protected virtual void OnIsCheckedProtected()
        {
        }

        public bool IsVisible
        {
            get { return _IsVisible; }
            set { SetProperty(ref _IsVisible, value); }
        }
        bool _IsVisible;


        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { SetProperty(ref _IsEnabled, value); }
        }
        bool _IsEnabled = true;


        public virtual bool IsCanMoveNext
        {
            get { return _IsCanMoveNext; }
            set { SetProperty(ref _IsCanMoveNext, value); }
        }
        bool _IsCanMoveNext;


        public bool NoInternet
        {
            get { return _NoInternet; }
            set { SetProperty(ref _NoInternet, value); }
        }
        bool _NoInternet;


        public bool IsExpanded
        {
            get { return _IsExpanded; }
            set { SetProperty(ref _IsExpanded, value); }
        }
        bool _IsExpanded;


        public bool IsExpandable
        {
            get { return _IsExpandable; }
            set { SetProperty(ref _IsExpandable, value); }
        }
        bool _IsExpandable;

        /// <summary>
        /// Set only from inside this assembly; OnDisAppearing resets it and uses it to decide
        /// whether the view-disappearing hook runs.
        /// </summary>
        public bool IsPopped { get; internal set; }
        public bool IsDisAppeared { get; internal set; }


        public bool IsVisibleDescription
        {
            get { return _IsVisibleDescription; }
            set { SetProperty(ref _IsVisibleDescription, value); }
        }
        bool _IsVisibleDescription = true;


        public bool IsVisibleSubTitle
        {
            get { return _IsVisibleSubTitle; }
            set { SetProperty(ref _IsVisibleSubTitle, value); }
        }
        bool _IsVisibleSubTitle = true;

        public bool IsVisibleSubDescription
        {
            get { return _IsVisibleSubDescription; }
            set { SetProperty(ref _IsVisibleSubDescription, value); }
        }
        bool _IsVisibleSubDescription;


        public int FontSize
        {
            get { return _FontSize; }
            set { SetProperty(ref _FontSize, value); }
        }
        int _FontSize;


        public double WidthPercentOfScreen
        {
            get { return _WidthPercentOfScreen; }
            set { SetProperty(ref _WidthPercentOfScreen, value); }
        }
        double _WidthPercentOfScreen;


        public double HeightPercentOfScreen
        {
            get { return _HeightPercentOfScreen; }
            set { SetProperty(ref _HeightPercentOfScreen, value); }
        }
        double _HeightPercentOfScreen;


        public bool IsSkeletonPresented
        {
            get { return _IsSkeletonPresented; }
            set
            {
                SetProperty(ref _IsSkeletonPresented, value, onChanged: OnIsSkeletonPresentedChanged);
            }
        }

        /// <summary>
        /// When a skeleton is shown or hidden while a busy indicator is up, the busy state is moved
        /// over to IsLoading so only one indicator shows. Example: IsBusy true, skeleton toggled,
        /// leaves IsLoading true and IsBusy false.
        /// </summary>
        private void OnIsSkeletonPresentedChanged()
        {
            if (IsBusy)
            {
                IsLoading = true;
                IsBusy = false;
            }
        }

        bool _IsSkeletonPresented;

        public event EventHandler SelectedEvent;
        public event EventHandler UnSubscribeEvent;

        /// <summary>
        /// One slot: a single operation unit at a time. Every StartOperationUnit must be matched by
        /// one FinishOperationUnit, or later refreshes wait forever.
        /// </summary>
        internal System.Threading.SemaphoreSlim _vmSemaphore = new System.Threading.SemaphoreSlim(1, 1);

        public bool IsBottomSheetVisible
        {
            get { return _IsBottomSheetVisible; }
            set { SetProperty(ref _IsBottomSheetVisible, value); }
        }
        bool _IsBottomSheetVisible;
        public static string IsBottomSheetVisibleProperty = nameof(IsBottomSheetVisible);

        public bool IsBottomMenuVisible
        {
            get { return _IsBottomMenuVisible; }
            set { SetProperty(ref _IsBottomMenuVisible, value); }
        }
        bool _IsBottomMenuVisible;
        public static string IsBottomMenuVisibleProperty = nameof(IsBottomMenuVisible);

        public object BottomSheetParameter
        {
            get { return _BottomSheetParameter; }
            set { SetProperty(ref _BottomSheetParameter, value); }
        }
        object _BottomSheetParameter;

        public object BottomMenuParameter
        {
            get { return _BottomMenuParameter; }
            set { SetProperty(ref _BottomMenuParameter, value); }
        }
        object _BottomMenuParameter;

        public BaseViewModel()
        {
            // Construction errors are logged and swallowed, so a failure here can leave commands
            // or the dependency service unassigned rather than throwing.
            try
            {
                
                _dependencyService = DependencyService.Instance;
                BackCommand = new AsyncCommand(nameof(BackCommand), OnBackCommand);
                RefreshCommand = new AsyncCommand(nameof(RefreshCommand), RefreshAsync);
                SelectCommand = new AsyncCommand<object>(nameof(SelectCommand), OnSelectCommand);
                ExpandCommand = new AsyncCommand<object>(nameof(ExpandCommand), OnExpandCommand);
                CollapseCommand = new AsyncCommand<object>(nameof(CollapseCommand), OnCollapseCommand);
                NextCommand = new AsyncCommand(nameof(NextCommand), OnNextCommand, (sender) =>
                {
                    return CheckIfCanExecuteNext(sender);
                });
                OpenBottomSheetCommand = new AsyncCommand<object>(nameof(OpenBottomSheetCommand), OnOpenBottomSheetCommand);
                HideBottomSheetCommand = new AsyncCommand<object>(nameof(HideBottomSheetCommand), OnHideBottomSheetCommand);
                OpenBottomMenuCommand = new AsyncCommand<object>(nameof(OpenBottomMenuCommand), OnOpenBottomMenuCommand);
                HideBottomMenuCommand = new AsyncCommand<object>(nameof(HideBottomMenuCommand), OnHideBottomMenuCommand);

                // The task from StartOperationUnit is not awaited. With the semaphore free it
                // takes the slot at once, so while synchronization runs, RefreshAsync waits until
                // the synchronization tells DisplayContent, which gives that slot back once.
                if(_dependencyService.Get<ISynchronizationService>()?.IsSynchronizationExecuting ?? false)
                {
                    StartOperationUnit();
                    var commandsBus = _dependencyService.Get<ICommandsBus>();
                    CommandExecutedOriginalHandler onDisplayContent = null;
                    onDisplayContent = (command, param) =>
                    {
                        if (command != enCommand.DisplayContent)
                            return;
                        commandsBus.CommandExecutedOriginal -= onDisplayContent;
                        FinishOperationUnit();
                    };
                    commandsBus.CommandExecutedOriginal += onDisplayContent;
                }
            }
            catch(Exception e)
            {
                LogService.Log(e);
            }
        }




        public IAsyncCommand BackCommand { get; }
        public IAsyncCommand RefreshCommand { get; }
        public IAsyncCommand<object> SelectCommand { get; set; }
        public ICommand ExpandCommand { get; }
        public ICommand CollapseCommand { get; }
        public IAsyncCommand NextCommand { get; set; }
        public IAsyncCommand<object> OpenBottomSheetCommand { get; set; }
        public IAsyncCommand<object> HideBottomSheetCommand { get; set; }
        public IAsyncCommand<object> OpenBottomMenuCommand { get; set; }
        public IAsyncCommand<object> HideBottomMenuCommand { get; set; }


        protected virtual bool CheckIfCanExecuteNext(object sender)
        {
            return true;
        }


        /// <summary>
        /// The subclass hook runs first and is awaited before the page is popped.
        /// </summary>
        protected virtual async Task OnBackCommand()
        {
            await OnBackCommandProtected();
            await _dependencyService.Get<INavigationService>().PopAsync();
        }


        private Task OnSelectCommand(object p)
        {
            IsSelected = !IsSelected;
            return OnSelectCommandProtected(p);
        }

        private Task OnExpandCommand(object p)
        {
            IsExpanded = true;
            return OnExpandCommandProtected(p);
        }

        /// <summary>
        /// Collapsing calls the same expand hook; overrides tell the two apart by reading
        /// IsExpanded, which is already set when the hook runs.
        /// </summary>
        private Task OnCollapseCommand(object p)
        {
            IsExpanded = false;
            return OnExpandCommandProtected(p);
        }

        protected virtual Task OnNextCommand()
        {
            return Task.CompletedTask;

        }


        /// <summary>
        /// The hook receives the argument passed to hide, paired with the parameter stored when the
        /// sheet was opened; that stored parameter is not cleared here.
        /// </summary>
        private Task OnHideBottomSheetCommand(object arg)
        {
            IsBottomSheetVisible = false;
            return OnHideBottomSheetCommandProtected(new Tuple<object, object>(arg, BottomSheetParameter));

        }

        protected virtual Task OnHideBottomSheetCommandProtected(Tuple<object, object> tuple)
        {
            return Task.CompletedTask;

        }

        protected virtual Task OnOpenBottomSheetCommandProtected(object p)
        {
            return Task.CompletedTask;

        }

        private Task OnOpenBottomSheetCommand(object p)
        {
            // Visibility is set before the parameter, so handlers of the visibility change still
            // see the previous BottomSheetParameter.
            IsBottomSheetVisible = true;

            BottomSheetParameter = p;
            return OnOpenBottomSheetCommandProtected(p);
        }

        private Task OnHideBottomMenuCommand(object arg)
        {
            IsBottomMenuVisible = false;
            return OnHideBottomMenuCommandProtected(new Tuple<object, object>(arg, BottomMenuParameter));

        }

        protected virtual Task OnHideBottomMenuCommandProtected(Tuple<object, object> tuple)
        {
            return Task.CompletedTask;

        }

        protected virtual Task OnOpenBottomMenuCommandProtected(object p)
        {
            return Task.CompletedTask;

        }

        private Task OnOpenBottomMenuCommand(object p)
        {
            IsBottomMenuVisible = true;

            BottomMenuParameter = p;
            return OnOpenBottomMenuCommandProtected(p);
        }


        /// <summary>
        /// Uses IsLoading when a skeleton is shown and IsBusy otherwise; GoOutFromBusyState must
        /// see the same IsSkeletonPresented value to clear the matching flag.
        /// </summary>
        protected void GoToBusyState()
        {
            if (IsSkeletonPresented)
            {
                if (!IsLoading)
                {
                    IsLoading = true;
                }
            }
            else
            {
                if(!IsBusy)
                IsBusy = true;
            }

        }

        protected void GoOutFromBusyState()
        {
            if (IsSkeletonPresented)
            {
                if (IsLoading)
                {
                    IsLoading = false;
                }
            }
            else
            {
                if(IsBusy)
                IsBusy = false;
            }

        }


        /// <summary>
        /// Views that do not implement IView skip the internal hook and go straight to
        /// OnNavigatedProtected.
        /// </summary>
        Task INavigable.OnNavigatedTo(object p, object view)
        {
            IView navigatedView = view as IView;
            if (navigatedView is null)
                return OnNavigatedProtected(p);
            return OnNavigatedProtectedInternal(p, navigatedView);
        }

        /// <summary>
        /// Waits for the operation slot first, so overlapping refreshes run one after another
        /// instead of at the same time. A refresh is not asked for again while it runs: a refresh
        /// view bound to IsRefreshing runs its command once more when IsRefreshing turns on.
        /// </summary>
        public async Task RefreshAsync()
        {
            if (IsRefreshing)
                return;

            await StartOperationUnit();
            GoToBusyState();
            IsRefreshing = true;

            // The refresh body runs on a thread-pool thread, so RefreshProtectedAsync and the
            // property changes in the finally block are raised off the UI thread.
            await Task.Run(async () =>
            {
                try
                {
                    await RefreshProtectedAsync();
                }
                catch (Exception e)
                {
                    // Refresh errors are logged, not rethrown, so callers of RefreshAsync never
                    // see a failure.
                    LogService.Log(e);
                }
                finally
                {
                    GoOutFromBusyState();
                    IsRefreshing = false;
                    // Always released in finally, even when the refresh throws, so the semaphore
                    // slot is not leaked.
                    FinishOperationUnit();
                }
            });
        }

        protected virtual Task OnSelectCommandProtected(object p)
        {
            SelectedEvent?.Invoke(this, null);
            return Task.CompletedTask;
        }

        protected virtual Task OnExpandCommandProtected(object p)
        {
            return Task.CompletedTask;
        }


        protected internal Task OnViewAppearing()
        {
            IsDisAppeared = false;
            return OnViewAppearingProtected();
        }


        protected internal Task OnViewDisAppearing()
        {
            return OnViewDisAppearingProtected();
        }


        /// <summary>
        /// The page-level hook runs before the view-level hook; an exception in either is logged
        /// and stops the rest.
        /// </summary>
        protected internal async Task OnAppearing()
        {
            try
            {
                await OnAppearingProtected();
                await OnViewAppearing();
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }

        }

        protected Task StartOperationUnit()
        {
            return _vmSemaphore.WaitAsync();
        }

        protected void FinishOperationUnit()
        {
            _vmSemaphore.ReleaseSemaphore();
        }

        protected internal async Task OnDisAppearing()
        {
            try
            {
                await OnDisAppearingProtected();
                // Marked as disappeared only after the hook succeeds. The view-disappearing hook
                // runs only when the model was popped, and the popped flag is cleared first so the
                // hook runs once per pop.
                IsDisAppeared = true;

                if (IsPopped)
                {
                    IsPopped = false;
                    await OnViewDisAppearing();
                }
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }

        }

        #region Protected 

        protected virtual Task RefreshProtectedAsync()
        {
            return Task.CompletedTask;
        }

        protected virtual Task OnViewAppearingProtected()
        {
            return Task.CompletedTask;
        }

        protected virtual Task OnViewDisAppearingProtected()
        {
            return Task.CompletedTask;
        }

        protected virtual Task OnDisAppearingProtected()
        {
            return Task.CompletedTask;
        }

        protected virtual Task OnAppearingProtected()
        {
            return Task.CompletedTask;
        }
        protected virtual Task OnNavigatedProtected(object p)
        {
            return Task.CompletedTask;
        }
        protected internal virtual Task OnNavigatedProtectedInternal(object p, IView view)
        {
            return OnNavigatedProtected(p);
        }

        protected internal virtual Task OnBackButtonPressed()
        {
            return Task.CompletedTask;
        }

        protected internal virtual Task OnBackCommandProtected()
        {
            return Task.CompletedTask;
        }

        protected internal virtual Task InitializeProtected()
        {
            return Task.CompletedTask;
        }

        protected virtual void UnsubscribeEventsProtected()
        {
        }

        protected virtual void OnIsLoadingChangedProtected()
        {
        }

        #endregion Protected
        /// <summary>
        /// The subclass cleanup runs first, then subscribers are notified, then every handler is
        /// detached so that handlers holding references do not keep this object alive.
        /// </summary>
        public void UnsubscribeEvents()
        {
            UnsubscribeEventsProtected();
            if (UnSubscribeEvent is not null)
            {
                UnSubscribeEvent(this, null);


                // Checked again because a handler invoked just above may already have unsubscribed
                // itself.
                if (UnSubscribeEvent is not null)
                {
                    Delegate[] delegates = UnSubscribeEvent.GetInvocationList();
                    foreach (var d in delegates)
                    {
                        UnSubscribeEvent -= d as EventHandler;
                    }
                }


                UnSubscribeEvents();
            }
        }
    }





}
