/*
 * Adds a typed command bus to the shell base, and the constructor subscribes to it. Each executed
 * command is first handed to the subclass hook. It is then mapped from its alias names onto the
 * busy-screen pair and acted on: busy state on the foremost view model, tab bar visibility,
 * pop-to-root on tab reselect, or going home. The subscription is removed in
 * UnsubscribeFromEvents, which the base class calls on the previous shell when a new one is
 * constructed.
 */
using System.Linq;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.MVVM.AttachedProperties;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using DependencyService = Pelvilix.Services.DependencyService;

namespace Pelvilix.MVVM.Views.Pages
{
    public abstract class BaseShell<TCustomCommand> : BaseShell
    {
        private readonly ICommandsBus<TCustomCommand> _commandsBus;

        protected BaseShell(bool hasNavigationBar = true) : base(hasNavigationBar)
        {
            // The base constructor runs first, so any earlier shell has already dropped its own
            // subscription before this one subscribes.
            _commandsBus = DependencyService.Instance.Get<ICommandsBus<TCustomCommand>>();
            _commandsBus.CommandExecuted += _commandsBus_CommandExecuted;
        }

        private void _commandsBus_CommandExecuted(enCommand command, TCustomCommand customCommand, object param = null)
        {
            // The hook sees the command before the alias mapping below, so it gets the caller's
            // original name.
            CommandsBusCommandExecutedProtected(command, customCommand, param);
            // The callers' other words for the busy screen come to the same two.
            command = command switch
            {
                enCommand.ShowWaitingDialog or enCommand.ShowSpinnerView or enCommand.ShowCustomLoader => enCommand.ShowBusyScreen,
                enCommand.HideWaitingDialog or enCommand.HideSpinnerView or enCommand.HideCustomLoader or enCommand.HideLoadingIndicator => enCommand.HideBusyScreen,
                _ => command
            };
            switch (command)
            {
                // The busy flag goes to the first view model found, in this order: the top modal
                // page, the top page of the navigation stack, CurrentPage, then the view model
                // registered under the current ShellContent's route. Each break ends the search,
                // and if none is a BaseViewModel nothing changes.
                case enCommand.ShowBusyScreen:
                case enCommand.HideBusyScreen:
                    if (Navigation.ModalStack.Where(x => !(x is null)).Any())
                    {
                        var viewModel = Navigation.ModalStack.Last().BindingContext as BaseViewModel;
                        if (!(viewModel is null))
                        {
                            viewModel.IsBusy = command == enCommand.ShowBusyScreen;
                            break;
                        }
                    }

                    if (Navigation.NavigationStack.Where(x => !(x is null)).Any())
                    {
                        var viewModel = Navigation.NavigationStack.Last().BindingContext as BaseViewModel;
                        if (!(viewModel is null))
                        {
                            viewModel.IsBusy = command == enCommand.ShowBusyScreen;
                            break;
                        }
                    }

                    if (!(CurrentPage is null))
                    {
                        var viewModel = CurrentPage.BindingContext as BaseViewModel;
                        if (!(viewModel is null))
                        {
                            viewModel.IsBusy = command == enCommand.ShowBusyScreen;
                            break;
                        }
                    }


                    // CurrentItem is the ShellItem, its CurrentItem is the ShellSection, and that
                    // one's CurrentItem is the ShellContent whose Route is the lookup key.
                    if (!(CurrentItem.CurrentItem is null) && !(CurrentItem.CurrentItem.CurrentItem is null))
                    {
                        var strRoute = CurrentItem.CurrentItem.CurrentItem.Route;

                        // View models registered by route, as BaseTabbedPage does, are found here.
                        var viewModel = DependencyService.Instance.Get(strRoute) as BaseViewModel;

                        if (!(viewModel is null))
                        {
                            viewModel.IsBusy = command == enCommand.ShowBusyScreen;
                            break;
                        }
                    }


                    break;
                case enCommand.ShowTabBar:
                    Shell.SetTabBarIsVisible(CurrentPage, true);
                    break;
                case enCommand.HideTabBar:
                    Shell.SetTabBarIsVisible(CurrentPage, false);
                    break;
                case enCommand.PopToRootWhenTabItemIsReselectedOn:
                case enCommand.PopToRootWhenTabItemIsReselectedOff:
                    // The flag is set on the shell held in Current: true for the On command and
                    // false for Off.
                    ShellAttachedProperty.SetIsPopToRootWhenReselectedBottomTabItem(Current, command == enCommand.PopToRootWhenTabItemIsReselectedOn);
                    break;
                // The pages opened in the tab close and the first tab (the home dashboard) shows.
                case enCommand.GoToHome:
                    // The pop is not awaited, so the first section is selected while pages may
                    // still be popping.
                    Navigation.PopToRootAsync().SafeFireAndForget();
                    SetInitialVisualComponent();
                    break;
            }
            
        }

        /// <summary>
        /// Called for every command, including ones this class also handles and custom ones it
        /// ignores.
        /// </summary>
        protected virtual void CommandsBusCommandExecutedProtected(enCommand command, TCustomCommand customCommand, object param)
        {
        }


        protected override void UnsubscribeFromEvents()
        {
            base.UnsubscribeFromEvents();
            if (!(_commandsBus is null))
                _commandsBus.CommandExecuted -= _commandsBus_CommandExecuted;
        }
    }
}
