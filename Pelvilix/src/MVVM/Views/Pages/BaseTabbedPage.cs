/*
 * Base classes for tabbed pages. The plain one applies the iOS safe area and the navigation bar
 * flag, and keeps the dependency service. The generic one registers its view model type, makes the
 * resolved instance its BindingContext and binds IsBusy and Title to it. On each appearance it
 * registers that view model under the page's route and forwards appearing and disappearing to it.
 * Failures in these steps are logged, not thrown.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using DependencyService = Pelvilix.Services.DependencyService;

namespace Pelvilix.MVVM.Views.Pages
{
    /// <summary>
    /// AllMembers keeps every member of the type when the linker trims the app.
    /// </summary>
    [Preserve(AllMembers = true)]
    public abstract class BaseTabbedPage : Xamarin.Forms.TabbedPage
    {
        protected IDependencyService _dependencyService;

        protected BaseTabbedPage() : this(true)
        {
 
        }

        protected BaseTabbedPage(bool hasNavigationBar = true)
        {
            On<iOS>().SetUseSafeArea(true);

            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, hasNavigationBar);

            // Kept in a field so the generic subclass can register and resolve view models through
            // it.
            _dependencyService = DependencyService.Instance;
        }
    }

    [Preserve(AllMembers = true)]
    public abstract class BaseTabbedPage<T> : BaseTabbedPage where T : BaseViewModel, new()
    {
        protected abstract string GetRoute();
        
        protected BaseTabbedPage(bool hasNavigationBar = true) : base(hasNavigationBar)
        {
            try
            {
                _dependencyService.Register<T>();

                BindingContext = _dependencyService.Get<T>();

                // With an explicit Source, these bindings stay on this view model even if
                // BindingContext is later replaced.
                SetBinding(IsBusyProperty, new Binding { Source = BindingContext, Path = nameof(BaseViewModel.IsBusy) });
                SetBinding(TitleProperty, new Binding { Source = BindingContext, Path = nameof(BaseViewModel.Title) });

            }
            catch (Exception ex)
            {
                LogService.Log(ex,"", ".ctor");
            }
        }

        /// <summary>
        /// Each read calls GetRoute again.
        /// </summary>
        public string Route => GetRoute();

        protected override void OnAppearing()
        {
            try
            {
                LogService.Log($"Page : {GetType().FullName}");
                base.OnAppearing();
                // Registering on every appearance keeps the route pointing at the current
                // BindingContext; the shells look view models up by route to set busy state and
                // report pops.
                if (!(BindingContext is null) && BindingContext is BaseViewModel)
                {
                    RegisterCurrentViewModelByRoute();
                    
                    if (BindingContext is BaseViewModel basePage)
                        basePage.OnAppearing().SafeFireAndForget();
                }

            }
            catch (Exception ex)
            {
                LogService.Log(ex,"", "OnAppearing");
            }
        }

        protected override void OnDisappearing()
        {
            try
            {
                LogService.Log($"Page : {GetType().FullName}");
                base.OnDisappearing();
                if (!(BindingContext is null) && BindingContext is BaseViewModel)
                {
                    // The disappearing call is not awaited, so the page does not wait for the view
                    // model.
                    if (BindingContext is BaseViewModel basePage)
                        basePage.OnDisAppearing().SafeFireAndForget();
                }

            }
            catch (Exception ex)
            {
                LogService.Log(ex,"", "OnDisappearing");
            }
        }

        private void BasePage_BindingContextChanged(object sender, EventArgs e)
        {
            try
            {


                if (BindingContext is null)
                    return;

                RegisterCurrentViewModelByRoute();

                BindingContextChanged -= BasePage_BindingContextChanged;

            }
            catch (Exception ex)
            {
                LogService.Log(ex,"", "BasePage_BindingContextChanged");
            }
        }

        private void RegisterCurrentViewModelByRoute()
        {
            try
            {
                // An exception here is logged and does not stop OnAppearing from calling the view
                // model.
                _dependencyService.Register(GetRoute(), BindingContext);
            }
            catch (Exception ex)
            {
                LogService.Log(ex,"", "RegisterCurrentViewModelByRoute");
            }
        }
    }
}
