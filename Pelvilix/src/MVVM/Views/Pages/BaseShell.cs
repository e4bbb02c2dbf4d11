/*
 * Base for the app shell. Construction retires the previously held shell, hooks navigation,
 * registers the modal routes and registers the new shell as IShellService. The Navigating handler
 * tells view models when their page is popped. On reselecting the current tab it returns to that
 * tab's root, then to the first hot-reload route if there is one. Back at a root location is
 * intercepted once: the first press runs a hook and is consumed, and the next one goes through.
 */
using Xamarin.Forms;
using Pelvilix.Enums;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using System.Linq;
using System.Threading.Tasks;
using Pelvilix.MVVM.AttachedProperties;
using Pelvilix.Models.Contracts;
using System;
using Pelvilix.Data.Extensions;
using System.Collections.Generic;
using DependencyService = Pelvilix.Services.DependencyService;

namespace Pelvilix.MVVM.Views.Pages
{
    /// <summary>
    /// Only the most recently constructed shell is held, and Current is that shell while it is the
    /// app's main page (once the app shows another page, navigation goes through that page);
    /// constructing another one unsubscribes the previous shell's events and replaces it.
    /// </summary>
    public abstract class BaseShell : Shell, IShellService
    {
        private static BaseShell _current;
        public static BaseShell Current => Application.Current?.MainPage == _current ? _current : null;

        private readonly IList<string> _registeredTypesForHotReload = new List<string>();

        /// <summary>
        /// Works on the shell in Current rather than this instance, and does nothing when there is
        /// none or it has no current item or sections; otherwise the current ShellItem's first
        /// section becomes selected.
        /// </summary>
        public void SetInitialVisualComponent()
        {
            if (Current is null || Current.CurrentItem is null) return;

            if (Current.CurrentItem.Items is null) return;

            var firstShellSection = Current.CurrentItem.Items.FirstOrDefault();

            Current.CurrentItem.CurrentItem = firstShellSection;
        }

        /// <summary>
        /// Set by the first back press at a root location and cleared by the next, so back presses
        /// there alternate between consumed and passed on.
        /// </summary>
        private protected bool _isBackButtonWasTapped;

        protected BaseShell()
        {
            try
            {
                // UnsubscribeFromEvents is virtual, so the previous shell's subclass handlers are
                // removed as well.
                if (!(_current is null))
                    _current.UnsubscribeFromEvents();

                _current = this;

                this.Navigating += AppShell_Navigating;

                // Only routes whose third item is set are registered here (the App sets it as
                // hideNavigationBar, and leaves it off for a tab that the shell's own items
                // route). Any exception is logged and swallowed, and the steps after the failing
                // one are skipped.
                var routes = DependencyService.Instance.Get<INavigationService>().GetRegisteredRoutes()
                                              .Where(x => x.IsModal == true);


                foreach (var navigationTableRecord in routes)
                    Routing.RegisterRoute(navigationTableRecord.Route, navigationTableRecord.Page);


                DependencyService.Instance.Register<IShellService>(this);
            }
            catch (Exception ex)
            {
                LogService.Log(ex,"", ".ctor");
            }
        }


        /// <summary>
        /// this() runs first, so the navigation bar setting is applied after the routes and the
        /// service registration.
        /// </summary>
        protected BaseShell(bool hasNavigationBar = true) : this() => NavigationPage.SetHasNavigationBar(this, hasNavigationBar);


        private async void AppShell_Navigating(object sender, ShellNavigatingEventArgs e)
        {
            try
            {

                // Everything after the yield runs once Navigating has returned.
                await Task.Yield();


                if (e.Source == ShellNavigationSource.Pop || e.Source == ShellNavigationSource.PopToRoot)
                {
                    // The last path segment is used as the route key for the view model lookup;
                    // for a location such as //home/details it is details.
                    var strBook = e.Current.Location.OriginalString.Split('/').LastOrDefault();

                    if (!string.IsNullOrEmpty(strBook))
                    {
                        var currentPage = DependencyService.Instance.Get(strBook) as BaseViewModel;

                        if (!(currentPage is null))
                        {
                            // A view model that has already disappeared gets its disappearing work
                            // run now; otherwise it is only flagged as popped.
                            if (currentPage.IsDisAppeared)
                                await currentPage.OnViewDisAppearing();

                            else
                                currentPage.IsPopped = true;
                        }
                    }
                }
                else if (e.Source == ShellNavigationSource.ShellSectionChanged && e.Target.Location == e.Current.Location)
                {

                    await Current.Navigation.PopToRootAsync();

                    // Only the first registered route is used, and it is opened animated.
                    if (_registeredTypesForHotReload.Any())
                        await Current.GoToAsync(_registeredTypesForHotReload.First(), true);
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex,"", "AppShell_Navigating");
            }

        }

        protected void RegisterPageForHotReload(string route) => _registeredTypesForHotReload.Add(route);

        /// <summary>
        /// Called on the previous shell by the next shell's constructor; subclasses remove their
        /// own subscriptions here.
        /// </summary>
        protected virtual void UnsubscribeFromEvents()
        {

        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                // Counts non-empty path segments: //home gives one, so it is a root location,
                // while //home/details gives two.
                if (CurrentState.Location.OriginalString.Split('/').Where(x => !string.IsNullOrEmpty(x)).Count() <= 1)
                {
                    if (!_isBackButtonWasTapped)
                    {
                        OnBackButtonPressedProtected();
                        _isBackButtonWasTapped = true;
                        return true;
                    }
                    else
                    {
                        _isBackButtonWasTapped = false;
                    }
                }

                // The page shown in the current section also gets its own back handling, which is
                // not awaited, and the base result is still returned below.
                if ((CurrentItem?.CurrentItem as IShellSectionController)?.PresentedPage is IBasePage basePage)
                    basePage.OnBackButtonPressed().SafeFireAndForget();
             }
            catch (Exception ex)
            {
                LogService.Log(ex,null, "OnBackButtonPressed");
            }
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Runs on the first back press at a root location, before that press is consumed.
        /// </summary>
        protected virtual void OnBackButtonPressedProtected()
        {

        }

        
    }
}
