/*
 * Moves between pages through the shell's navigation when BaseShell.Current is set, and through
 * Application.Current.MainPage's navigation otherwise. Route strings are resolved against a list
 * filled by RegisterRoute for modal pushes and for shell-less navigation. With a shell, Navigate
 * first tries to select a matching tab, then falls back to GoToAsync followed by PostNavigation,
 * which hands the parameter to an OnNavigatedTo handler. The pop methods call UnsubscribeEvents on
 * outgoing IBusObject pages and their binding contexts before removing them. Each Navigate and Pop
 * method catches and logs its own exceptions instead of passing them to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Pelvilix.Models.Contracts;
using Pelvilix.MVVM.Views.Pages;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// Keeps every member of the class through linking.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class NavigationService : INavigationService
    {
        private readonly ICommandsBus _commandsBus;
        /// <summary>
        /// Lookups take the first entry whose route matches, so a later duplicate registration is
        /// never used; IsModal plays no part in choosing how a page is shown.
        /// </summary>
        private readonly IList<(string Route, Type Page, bool IsModal)> _registeredRoutes;

        /// <summary>
        /// The commands bus is used here only to add its service information to log lines.
        /// </summary>
        public NavigationService(ICommandsBus commandsBus)
        {
            _commandsBus = commandsBus;
            _registeredRoutes = new List<(string, Type, bool)>();
        }

        /// <summary>
        /// Synchronous failures, including a T that is not a Page, are logged and turned into a
        /// completed task; faults inside the returned push task reach the caller, because that task
        /// is returned rather than awaited.
        /// </summary>
        public Task Navigate<T>() where T : class, new()
        {
            try
            {
                LogService.Log(_commandsBus.GetServiceInformation() ?? "", string.Empty);

                INavigation navigation;
                if (BaseShell.Current == null)
                {
                    navigation = Application.Current.MainPage.Navigation;
                }
                else
                {
                    navigation = BaseShell.Current.Navigation;
                }

                // A non-Page T makes the cast yield null, which fails the non-null pattern and
                // reaches the throw arm.
                return (new T() as Page) switch
                {
                    { } v => navigation.PushAsync(v),
                    _ => throw new ArgumentException($"Type: {typeof(T)} should be inherited from {nameof(Page)}"),
                };
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }

            return Task.CompletedTask;
        }

        public async Task Navigate(string route, object parameter = null, bool animated = true)
        {
            try
            {
                LogService.Log($"Route:{route}, {_commandsBus.GetServiceInformation()}, parameter:{parameter}", string.Empty);

                // Without a shell, the route must be in the registered list, because no shell
                // routing exists to resolve it.
                if (BaseShell.Current == null)
                {
                    await NavigateViaNavigationPage(route, parameter);
                    return;
                }

                // A route matching an existing tab selects that tab instead of pushing a page;
                // only unmatched routes reach GoToAsync.
                var hasNavigatedToTab = await TryNavigateToTab(route, parameter);
                if (!hasNavigatedToTab)
                {
                    await BaseShell.Current.GoToAsync(route, animated);
                    // After GoToAsync the parameter still has to be delivered, which
                    // PostNavigation does by finding the page or view model for the new location.
                    await PostNavigation(parameter);
                }
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }
        }

        //It always creates new instance for user manually choosen modal
        public async Task NavigateModal(string route, object parameter = null)
        {
            try
            {
                LogService.Log($"Route:{route}, {_commandsBus.GetServiceInformation()}, parameter:{parameter}", string.Empty);

                var navigation = BaseShell.Current == null ? Application.Current.MainPage.Navigation : BaseShell.Current.Navigation;

                var originalRoute = route;

                // FirstOrDefault on a value tuple returns (null, null, false) when nothing
                // matches, so a missing route yields that default instead of null.
                var registeredPage = _registeredRoutes.FirstOrDefault(x => x.Route == route);

                // This is the test for the default tuple; for example, an unregistered "settings"
                // route ends up here, and its KeyNotFoundException is caught and logged below.
                if (registeredPage.Route == null && registeredPage.Page == null && registeredPage.IsModal == false)
                {
                    throw new KeyNotFoundException($"Route:{originalRoute} is not found. It should be registered before.");
                }

                // The registered type needs a parameterless constructor; a registration with a
                // null Page makes this call throw, and the exception is logged.
                var modal = Activator.CreateInstance(registeredPage.Page);
                
                if (modal is BaseContentPage contentPage)
                {
                    await navigation.PushModalAsync(contentPage);
                }
                else
                {
                    throw new ArgumentException($"Type: {registeredPage.Page} should be inherited from {nameof(BaseContentPage)}");
                }

                if (navigation.ModalStack.LastOrDefault() == null)
                {
                    //Seems to be need, if this will run in another thread.
                    await Task.Delay(TimeSpan.FromSeconds(1));
                }

                // The parameter goes to the view model of the top modal; if that page is not an
                // IView, null is passed as the view.
                var navigable = navigation.ModalStack.LastOrDefault()?.BindingContext as INavigable;
                if (navigable != null)
                {
                    await navigable.OnNavigatedTo(parameter, navigation.ModalStack.Last() as IView);
                }

            }
            catch (Exception e)
            {
                LogService.Log(e);
            }

            return;
        }

        public async Task PopAsync(int countOfPages = 1, bool animated = true)
        {
            try
            {
                LogService.Log("", "PopAsync");

                // A multi-page pop unsubscribes each page before popping it; with a count of zero
                // or less, one page is popped.
                if (countOfPages > 1)
                {
                    var navigation = BaseShell.Current == null ? Application.Current.MainPage.Navigation : BaseShell.Current.Navigation;
                    // The stack-depth check only governs unsubscribing; a pop is issued on every
                    // iteration. For example, a count of 3 on a four-page stack unsubscribes and
                    // pops the top three pages.
                    for (int i = 0; i < countOfPages; i++)
                    {
                        var lastPage = navigation.NavigationStack.LastOrDefault();
                        if (navigation.NavigationStack.Count > 1 && lastPage is IBusObject pageObject)
                        {
                            pageObject.UnsubscribeEvents();

                            // The binding context is unsubscribed only when the page itself is an
                            // IBusObject.
                            if (lastPage.BindingContext is IBusObject pageContextObject)
                            {
                                pageContextObject.UnsubscribeEvents();
                            }
                        }

                        await navigation.PopAsync(animated);
                        if (animated)
                        {
                            // Animated pops are spaced by 50 ms so each animation can start before
                            // the next pop.
                            await Task.Delay(TimeSpan.FromSeconds(0.05));
                        }
                    }
                }
                else
                {
                    var navigation = BaseShell.Current == null ? Application.Current.MainPage.Navigation : BaseShell.Current.Navigation;

                    //that case should not happen
                    if (navigation.NavigationStack == null || navigation.NavigationStack.Count <= 1)
                    {
                        // A stack holding only the root page is left untouched.
                        return;
                    }

                    var lastPage = navigation.NavigationStack.LastOrDefault();

                    if (lastPage != null)
                    {
                        // As in the loop above, the view model is unsubscribed only when its page
                        // is also an IBusObject.
                        if (lastPage is IBusObject nextPageObject)
                        {
                            nextPageObject.UnsubscribeEvents();

                            if (lastPage.BindingContext is IBusObject nextPageContextObject)
                            {
                                nextPageContextObject.UnsubscribeEvents();
                            }
                        }
                    }

                    if (navigation.NavigationStack.Count() > 1)
                    {
                        await navigation.PopAsync();
                    }
                }
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }
        }

        /// <summary>
        /// Only acts when a shell is present; without one the call just logs and returns.
        /// </summary>
        public async Task PopToRootAsync()
        {
            try
            {
                LogService.Log("", "PopToRootAsync");

                if (BaseShell.Current != null)
                {
                    // Every page on the stack except the root, which stays shown, is unsubscribed
                    // before the pop.
                    foreach (var lastPage in BaseShell.Current.Navigation.NavigationStack.Skip(1))
                    {
                        if (lastPage != null)
                        {
                            if (lastPage is IBusObject nextPageObject)
                            {
                                nextPageObject.UnsubscribeEvents();
                            }

                            if (lastPage.BindingContext is IBusObject nextPageContextObject)
                            {
                                nextPageContextObject.UnsubscribeEvents();
                            }
                        }
                    }

                    await BaseShell.Current.Navigation.PopToRootAsync();
                }
                
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }
        }

        public async Task PopModalAsync()
        {
            try
            {
                LogService.Log("", "PopModalAsync");

                var navigation = BaseShell.Current == null ? Application.Current.MainPage.Navigation : BaseShell.Current.Navigation;

                // A null modal stack means there is nothing to pop.
                if (navigation.ModalStack == null)
                {
                    return;
                }

                var lastPage = navigation.ModalStack.LastOrDefault();

                if (lastPage != null)
                {
                    if (lastPage is IBusObject nextPageObject)
                    {
                        nextPageObject.UnsubscribeEvents();

                        if (lastPage.BindingContext is IBusObject nextPageContextObject)
                        {
                            nextPageContextObject.UnsubscribeEvents();
                        }
                    }
                }

                // Calling PopModalAsync on an empty modal stack is avoided, but the pause below
                // still runs.
                if (navigation.ModalStack.Any())
                {
                    await navigation.PopModalAsync();
                }

                // Each call waits 200 ms after the pop, whether or not a page was removed.
                await Task.Delay(TimeSpan.FromSeconds(0.2));
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }
        }


        /// <summary>
        /// Returns the service so registrations can be chained. Duplicates are not checked, so only
        /// the first entry for a route is ever found.
        /// </summary>
        public INavigationService RegisterRoute((string Route, Type Page, bool IsModal) route)
        {
            _registeredRoutes.Add(route);

            return this;
        }

        /// <summary>
        /// The live list is returned, so entries a caller adds or removes change later lookups.
        /// </summary>
        public IList<(string Route, Type Page, bool IsModal)> GetRegisteredRoutes()
        {
            return _registeredRoutes;
        }

        /// <summary>
        /// Checks DependencyService.Instance rather than _registeredRoutes, so a route added only
        /// through RegisterRoute counts as registered only if that lookup also finds it; a null
        /// result means unregistered.
        /// </summary>
        public bool IsRouteRegistered(string route)
        {
            var routePage = DependencyService.Instance.Get(route);

            return routePage != null;
        }

        /// <summary>
        /// Checked in order: the shell's current page, MainPage itself, then for a NavigationPage
        /// the top non-null modal and then the top non-null stack page; the first one that is an
        /// IBasePage wins, otherwise null.
        /// </summary>
        public IBasePage GetCurrentVisiblePage()
        {
            if (BaseShell.Current != null)
            {
                if (BaseShell.Current.CurrentPage as IBasePage is {} v)
                {
                    return v;
                }
            }

            if (Application.Current.MainPage as IBasePage is { } basePage)
            {
                return basePage;
            }
            else if (Application.Current.MainPage is NavigationPage { } navPage)
            {
                var modals = navPage.Navigation.ModalStack.Where(x => x != null);
                if (modals.Any())
                {
                    // A top modal that is not an IBasePage falls through to the navigation stack
                    // instead of returning null.
                    if (modals.Last() is IBasePage modalPage)
                    {
                        return modalPage;
                    }
                }

                var pages = navPage.Navigation.NavigationStack.Where(x => x != null);
                if (pages.Any())
                {
                    if (pages.Last() is IBasePage page)
                    {
                        return page;
                    }
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Uses the same registered-route lookup as NavigateModal, but pushes onto the stack and
        /// notifies the new page's view model directly after the push; its own catch means Navigate
        /// never sees these failures.
        /// </summary>
        private async Task NavigateViaNavigationPage(string route, object parameter)
        {
            try
            {
                var navigation = Application.Current.MainPage.Navigation;

                var originalRoute = route;

                var registeredPage = _registeredRoutes.FirstOrDefault(x => x.Route == route);

                if (registeredPage.Route == null && registeredPage.Page == null && registeredPage.IsModal == false)
                {
                    throw new KeyNotFoundException($"Route:{originalRoute} is not found. It should be registered before.");
                }

                var modal = Activator.CreateInstance(registeredPage.Page);

                if (modal is BaseContentPage contentPage)
                {
                    await navigation.PushAsync(contentPage);

                    if (contentPage.BindingContext is INavigable navigable)
                    {
                        await navigable.OnNavigatedTo(parameter, contentPage as IView);
                    }
                }
                else
                {
                    throw new ArgumentException($"Type: {registeredPage.Page} should be inherited from {nameof(BaseContentPage)}");
                }
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }
        }

        /// <summary>
        /// Looks for a section of the current shell item whose shown content has this route. It
        /// returns true when a tab was matched, whether it was already selected or just switched
        /// to, and false when none match or any step throws, for example a section with no current
        /// content. False sends the caller on to GoToAsync.
        /// </summary>
        private async Task<bool> TryNavigateToTab(string route, object parameter)
        {
            try
            {
                var currentTab = BaseShell.Current.CurrentItem.Items.FirstOrDefault(x => x.CurrentItem.Route == route);

                if (currentTab == null)
                {
                    return false;
                }

                if (currentTab == BaseShell.Current.CurrentItem.CurrentItem)
                {
                    // Re-selecting the shown tab changes nothing on screen, so only the handler
                    // found by route is notified again.
                    if (!string.IsNullOrEmpty(route))
                    {
                        if (DependencyService.Instance.Get(route) as INavigable is { } v)
                        {
                            await v.OnNavigatedTo(parameter);
                        }
                    }

                    return true;
                }

                BaseShell.Current.CurrentItem.CurrentItem = currentTab;

                // After switching tabs, the handler is found by route name in
                // DependencyService.Instance, not through the page's binding context.
                var navigable = DependencyService.Instance.Get(route) as INavigable;
                if (navigable != null)
                {
                    await navigable.OnNavigatedTo(parameter);
                }

                return true;
            }
            catch (Exception e)
            {
                LogService.Log(e);
                return false;
            }
        }

        private Task PostNavigation(object parameter)
        {
            try
            {
                // Takes the last path segment of the shell location; for example,
                // "//home/orders/details" splits into "", "", "home", "orders", "details" and
                // yields "details".
                var route = BaseShell.Current.CurrentState.Location.OriginalString.Split('/').LastOrDefault();
                var currentPage = BaseShell.Current.Navigation.NavigationStack.Last();

                // When the top entry is null, or is a view whose Route differs from the current
                // location, the handler is found by route name instead of through the page's
                // binding context.
                if (currentPage == null || currentPage as INavigableView is { } v && v.Route != route)
                {
                    if (!string.IsNullOrEmpty(route))
                    {
                        if (DependencyService.Instance.Get(route) is INavigable navigable)
                        {
                            return navigable.OnNavigatedTo(parameter, currentPage);
                        }
                        else
                        {
                            LogService.Log("Can not invoke OnNavigatedTo Method. Last page from BaseShell.Current.Navigation.NavigationStack is not found", "PostNavigation");
                            return Task.CompletedTask;
                        }
                    }
                }

                if (currentPage.BindingContext is INavigable pageContext)
                {
                    // The returned task is not awaited, so this method completes without waiting
                    // for the handler, and faults inside it are not logged here.
                    pageContext.OnNavigatedTo(parameter, currentPage);
                }
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }

            return Task.CompletedTask;
        }
    }
}
