/*
 * Drives a web-view login: it points the view at a logout or silent-login URL, then classifies
 * each navigation the view reports through the command bus, catching the authorization-code
 * redirect, error redirects and logouts. A completed redirect goes to the user service to refresh
 * the token or finish authorization, after which the modal closes and the user moves on to region
 * selection, the tutorial or settings. Two one-slot semaphores coordinate this: one gates redirect
 * handling, and the other is taken by each Init and released when a page loads or a login
 * restarts.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Core;
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Core.Settings;
using VelvaVan.Standard.Models.App.Arguments;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.ViewModels.Base;
using VelvaVan.UI.Views;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.Models;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.ViewModels
{
    public class UsersLoginViewModel : BaseApplicationViewModel<UsersLoginViewModelArgs>
    {
        /// <summary>
        /// Redirect handling and the no-internet check run through this single slot.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlimOnNavigatingOperation = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Every Init waits on this semaphore, so a later Init waits until a successful load, a
        /// Reset or a logout or error redirect releases it.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlimOnWebsourceSetUpOperation = new SemaphoreSlim(1, 1);
        private readonly ICookieService _cookieService;

        private string _WebSource;

        public string WebSource
        {
            get { return _WebSource; }
            set { SetProperty(ref _WebSource, value); }
        }

        private bool _IsWebViewVisible = true;

        public bool IsWebViewVisible
        {
            get { return _IsWebViewVisible; }
            set { SetProperty(ref _IsWebViewVisible, value); }
        }

        public UsersLoginViewModel(ICookieService cookieService)
        {
            RetryCommand = new DelegateCommand(nameof(RetryCommand), OnRetryCommand);

            _cookieService = cookieService;
        }

        public ICommand RetryCommand { get; private set; }

        /// <summary>
        /// Hides the web view and reloads the login page without logging out, or sets the
        /// no-internet state if the device is still offline.
        /// </summary>
        private void OnRetryCommand()
        {
            NoInternet = false;
            IsWebViewVisible = false;

            if (_connectivityService.IsConnected)
            {
                // Clearing the source first means the URL Init assigns is a change from null, even
                // when it is the same address.
                WebSource = null;
                Init(new UsersLoginViewModelArgs()
                {
                    IsShouldLogOut = false
                })
                    .SafeFireAndForget();
            }
            else
            {
                NoInternet = true;
            }
        }

        /// <summary>
        /// Sets the web source when online. The returned task completes once the web-source
        /// semaphore is acquired, so a caller awaiting Init waits while an earlier load still holds
        /// it.
        /// </summary>
        private Task Init(UsersLoginViewModelArgs args)
        {
            IsBusy = true;

            if (_connectivityService.IsConnected)
            {
                _cookieService.DumpAllCookiesToLog();

                // Uses the logout URL when IsShouldLogOut is set; otherwise, whether or not
                // IsRefreshToken is set, it uses the silent-login URL.
                Uri fullUrl = args.IsShouldLogOut ? new Uri(_userService.GetLogOutURL()) : args.IsRefreshToken ? new Uri(_userService.GetSilentLoginURL()) : new Uri(_userService.GetSilentLoginURL());
                WebSource = fullUrl.AbsoluteUri;
            }
            else
            {
                IsWebViewVisible = true;
                NoInternet = true;
                IsBusy = false;
            }

            return _semaphoreSlimOnWebsourceSetUpOperation.WaitAsync();
        }

        /// <summary>
        /// Classifies each URL the web view is about to load; setting Cancel stops the view from
        /// loading it. Errors are logged and shown through the command bus, not rethrown.
        /// </summary>
        private async Task OnWebViewNavigating(WebNavigatingEventArgs e)
        {
            IsBusy = true;
            try
            {
                LogService.Log(e.Url, nameof(OnWebViewNavigating));

                if (_connectivityService.IsConnected)
                {
                    // The gateway URL is cancelled and login restarts; the checks below still run,
                    // because this test is not part of the else chain.
                    if (e.Url == GlobalSettings.GlobalITAuthGateWay)
                    {
                        e.Cancel = true;
                        await Reset();
                    }

                    // A URL that contains every authorization-code redirect parameter counts as
                    // the callback.
                    if (CommonConstants.API.csAuthorizationCodeRedirectParameters.All(x => e.Url.Contains(x)))
                    {
                        await _semaphoreSlimOnNavigatingOperation.ExecuteOperationWithSemaphoreAndIgnoreOthers(() => HandleRedirectCallbackWithCode(e));
                    }
                    else if (e.Url.Contains("localhost/logout") || e.Url.Contains("error=login_required") || e.Url.Contains("error=access_denied"))
                    {
                        // On a logout or a login or access error, free the web-source slot and
                        // load a fresh authorization page.
                        e.Cancel = true;
                        _semaphoreSlimOnWebsourceSetUpOperation.ReleaseSemaphore();
                        WebSource = _userService.GetAuthorizationURL();
                    }
                    else if (e.Url.Contains("invalidate & client_id"))
                    {
                        e.Cancel = true;
                    }
                    else if (e.Url.Contains("blank"))
                    {
                        e.Cancel = true;
                        IsBusy = false;
                    }
                    else if (e.Url == GlobalSettings.LogoutRedirectURI)
                    {
                        // Revokes the token before the slot is freed and the authorization page is
                        // loaded.
                        e.Cancel = true;

                        await _userService.RevokeToken();

                        _semaphoreSlimOnWebsourceSetUpOperation.ReleaseSemaphore();

                        WebSource = _userService.GetAuthorizationURL();
                    }
                }
                else
                {
                    NoInternet = true;
                }
            }
            catch (Exception exc)
            {
                LogService.Log(exc);
                _commandsBus.RaiseCommand(enCommand.ShowErrorMessage, exc.Message);
            }
        }

        /// <summary>
        /// Failures that look like lost connectivity hide the web view. A success shows the view,
        /// frees the web-source slot and completes any pending refresh-token wait. Busy is cleared
        /// in every case.
        /// </summary>
        private async Task OnWebViewNavigated(WebNavigatedEventArgs e)
        {
            // A failure with no URL is taken as no internet.
            if (e.Result == WebNavigationResult.Failure && e.Url == null)
            {
                await _semaphoreSlimOnNavigatingOperation.ExecuteOperationWithSemaphoreAndIgnoreOthers(() => HideWebViewWhenNoInternetAsync(), false);
            }

            if (e.Result == WebNavigationResult.Failure ||
                e.Result == WebNavigationResult.Timeout)
            {
                if (e.Url != null)
                {
                    // Failures on login, identity-provider or local redirect URLs are not treated
                    // as lost connectivity.
                    if (!e.Url.Contains("login/submit") &&
                        !e.Url.Contains("authRequestId") &&
                        !e.Url.Contains("microsoftonline") &&
                        !e.Url.Contains("elteza.local") &&
                        !e.Url.Contains("localhost"))
                    {
                        await HideWebViewWhenNoInternetAsync();
                    }
                }
            }

            if (e.Result == WebNavigationResult.Success)
            {
                NoInternet = false;
                IsWebViewVisible = true;

                _semaphoreSlimOnWebsourceSetUpOperation.ReleaseSemaphore();
                Model.RefreshTokenTaskCompletionSource?.TrySetResult(true);
            }

            IsBusy = false;
        }

        /// <summary>
        /// Restarts login: it frees the web-source slot, completes any pending refresh wait, loads
        /// the logout page and, one second later, the silent-login page.
        /// </summary>
        private async Task Reset()
        {
            try
            {
                _semaphoreSlimOnWebsourceSetUpOperation.ReleaseSemaphore();
                Model.RefreshTokenTaskCompletionSource?.TrySetResult(true);

                await Init(new UsersLoginViewModelArgs()
                {
                    IsShouldLogOut = true
                });
                // The second Init then waits on the semaphore the first Init took, until a
                // navigation releases it.
                await Task.Delay(TimeSpan.FromSeconds(1));

                await Init(new UsersLoginViewModelArgs()
                {
                    IsShouldLogOut = false
                });
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// In refresh mode, a valid refreshed token closes the modal and returns here. Otherwise,
        /// or if the refresh fails, full authorization decides the next screen.
        /// </summary>
        private async Task HandleRedirectCallbackWithCode(WebNavigatingEventArgs e)
        {
            e.Cancel = true;

            if (Model.IsRefreshToken)
            {
                var refreshTokenCode = await _userService.RefreshTokenAndUpdateInSettings(e.Url);

                if (refreshTokenCode.IsValid())
                {
                    await _navigationService.PopModalAsync();
                    Model.RefreshTokenTaskCompletionSource?.TrySetResult(true);

                    return;
                }
            }

            (bool success, bool isRestricted) finishAuthorizationInfo = await _userService.FinishAuthorization(e.Url);
            // Pending refresh waiters are released whatever authorization returns.
            Model.RefreshTokenTaskCompletionSource?.TrySetResult(true);

            // Restricted users get a popup whose OK action restarts login through Reset.
            if (finishAuthorizationInfo.isRestricted)
            {
                _commandsBus.RaiseCommand(enCommand.ShowPopupCommand,
                                          Pelvilix.Services.DependencyService.Instance.Get<IRestrictedUserPopupView>(
                                              enDependencyFetchTarget.NewInstance,
                                              new RestrictedPopupInfo()
                                              {
                                                  OkText = _translateExtensionService.Translate("csRestrictAccessModalLogout"),
                                                  OkAction = x => Reset()
                                              }));
            }
            else if (finishAuthorizationInfo.success)
            {
                // After the modal closes, a user whose subscription has no workflow region goes to
                // region selection. Everyone else goes to the tutorial if it has not been shown
                // yet, or to the login-data step if it has.
                await _navigationService.PopModalAsync();

                if (_userService.CurrentUser is not null &&
                    _userService.CurrentUser.UserSubscribtionInstance is not null &&
                    !_userService.CurrentUser.UserSubscribtionInstance.IsWorkflowRegionSelected)
                {
                    await _navigationService.NavigateModal("csSelectWorkflowRegionPage");
                }
                else
                {
                    if (!_settingsService.IsTutorialScreenShown)
                    {
                        _commandsBus.RaiseCommand(enCustomCommand.TutorialEndedCommand, null);
                        await _navigationService.NavigateModal("csLoginCarouselView");
                    }
                    else
                    {
                        _commandsBus.RaiseCommand(enCommand.BlockAndShowLoginData);
                    }
                }
            }
            else
            {
                // A known user with no settings goes to the settings page; any other failure
                // restarts login.
                if (_userService.CurrentUser is not null &&
                    (_userService.CurrentUser.UserSettings is null || !_userService.CurrentUser.UserSettings.Any()))
                {
                    await _navigationService.PopModalAsync();
                    _commandsBus.RaiseCommand(enCustomCommand.TutorialEndedCommand);

                    await _navigationService.NavigateModal("csBeforeStartSettingsPage");
                }
                else
                {
                    await Reset();
                }
            }
        }

        private Task HideWebViewWhenNoInternetAsync()
        {
            NoInternet = true;
            IsWebViewVisible = false;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Routes command-bus events: connectivity changes toggle the view and restart login, and
        /// web-view events feed the navigation handlers without awaiting them.
        /// </summary>
        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object param)
        {
            base.CommandExecutedProtected(command, customCommand, param);

            switch (command)
            {
                case enCommand.InternertConnectionChanged:
                    // param is read as the new connected state.
                    IsWebViewVisible = Convert.ToBoolean(param);
                    NoInternet = !IsWebViewVisible;
                    Reset()
                        .SafeFireAndForget();
                    break;

                case enCommand.WebViewNavigated:
                    OnWebViewNavigated(param as WebNavigatedEventArgs)
                        .SafeFireAndForget();
                    break;

                case enCommand.WebViewNavigating:
                    OnWebViewNavigating(param as WebNavigatingEventArgs)
                        .SafeFireAndForget();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Missing or wrongly typed arguments fall back to defaults before they become Model and
        /// start Init.
        /// </summary>
        protected override Task OnNavigatedProtected(object p)
        {
            UsersLoginViewModelArgs args = p as UsersLoginViewModelArgs ?? new UsersLoginViewModelArgs();
            Model = args;

            return Init(args);
        }
    }
}
