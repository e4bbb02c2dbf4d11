/*
 * Sets up a Xamarin.Forms application: the constructor loads idiom-specific styles, lets the
 * subclass build its components, then starts initialization without awaiting it. Initialization
 * runs under a one-slot semaphore. It configures the dependency container, stores services in
 * fields, subscribes to the command bus and connectivity events, registers routes and checks free
 * storage, then runs migrations and chooses the first page. That choice depends on connectivity,
 * login state, refresh-token validity and the subclass's FinishAuthentication, and ends at either
 * the login modal or the app shell. Afterwards App_CommandExecuted reacts to bus commands, and the
 * shared isAuthenticationSuccessfull flag links the first-page decision to later reconnection
 * handling.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Data.Models.EventArgs;
using Pelvilix.Enums;
using Pelvilix.Models.Exceptions;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using DependencyService = Pelvilix.Services.DependencyService;

namespace Pelvilix.MVVM.Views.Pages
{
    /// <summary>
    /// Subclasses supply styles, components, dependencies, routes, pages and authentication;
    /// TCustomCommand is the custom payload type carried by the command bus this class subscribes
    /// to.
    /// </summary>
    public abstract class BaseApplication<TCustomCommand> : Application
    {
        /// <summary>
        /// Set in InitializeApp's finally block, so it becomes true even when setup threw; any
        /// later InitializeApp call then only tries to open app links.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// Serializes InitializeApp calls so setup and its already-initialized check cannot
        /// interleave.
        /// </summary>
        private readonly System.Threading.SemaphoreSlim _semaphoreSlim;
        /// <summary>
        /// Serializes OpenAppLinksIfExists between a repeated InitializeApp call and the
        /// continuation after synchronization in SetMainPage.
        /// </summary>
        private readonly System.Threading.SemaphoreSlim _semaphoreSlimOpenningLinks;
        /// <summary>
        /// Passed to the semaphore extension in HandleStorageIsFullCommand, which is reached from
        /// the storage check, the exception handlers and the StorageIsFull command.
        /// </summary>
        private readonly System.Threading.SemaphoreSlim _semaphoreSlimHandleStorageIsFullAsync;
        /// <summary>
        /// Written by NavigateOnFirstViewModelAsyncProtected and by the login-style commands;
        /// HandleInternetConnectionChanged reads it to decide whether first-page navigation must
        /// run again.
        /// </summary>
        private bool isAuthenticationSuccessfull;
        /// <summary>
        /// These service fields stay null until InitializeApp has run ConfigureServices and
        /// resolved them.
        /// </summary>
        private INavigationService _navigationService;
        private IConnectivityService _connectivityService;
        private ISettingsService _settingsService;
        /// <summary>
        /// Assigned only inside InitializeApp; Connectivity_ConnectivityChanged uses a null check
        /// because events can arrive before or without this assignment.
        /// </summary>
        protected ICommandsBus<TCustomCommand> _commandsBus { get; private set; }
        protected IEssentialsService _essentialsService { get; private set; }
        protected ITranslateExtensionService _translateExtensionService { get; private set; }

        /// <summary>
        /// Semaphores must exist before InitializeApp waits on them. Styles are added to Resources
        /// before InitializeComponentProtected runs.
        /// </summary>
        protected BaseApplication()
        {
            _semaphoreSlim = new System.Threading.SemaphoreSlim(1, 1);
            _semaphoreSlimOpenningLinks = new System.Threading.SemaphoreSlim(1, 1);
            _semaphoreSlimHandleStorageIsFullAsync = new System.Threading.SemaphoreSlim(1, 1);
            LoadStylesByIdiom();
            InitializeComponentProtected();

            // The semaphore is free here, so InitializeApp runs synchronously up to its first
            // incomplete await; service fields are therefore assigned before the constructor
            // returns unless setup throws first.
            InitializeApp().SafeFireAndForget();
        }

        /// <summary>
        /// Runs the OnStorageIsFullCommand hook on the main thread through the semaphore extension,
        /// using a semaphore reserved for storage-full handling.
        /// </summary>
        private Task HandleStorageIsFullCommand()
        {
            return _semaphoreSlimHandleStorageIsFullAsync.ExecuteOperationWithSemaphoreAndIgnoreOthers(
            () => _essentialsService.ExecuteInMainThread(OnStorageIsFullCommand));
        }

        /// <summary>
        /// Waits for the link semaphore so only one OpenAppLinksIfExists call runs at a time.
        /// </summary>
        private async Task OpenAppLinksIfExistsPrivate()
        {
            await _semaphoreSlimOpenningLinks.WaitAsync();

            await OpenAppLinksIfExists();

            _semaphoreSlimOpenningLinks.ReleaseSemaphore();
        }

        /// <summary>
        /// Builds the startup container, lets the subclass register its dependencies, then starts
        /// it. This must happen before any DependencyService.Instance.Get call in InitializeApp.
        /// </summary>
        private void ConfigureServices()
        {
            var instance = new StartUpApplication(new DependencyServiceProvider());

            ConfigureDependencies(instance, DependencyService.Instance);

            instance.Start();
        }

        /// <summary>
        /// Shows the loading page inside a new NavigationPage, runs the domain migration and then
        /// picks the first page. It is called by InitializeApp and by the
        /// ForceApplicationModeChanged (false) and ApplicationModeChanged (true) commands.
        /// </summary>
        private async Task Initialize(bool applicationModeChanged = false)
        {
            MainPage = new NavigationPage(GetLoadingPage());

            var migrationResult = false;
            migrationResult = await DependencyService.Instance.Get<IDomainEntitiesService>().RunMigrationIfNeeded();

            LogService.Log($"Migration result:{migrationResult}", "Initialize");

            await NavigateOnFirstViewModelAsync(applicationModeChanged);
        }

        /// <summary>
        /// Starts synchronization and, once that task completes, opens app links under the link
        /// semaphore. The shell is assigned at once without waiting for synchronization. The flag
        /// arrives from applicationModeChanged.
        /// </summary>
        private void SetMainPage(bool isWorkflowRegionUpdated = false)
        {
            DependencyService.Instance.Get<ISynchronizationService>().StartSynchronization(isWorkflowRegionUpdated)
                .ContinueWith(async x => await OpenAppLinksIfExistsPrivate()).SafeFireAndForget();

            MainPage = GetAppShell();
        }

        /// <summary>
        /// Logs version-tracking and display details for diagnostics, then hands the decision to
        /// the overridable method.
        /// </summary>
        private Task NavigateOnFirstViewModelAsync(bool applicationModeChanged = false)
        {
            var versionTracking = _essentialsService.VersionTracking;
            var deviceDisplay = _essentialsService.DeviceDisplay;

            LogService.Log($"{Environment.NewLine}IsFirstLaunchForCurrentBuild:{versionTracking.IsFirstLaunchForCurrentBuild}{Environment.NewLine}" +
                $"IsTutorialScreenShown:{_settingsService.IsTutorialScreenShown}{Environment.NewLine}" +
                $"BuildHistory:{string.Join(",", versionTracking.BuildHistory)}{Environment.NewLine}" +
                $"CurrentBuild:{versionTracking.CurrentBuild}{Environment.NewLine}" +
                $"CurrentVersion:{versionTracking.CurrentVersion}{Environment.NewLine}" +
                $"FirstInstalledBuild:{versionTracking.FirstInstalledBuild}{Environment.NewLine}" +
                $"FirstInstalledVersion:{versionTracking.FirstInstalledVersion}{Environment.NewLine}" +
                $"IsFirstLaunchEver:{versionTracking.IsFirstLaunchEver}{Environment.NewLine}" +
                $"IsFirstLaunchForCurrentVersion:{versionTracking.IsFirstLaunchForCurrentVersion}{Environment.NewLine}" +
                $"PreviousBuild:{versionTracking.PreviousBuild}{Environment.NewLine}" +
                $"PreviousVersion:{versionTracking.PreviousVersion}{Environment.NewLine}" +
                $"VersionHistory:{string.Join(",", versionTracking.VersionHistory)}{Environment.NewLine}" +
                $"Display Density:{deviceDisplay.MainDisplayInfo.Density}{Environment.NewLine}" +
                $"Display Width:{deviceDisplay.MainDisplayInfo.Width}{Environment.NewLine}" +
                $"Display Height:{deviceDisplay.MainDisplayInfo.Height}{Environment.NewLine}" +
                $"Display Orientation:{deviceDisplay.MainDisplayInfo.Orientation}{Environment.NewLine}" +
                $"ApplicationModeChanged:{applicationModeChanged}{Environment.NewLine}", string.Empty);

            return NavigateOnFirstViewModelAsyncProtected(applicationModeChanged);
        }

        /// <summary>
        /// Pushes the route "csUsersLoginView" as a modal with no parameter.
        /// </summary>
        private Task NavigateToLoginPage()
        {
            return _navigationService.NavigateModal("csUsersLoginView", null);
        }

        /// <summary>
        /// Runs on the main thread after a connectivity change. It pops the top modal, then shows
        /// login if the user is logged out, or reruns first-page navigation if the last
        /// authentication failed. If authentication already succeeded, nothing follows the pop. Any
        /// exception, including one from the connection scope, is logged and swallowed.
        /// </summary>
        private Task HandleInternetConnectionChanged()
        {
            LogService.Log($"--------->InternetConnectionChanged happened<-----------",
                nameof(HandleInternetConnectionChanged));

            return _essentialsService.ExecuteInMainThread(async () =>
            {
                try
                {
                    using (new ExecuteWithInternetOrThrowAnExceptionAndOpenConnectionPage(
                               nameof(HandleInternetConnectionChanged)))
                    {
                        await _navigationService.PopModalAsync();

                        var settingsService = DependencyService.Instance.Get<ISettingsService>();

                        if (!settingsService.IsLoggedIn)
                        {
                            await NavigateToLoginPage();
                            return;
                        }

                        if (!isAuthenticationSuccessfull)
                        {
                            await NavigateOnFirstViewModelAsync();
                        }
                    }
                }
                catch (Exception e)
                {
                    LogService.Log(e, GetType().Name, nameof(HandleInternetConnectionChanged));
                }
            });
        }

        /// <summary>
        /// The default returns an empty string. App_CommandExecuted uses the result as log text and
        /// as the error-page message, so a subclass overrides this to provide real text.
        /// </summary>
        protected virtual string GetTranslationByCommand(enCommand command, string stringParam)
        {
            return string.Empty;
        }

        /// <summary>
        /// Hook with no default behaviour; it is called under the link semaphore from InitializeApp
        /// and after synchronization.
        /// </summary>
        protected virtual Task OpenAppLinksIfExists()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Hook with no default behaviour, invoked on the main thread by
        /// HandleStorageIsFullCommand.
        /// </summary>
        protected virtual Task OnStorageIsFullCommand()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Any NetworkAccess other than None counts as connected. The result goes out on the bus
        /// and returns to App_CommandExecuted as InternertConnectionChanged.
        /// </summary>
        protected void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            _commandsBus?.RaiseCommand(enCommand.InternertConnectionChanged, e.NetworkAccess != enNetworkAccess.None);
        }

        /// <summary>
        /// Only the Phone idiom gets the phone dictionary; every other idiom gets the tablet
        /// dictionary.
        /// </summary>
        protected void LoadStylesByIdiom()
        {
            Resources.Add(Device.Idiom == TargetIdiom.Phone
                ? GetPhoneGeneralStylesResourceDictionary()
                : GetTabletGeneralStylesResourceDictionary());
        }

        protected async Task InitializeApp()
        {
            try
            {
                await _semaphoreSlim.WaitAsync();
                // Calls after the first skip setup and only try to open app links, for example
                // when the app is activated again.
                if (_isInitialized)
                {
                    await OpenAppLinksIfExistsPrivate();
                    _semaphoreSlim.ReleaseSemaphore();
                    return;
                }

                ConfigureServices();

                _settingsService = DependencyService.Instance.Get<ISettingsService>();
                _navigationService = DependencyService.Instance.Get<INavigationService>();
                _connectivityService = DependencyService.Instance.Get<IConnectivityService>();
                _essentialsService = DependencyService.Instance.Get<IEssentialsService>();
                _translateExtensionService = DependencyService.Instance.Get<ITranslateExtensionService>();
                _commandsBus = DependencyService.Instance.Get<ICommandsBus<TCustomCommand>>();
                _commandsBus.CommandExecuted += App_CommandExecuted;
                // Version tracking must start before NavigateOnFirstViewModelAsync reads
                // VersionTracking.
                _essentialsService.StartVersionTracking();

                RegisterRoutes().ForEach(x => _navigationService.RegisterRoute(x));

                _essentialsService.ConnectivityChanged += Connectivity_ConnectivityChanged;

                var restInternalStorageMB = DependencyService.Instance.Get<IFileBrowserService>().GetFreeInternalStorageInMB();
                LogService.Log($"Available Storage:{restInternalStorageMB}", nameof(InitializeApp));

                // With 40 MB free the storage-full path runs; with 41 MB setup continues. On the
                // storage-full path Initialize never runs, so no migration, loading page or
                // navigation happens.
                if (restInternalStorageMB <= 40)
                {
                    HandleStorageIsFullCommand().SafeFireAndForget();
                }
                else
                {
                    LogService.Log($"Local analytics filePath:{Environment.NewLine}{DependencyService.Instance.Get<IAnalyticsServiceFileProvider>().FilePath}", nameof(InitializeApp));
                    LogService.Log($"Local http-analytics filePath:{Environment.NewLine}{HttpLogger.FilePath}", nameof(InitializeApp));
                    LogService.Log($"Local database filePath:{Environment.NewLine}{DependencyService.Instance.Get<ILocalStorageProvider>().FilePath}", nameof(InitializeApp));

                    await Initialize();
                }
            }
            catch (System.TypeInitializationException e) when (e.InnerException is FullStorageException)
            {
                LogService.Log(e, GetType().Name, nameof(InitializeApp));
                HandleStorageIsFullCommand().SafeFireAndForget();
            }
            catch (System.Reflection.TargetInvocationException e) when (e.InnerException is FullStorageException)
            {
                LogService.Log(e, GetType().Name, nameof(InitializeApp));
                HandleStorageIsFullCommand().SafeFireAndForget();
            }
            catch (FullStorageException e)
            {
                LogService.Log(e, GetType().Name, nameof(InitializeApp));
                HandleStorageIsFullCommand().SafeFireAndForget();
            }
            catch (Exception e)
            {
                LogService.Log(e, GetType().Name, nameof(InitializeApp));
            }
            finally
            {
                _isInitialized = true;
                _semaphoreSlim.ReleaseSemaphore();
            }
        }

        protected abstract void ConfigureDependencies(IStartUpServicesCollection startUpServicesCollection,
            IDependencyService instance);

        protected abstract IEnumerable<(string name, Type type, bool hideNavigationBar)> RegisterRoutes();

        protected abstract Page GetLoadingPage();

        protected abstract Page GetAppShell();

        /// <summary>
        /// The first tuple item decides authentication here; the second is discarded by this class.
        /// </summary>
        protected abstract Task<(bool isOk, bool isLogout)> FinishAuthentication(Guid userID);

        /// <summary>
        /// Steps run in order: tutorial reset, connectivity check, then authentication. Example: on
        /// a new build's first launch, logged out, tutorial already shown, the flag resets to
        /// false; then, if connected, isAuthenticationSuccessfull becomes false and login opens. If
        /// logged in with a valid token and FinishAuthentication succeeds, the login page opens
        /// when the tutorial is unseen, otherwise the shell is shown; either way the flag is set to
        /// true, so the final block pushes nothing.
        /// </summary>
        protected virtual async Task NavigateOnFirstViewModelAsyncProtected(bool applicationModeChanged = false)
        {
            if (_essentialsService.VersionTracking.IsFirstLaunchForCurrentBuild &&
                _settingsService.IsTutorialScreenShown &&
                !_settingsService.IsLoggedIn)
            {
                LogService.Log("Reseting IsTutorialScreenShown to false", nameof(NavigateOnFirstViewModelAsyncProtected));
                _settingsService.IsTutorialScreenShown = false;
            }

            // Returns before the flag is touched, so isAuthenticationSuccessfull keeps its
            // previous value for HandleInternetConnectionChanged to read after reconnection.
            if (!_connectivityService.IsConnected)
            {
                await _connectivityService.NavigateToNoConnectionPage();
                return;
            }

            if (!_settingsService.IsLoggedIn || _settingsService.IsRefreshTokenNotValid())
            {
                isAuthenticationSuccessfull = false;
            }
            else
            {
                var (isAuthenticated, _) =
                    await FinishAuthentication(_settingsService.UserID);
                if (isAuthenticated)
                {
                    if (!_settingsService.IsTutorialScreenShown)
                    {
                        await NavigateToLoginPage();
                    }
                    else
                    {
                        SetMainPage(applicationModeChanged);
                    }

                    isAuthenticationSuccessfull = true;
                }
                else
                {
                    isAuthenticationSuccessfull = false;
                }
            }

            if (!isAuthenticationSuccessfull)
            {
                await NavigateToLoginPage();
            }
        }

        protected abstract ResourceDictionary GetTabletGeneralStylesResourceDictionary();

        protected abstract ResourceDictionary GetPhoneGeneralStylesResourceDictionary();

        protected abstract void InitializeComponentProtected();

        /// <summary>
        /// Reads _essentialsService, which the constructor's synchronous part of InitializeApp
        /// assigns.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            var deviceInfo = _essentialsService.DeviceInfo;
            var appInfo = _essentialsService.AppInfo;

            LogService.Log($"{Environment.NewLine}DeviceType:{deviceInfo.DeviceType}" +
                $"{Environment.NewLine}Idiom:{deviceInfo.Idiom}{Environment.NewLine}" +
                $"Manufacturer:{deviceInfo.Manufacturer}{Environment.NewLine}" +
                $"Model:{deviceInfo.Model}{Environment.NewLine}" +
                $"Name:{deviceInfo.Name}" +
                $"{Environment.NewLine}Platform:{deviceInfo.Platform}{Environment.NewLine}" +
                $"Version:{deviceInfo.VersionString}{Environment.NewLine}" +
                $"Name:{appInfo.Name}{Environment.NewLine}" +
                $"Package:{appInfo.PackageName}{Environment.NewLine}" +
                $"Build:{appInfo.BuildString}{Environment.NewLine}" +
                $"Version{appInfo.VersionString}", "OnStart");
        }

        protected override void OnResume()
        {
            base.OnResume();
            LogService.Log("", nameof(OnResume));
        }

        /// <summary>
        /// The try block catches a missing command bus (if setup failed) as well as anything thrown
        /// by its handlers.
        /// </summary>
        protected override void OnSleep()
        {
            base.OnSleep();
            LogService.Log("", nameof(OnSleep));

            try
            {
                _commandsBus.RaiseCommand(enCommand.AppWentToSleepMode);
            }
            catch (Exception e)
            {
                LogService.Log(e, GetType().Name, nameof(OnSleep));
            }
        }

        /// <summary>
        /// Dispatches bus commands. A null param becomes an empty string, so translation calls
        /// never receive null.
        /// </summary>
        protected virtual void App_CommandExecuted(enCommand command, TCustomCommand customCommand, object param = null)
        {
            var strMessage = string.Empty;
            var stringParam = param?.ToString() ?? string.Empty;

            switch (command)
            {
                // The callers' words for "signed in, show the app": after the sign-in, the region
                // and the onboarding; the network's return then keeps the page shown.
                case enCommand.BlockAndShowLoginData:
                case enCommand.Reload:
                case enCommand.InitializeHome:
                    isAuthenticationSuccessfull = true;
                    SetMainPage();
                    LogService.Log($"Logged in with UserID:{DependencyService.Instance.Get<ISettingsService>().UserID}  UserEmailID:{DependencyService.Instance.Get<ISettingsService>().UserEmail}", nameof(App_CommandExecuted));
                    break;

                // Only logs the translated message; no navigation happens for this command.
                case enCommand.SomethingWentWrong:
                    LogService.Log($"--------->SomethingWentWrong happened<-----------", nameof(App_CommandExecuted));
                    if (!string.IsNullOrEmpty(stringParam))
                    {
                        strMessage = GetTranslationByCommand(command, stringParam);
                        LogService.Log(strMessage, nameof(App_CommandExecuted));
                    }

                    break;
                case enCommand.OperationWasNotCompleted:
                    LogService.Log($"--------->Operation was not completed happened<-----------", nameof(App_CommandExecuted));
                    // The error page receives the translated string directly, while
                    // InternetIsUnavailable wraps its text in a CommandInfo.
                    _essentialsService.ExecuteInMainThread(() =>
                    {
                        _commandsBus.RaiseCommand(enCommand.NavigateToErrorPage,
                            GetTranslationByCommand(enCommand.OperationWasNotCompleted, stringParam));
                    });
                    break;
                case enCommand.InternetIsUnavailable:
                    {
                        var connectivityService = DependencyService.Instance.Get<IConnectivityService>();
                        // The error page is raised only when the connectivity service reports a
                        // connection; with none, the handler returns without logging.
                        if (!connectivityService.IsConnected)
                        {
                            return;
                        }

                        LogService.Log($"--------->InternetIsUnavailable happened<-----------", nameof(App_CommandExecuted));
                        _essentialsService.ExecuteInMainThread(() =>
                        {
                            _commandsBus.RaiseCommand(enCommand.NavigateToErrorPage,
                                new CommandInfo(command, GetTranslationByCommand(command, stringParam)));
                        });
                        break;
                    }
                case enCommand.InternertConnectionChanged:
                    HandleInternetConnectionChanged().SafeFireAndForget();
                    break;
                // Clears the cache, then reruns initialization with applicationModeChanged false.
                case enCommand.ForceApplicationModeChanged:
                    DependencyService.Instance.Get<ICacheService>().Clean();
                    Initialize().SafeFireAndForget();
                    break;
                case enCommand.Exit:
                case enCommand.ExitByBack:
                    _essentialsService.TerminateApplication();
                    break;
                case enCommand.StorageIsFull:
                    HandleStorageIsFullCommand().SafeFireAndForget();
                    break;
                // Rebinds the web service to the currently registered HTTP API mapping provider.
                case enCommand.OnApplicationModeChanged:
                    DependencyService.Instance.Get<IWebService>()
                        .SetHttpApiMappingProvider(DependencyService.Instance.Get<IHttpApiMappingProvider>());
                    break;
                // Passes true through NavigateOnFirstViewModelAsyncProtected to SetMainPage, and
                // from there to StartSynchronization.
                case enCommand.ApplicationModeChanged:
                    Initialize(true).SafeFireAndForget();
                    break;
                // Resets the stored app-link service ID to Guid.Empty.
                case enCommand.ResolveNextProf:
                    DependencyService.Instance.Get<ISettingsService>().AppLinksProfServiceID = Guid.Empty;
                    break;
            }
        }
    }
}
