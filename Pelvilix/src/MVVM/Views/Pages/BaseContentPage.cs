/*
 * Base pages for a Xamarin.Forms app. The non-generic base applies iOS safe-area padding, shows or
 * hides the navigation bar, and sends back presses to an overridable async hook unless a bindable
 * flag blocks them. It can also add or remove child views when the page content is a Grid or
 * StackLayout, and it clears its unsubscribe event's handlers. The generic subclass creates a new
 * view model of type T through the shared dependency service, binds IsBusy, Title and IsLoading to
 * it, registers it under the page's navigation route, and forwards appearing, disappearing and
 * back presses to it. It also listens on a command bus, and on LogOut it detaches and can pop to
 * the root page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Pelvilix.Models.Contracts;

namespace Pelvilix.MVVM.Views.Pages
{
    [Preserve(AllMembers = true)]
    [DebuggerDisplay("{GetType().Name}")]
    public abstract class BaseContentPage : ContentPage, IBusObject, IBasePage
    {
        /// <summary>
        /// Static, so one value is shared by every page of every subclass.
        /// </summary>
        protected static bool _isPopupVisible = false;

        /// <summary>
        /// Assigned at the end of the base constructor, so derived constructors, which run
        /// afterwards, can already use it.
        /// </summary>
        protected IDependencyService _dependencyService;
        protected IEssentialsService _essentialsService;

        public event EventHandler UnSubscribeEvent;

        /// <summary>
        /// When true, both the platform back press and IBasePage.OnBackButtonPressed return without
        /// calling OnBackButtonPressedProtected.
        /// </summary>
        public static readonly BindableProperty IsBackButtonDoesntRespondProperty = BindableProperty.Create(nameof(IsBackButtonDoesntRespond), typeof(bool), typeof(BaseContentPage), null, BindingMode.OneWay);

        protected virtual void UnsubscribeEventsProtected()
        {
        }

        /// <summary>
        /// double.MinValue acts as the "no extra bottom padding" marker tested in the constructor
        /// below.
        /// </summary>
        protected BaseContentPage() : this(true, true, true, double.MinValue)
        {
        }

        protected BaseContentPage(bool hasNavigationBar = true, bool useBottomSafeArea = true, bool useTopSafeArea = true, double bottomPadding = double.MinValue)
        {
            // Example: insets with Top 44 and Bottom 34 and a bottomPadding of 10 give Padding (0,
            // 44, 0, 44). With bottomPadding left at double.MinValue the bottom is 34. When no
            // safe area exists, both are 0. Left and right are always 0.
            if (Device.RuntimePlatform == Device.iOS)
            {
                // The singleton is used directly because _dependencyService is not assigned until
                // after this block.
                var insetsTuple = Pelvilix.Services.DependencyService.Instance.Get<IDeviceInfoService>().IsSafeAreaExists();
                this.Padding = new Thickness(0, insetsTuple.Item1 && useTopSafeArea ? insetsTuple.Item2.Top : 0, 0, insetsTuple.Item1 && useBottomSafeArea ? insetsTuple.Item2.Bottom + (bottomPadding != double.MinValue ? bottomPadding : 0) : 0);
                Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.PrefersHomeIndicatorAutoHidden(this.On<iOS>());
            }

            NavigationPage.SetHasNavigationBar(this, hasNavigationBar);
            _dependencyService = Pelvilix.Services.DependencyService.Instance;
            _essentialsService = _dependencyService.Get<IEssentialsService>();
        }

        /// <summary>
        /// Returning true marks the press as handled, so the page is not popped.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (IsBackButtonDoesntRespond) return true;

            // The hook is started without being awaited, so base navigation goes ahead while the
            // hook may still be running.
            OnBackButtonPressedProtected().SafeFireAndForget();
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Subclass cleanup runs first. Then listeners are told to detach, and any handlers still
        /// attached are removed one by one so the event keeps no references.
        /// </summary>
        void IBusObject.UnsubscribeEvents()
        {
            UnsubscribeEventsProtected();
            if (UnSubscribeEvent != null)
            {
                UnSubscribeEvent(this, null);
                // Checked again because handlers raised just above may have removed themselves.
                if (UnSubscribeEvent != null)
                {
                    var invocationList = UnSubscribeEvent.GetInvocationList();

                    for (int i = 0; i < invocationList.Length; i++)
                        UnSubscribeEvent -= invocationList[i] as EventHandler;
                }
            }
        }

        protected virtual Task OnBackButtonPressedProtected()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Uses the same gate as the platform back press, but returns the hook so the caller can
        /// await it, and it never triggers base navigation.
        /// </summary>
        Task IBasePage.OnBackButtonPressed() => this.IsBackButtonDoesntRespond ? Task.CompletedTask : OnBackButtonPressedProtected();

        public bool IsBackButtonDoesntRespond
        {
            get { return (bool)GetValue(IsBackButtonDoesntRespondProperty); }
            set { SetValue(IsBackButtonDoesntRespondProperty, value); }
        }

        /// <summary>
        /// A null view is ignored. A View is added only when Content is a Grid or StackLayout. Any
        /// other case, including another Content type, reaches the ArgumentException.
        /// </summary>
        public void AddView(object view)
        {
            if (view == null)
                return;

            if (view is View viewElement)
            {
                if (this.Content is Grid g)
                {
                    g.Children.Add(viewElement);
                    return;
                }
                if (this.Content is StackLayout s)
                {
                    s.Children.Add(viewElement);
                    return;
                }
            }

            throw new ArgumentException("View should be of type Xamarin.Forms.View");
        }

        /// <summary>
        /// Removing a view that is not a child does nothing. The throw cases are the same as in
        /// AddView.
        /// </summary>
        public void RemoveView(object view)
        {
            if (view == null)
                return;

            if (view is View viewElement)
            {
                if (this.Content is Grid g)
                {
                    if (g.Children.Contains(viewElement))
                        g.Children.Remove(viewElement);
                    return;
                }
                if (this.Content is StackLayout s)
                {
                    if (s.Children.Contains(viewElement))
                        s.Children.Remove(viewElement);
                    return;
                }
            }

            throw new ArgumentException("View should be of type Xamarin.Forms.View");
        }
    }

    /// <summary>
    /// T is the view model type bound to the page. TCustomCommand is the custom command type
    /// carried on the command bus.
    /// </summary>
    [Preserve(AllMembers = true)]
    public abstract class BaseContentPage<T, TCustomCommand> : BaseContentPage, INavigableView
        where T : IBaseViewModel
    {
        public static readonly BindableProperty IsLoadingProperty = BindableProperty.Create(nameof(IsLoading), typeof(bool), typeof(BaseContentPage<T, TCustomCommand>), null, BindingMode.OneWay);
        public static readonly BindableProperty IsNavigateToRootPageDuringLogOutProperty = BindableProperty.Create(nameof(IsNavigateToRootPageDuringLogOut), typeof(bool), typeof(BaseContentPage), null, BindingMode.OneWay);

        public bool IsLoading
        {
            get { return (bool)GetValue(IsLoadingProperty); }
            set { SetValue(IsLoadingProperty, value); }
        }

        public bool IsNavigateToRootPageDuringLogOut
        {
            get { return (bool)GetValue(IsNavigateToRootPageDuringLogOutProperty); }
            set { SetValue(IsNavigateToRootPageDuringLogOutProperty, value); }
        }

        protected virtual void InvokeIsLoadingPropertyChanged(bool newValue) { }

        protected readonly ICommandsBus<TCustomCommand> _commandsBus;
        /// <summary>
        /// True between OnAppearing and OnDisappearing.
        /// </summary>
        protected bool isAppeared;

        /// <summary>
        /// Order matters: T is registered before it is resolved, and BindingContext must be set
        /// before the route registration stores it. The bindings set their Source to this view
        /// model instance, not to a later BindingContext. If any step throws, the remaining steps
        /// are skipped and the exception is only logged.
        /// </summary>
        protected BaseContentPage(bool hasNavigationBar = true, bool useBottomSafeArea = true, bool useTopSafeArea = true, bool isNavigateToRootPageDuringLogout = false, double bottomPadding = double.MinValue) : base(hasNavigationBar, useBottomSafeArea, useTopSafeArea, bottomPadding)
        {
            try
            {
                IsNavigateToRootPageDuringLogOut = isNavigateToRootPageDuringLogout;
                _dependencyService.Register(typeof(T));
                BindingContext = _dependencyService.Get(typeof(T), enDependencyFetchTarget.NewInstance);
                RegisterCurrentViewModelByRoute();
                SetBinding(Xamarin.Forms.Page.IsBusyProperty, new Binding { Source = BindingContext, Path = "IsBusy" });
                SetBinding(TitleProperty, new Binding { Source = BindingContext, Path = "Title" });
                SetBinding(IsLoadingProperty, new Binding { Source = BindingContext, Path = "IsLoading" });
                _commandsBus = _dependencyService.Get<ICommandsBus<TCustomCommand>>();
                _commandsBus.CommandExecuted += CommandsBus_CommandExecuted;
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
            }
        }
        string INavigableView.Route { get; set; }

        /// <summary>
        /// Exceptions are logged here and not rethrown, because the platform back press fires this
        /// task and forgets it.
        /// </summary>
        protected override async Task OnBackButtonPressedProtected()
        {
            try
            {
                LogService.Log("Page : " + this.GetType().FullName, nameof(OnBackButtonPressedProtected));
                await base.OnBackButtonPressedProtected();
                if (BindingContext != null)
                {
                    if (BindingContext is BaseViewModel viewModel)
                    {
                        await viewModel.OnBackButtonPressed();
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
            }
        }
        protected override void OnAppearing()
        {
            try
            {
                LogService.Log("Page : " + this.GetType().FullName, nameof(OnAppearing));
                base.OnAppearing();
                this.isAppeared = true;
                if (BindingContext != null)
                {
                    if (BindingContext is BaseViewModel viewModel)
                    {
                        // Done on every appearance as well as in the constructor.
                        RegisterCurrentViewModelByRoute();
                        viewModel.OnAppearing().SafeFireAndForget();
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
            }
        }
        protected override void OnDisappearing()
        {
            try
            {
                LogService.Log("Page : " + this.GetType().FullName, nameof(OnDisappearing));
                base.OnDisappearing();
                this.isAppeared = false;
                if (BindingContext != null)
                {
                    if (BindingContext is BaseViewModel viewModel)
                    {
                        viewModel.OnDisAppearing().SafeFireAndForget();
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
            }
        }

        /// <summary>
        /// If no route matches, FirstOrDefault yields default and the throw below is caught and
        /// logged in this method. Route then stays unset and nothing is registered.
        /// </summary>
        private void RegisterCurrentViewModelByRoute()
        {
            try
            {
                var routes = _dependencyService.Get<INavigationService>().GetRegisteredRoutes();
                // Routes are matched by the page type, not by T.
                var route = routes.FirstOrDefault(x => x.Page == this.GetType());

                if (route == default)
                    throw new ArgumentException($"Route for page type:{GetType()} is not registered in NavigationService.");

                (this as INavigableView).Route = route.Route;
                // Stores this page's view model under its route string.
                _dependencyService.Register(route.Route, BindingContext);
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
            }
        }

        protected virtual void CommandExecutedProtected(enCommand command, TCustomCommand customCommand, object parameters)
        {
        }

        /// <summary>
        /// The subclass hook sees every command, including LogOut, before the logout handling
        /// below.
        /// </summary>
        void CommandsBus_CommandExecuted(enCommand command, TCustomCommand customCommand, object parameters = null)
        {
            CommandExecutedProtected(command, customCommand, parameters);

            if (command == enCommand.LogOut)
            {
                // This is a virtual call, so it runs the most-derived override, which chains down
                // to the bus detach. After that the page receives no further commands.
                UnsubscribeEventsProtected();
                if (IsNavigateToRootPageDuringLogOut)
                {
                    // Navigation is marshaled to the main thread. The PopToRootAsync task is not
                    // awaited.
                    _essentialsService.ExecuteInMainThread(() => Navigation.PopToRootAsync());
                }
            }
        }

        /// <summary>
        /// Reached both from a LogOut command and from IBusObject.UnsubscribeEvents through virtual
        /// dispatch.
        /// </summary>
        protected override void UnsubscribeEventsProtected()
        {
            base.UnsubscribeEventsProtected();
            _commandsBus.CommandExecuted -= CommandsBus_CommandExecuted;
        }
    }
}
