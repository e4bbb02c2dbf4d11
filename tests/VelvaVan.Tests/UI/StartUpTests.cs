/*
 * Drives the real App from launch through sign-in, first-run settings, the licence, region choice
 * and onboarding, and checks both the screens and the backend's state. Each test starts an AppRun.
 * Most of them first change the server state, and some start offline or with a different App. The
 * test then waits for screen text before each tap, so every tap lands on the page just reached.
 * OpenTheShell is shared with other test classes as the path from the region page to the home
 * page. Service state is read through DependencyService.Instance.
 */
using System;
using System.IO;
using System.Linq;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.UI;
using VelvaVan.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xunit;
using DependencyService = Pelvilix.Services.DependencyService;

namespace VelvaVan.Tests.UI
{
    /// <summary>
    /// The app's start, sign-in and first run, each from the start of the real App
    /// against the backend stand-in.
    /// </summary>
    public class StartUpTests
    {
        #region Test types

        /// <summary>
        /// The phone's storage with 40 MB free, the most the app takes as full.
        /// </summary>
        public class FullStorage : FileBrowserService, IFileBrowserService
        {
            /// <summary>
            /// Because the class lists IFileBrowserService again, calls made through that interface
            /// map to this hiding method and not to the base one.
            /// </summary>
            public new long GetFreeInternalStorageInMB() => 40;
        }

        /// <summary>
        /// The App on a full storage. Its XAML names the style dictionaries by their path in the
        /// App's assembly, which from here must be said.
        /// </summary>
        public class AppOnFullStorage : App
        {
            /// <summary>
            /// Every .xaml name followed by a closing quote gains the assembly before that quote,
            /// so "A.xaml" becomes "A.xaml;assembly=VelvaVan.UI".
            /// </summary>
            protected override void InitializeComponentProtected()
            {
                // If the resource name is missing, the stream is null and the StreamReader
                // constructor throws, so the App never loads.
                using var xaml = new StreamReader(typeof(App).Assembly.GetManifestResourceStream("VelvaVan.UI.App.xaml"));
                this.LoadFromXaml(xaml.ReadToEnd().Replace(".xaml\"", ".xaml;assembly=VelvaVan.UI\""));
            }

            protected override void ConfigureDependencies(IStartUpServicesCollection startUpServicesCollection, IDependencyService dependencyService)
            {
                // The base registrations run first, and the full-storage service is registered
                // after them; AFullStorageStopsTheStartWithItsNotice expects its notice from this.
                base.ConfigureDependencies(startUpServicesCollection, dependencyService);
                dependencyService.Register<IFileBrowserService, FullStorage>();
            }
        }

        #endregion

        /// <summary>
        /// Reads from the static Instance, so the asserts see the services that the started App
        /// configured.
        /// </summary>
        private static T Get<T>() where T : class => DependencyService.Instance.Get<T>();

        /// <summary>
        /// The request that the app link in AnAppLinkToARequestOpensIt opens; its id ends the link
        /// path.
        /// </summary>
        private const string csProfService = "17939a5d-14d5-40a1-8b15-bc9f9a12c7ae";

        /// <summary>
        /// From the region page of the first sign-in to the shell, through the onboarding.
        /// </summary>
        internal static void OpenTheShell(AppRun app)
        {
            app.Screen.WaitFor("== SelectWorkflowRegionPage");
            app.Screen.Tap("United States");
            // The first fab_next leaves the region page, and the second one passes the onboarding
            // carousel.
            app.Screen.Tap("fab_next");
            app.Screen.WaitFor("LoginCarousalView");
            app.Screen.Tap("fab_next");
            app.Screen.WaitFor("== HomePage");
        }

        /// <summary>
        /// The sign-in service refuses the app here, so the sign-in step stays on the screen.
        /// </summary>
        [Fact]
        public void LaunchShowsTheLoadingPageMigratesTheStoreAndOpensTheSignIn()
        {
            using var app = AppRun.Start(state => state.Config.ClientId = "another-app");

            app.Screen.WaitFor("== UsersLoginView");
            // The loading page stays as the navigation root beneath the sign-in view.
            Assert.Equal("LoadingPage", app.Invoke(() => ((NavigationPage)app.Screen.App.MainPage).RootPage.GetType().Name));
            // The stored codes are sorted first, so the order in which they were stored does not
            // matter: stored as US, DE, CA, they compare as CA, DE, US.
            Assert.Equal(new[] { "CA", "DE", "US" }, app.Invoke(() => Get<IDomainEntitiesService>().GetItemsAsync<Country>().Result.Select(x => x.Code).OrderBy(x => x).ToArray()));
        }

        [Fact]
        public void SignInGoesSilentThenInteractiveExchangesTheCodeAndStoresTheUser()
        {
            using var app = AppRun.Start();

            app.Screen.WaitFor("== SelectWorkflowRegionPage");
            var settings = Get<IApplicationSettingsService>();
            Assert.True(settings.IsLoggedIn);
            Assert.True(Backend.Server.State.IsValidAccessToken("Bearer " + settings.AccessToken));
            // A single session shows that one sign-in produced one code exchange.
            Assert.Single(Backend.Server.State.Sessions);
            Assert.Equal("alex.morgan@customer.example", app.Invoke(() => Get<IDomainEntitiesService>().GetItemAsync<User>(settings.UserID).Result.Email));
        }

        [Fact]
        public void ARestrictedUserSeesTheRestrictedAccessNotice()
        {
            using var app = AppRun.Start(state => state.User.Restricted = true);

            var screen = app.Screen.WaitFor("us-site.example");
            Assert.StartsWith("== UsersLoginView", screen);
            Assert.Contains("csRestrictAccessModalTitle", screen);

            // This is set before the logout, so the sign-in that follows is refused and the view
            // stays on its Retry state.
            Backend.Server.State.Config.ClientId = "another-app";
            app.Screen.Tap("csRestrictAccessModalLogout");
            Assert.StartsWith("== UsersLoginView", app.Screen.WaitFor("Retry"));
            Assert.DoesNotContain("csRestrictAccessModalTitle", app.Screen.Read());
            // No session is left on the server after the logout.
            Assert.Empty(Backend.Server.State.Sessions);
        }

        [Fact]
        public void AFirstRunUserChoosesCountryAndLanguageBeforeTheLicence()
        {
            // A user without settings is sent to the first-run settings page.
            using var app = AppRun.Start(state => state.User.Settings = null);

            app.Screen.WaitFor("== BeforeStartSettingsPage");
            app.Screen.Tap("fs_s.company.label.country");
            app.Screen.Tap("United States");
            app.Screen.Tap("personal-settings.languages");
            app.Screen.Tap("German - Deutsch");

            app.Screen.Tap("WIZARD.APPLY");
            app.Screen.WaitFor("== AcceptEULAPage");
            // Before acceptance, the choices are held only in UserSettingsDuringEULA.
            Assert.Equal("US", Get<IApplicationSettingsService>().UserSettingsDuringEULA.CountryCode);
            Assert.Equal("de", Get<IApplicationSettingsService>().UserSettingsDuringEULA.Language);
        }

        [Fact]
        public void AcceptingTheLicencePostsTheDecisionAndSavesTheSettings()
        {
            using var app = AppRun.Start(state => state.User.Settings = null);
            app.Screen.WaitFor("== BeforeStartSettingsPage");
            app.Screen.Tap("fs_s.company.label.country");
            app.Screen.Tap("Canada");
            app.Screen.Tap("wizard.apply");

            app.Screen.WaitFor("== AcceptEULAPage");
            // The box is ticked first; the decision is posted only after the accept.
            app.Screen.Tap("check box");
            app.Screen.Tap("WIZARD.ACCEPT");

            app.Screen.WaitFor("== SelectWorkflowRegionPage");
            Assert.Single(Backend.Server.State.User.Decisions);
            Assert.Contains(Backend.Server.State.User.Settings.Settings, x => x.Key.ToString() == "countryCode" && x.Value.ToString() == "CA");
            // No tracking choice is made in this run, and the saved value reads False.
            Assert.Contains(Backend.Server.State.User.Settings.Settings, x => x.Key.ToString() == "isTracked" && x.Value.ToString() == "False");
        }

        [Fact]
        public void TheRegionPickedOpensTheShellForThatRegion()
        {
            using var app = AppRun.Start();
            app.Screen.WaitFor("== SelectWorkflowRegionPage");
            app.Screen.Tap("Germany");
            app.Screen.Tap("fab_next");
            app.Screen.WaitFor("LoginCarousalView");
            // Skip also leaves the onboarding, and for this region the shell opens on the search
            // page, not the home page.
            app.Screen.Tap("Skip");

            var screen = app.Screen.WaitFor("(SearchPage)");
            Assert.DoesNotContain("HomePage", screen);
            Assert.Contains(Backend.Server.State.User.Settings.Settings, x => x.Key.ToString() == "workflowRegion" && x.Value.ToString() == "DE");
            Assert.True(Get<IUserService>().CurrentUser.UserSubscribtionInstance.IsWorkflowRegionSelected);
        }

        [Fact]
        public void TheOnboardingGoesOnWithNextAndIsNotShownAgain()
        {
            using var app = AppRun.Start();

            OpenTheShell(app);
            Assert.True(Get<IApplicationSettingsService>().IsTutorialScreenShown);
            Assert.Contains("tab csManageAssets", app.Screen.Read());
        }

        /// <summary>
        /// Offline at the start, the no-connection page until the network returns; once signed in,
        /// the page open stays when the network goes and returns (no new shell).
        /// </summary>
        [Fact]
        public void OfflineStartShowsTheNoConnectionPageUntilTheNetworkReturns()
        {
            // The App starts with the network off, so the start waits on the no-connection page.
            using var app = AppRun.Start(isOnline: false);

            app.Screen.WaitFor("== NoConnectionPage");
            app.Screen.SetOnline(true);

            app.Screen.WaitFor("== SelectWorkflowRegionPage");
            OpenTheShell(app);
            app.Screen.Tap("tab csManageAssets");
            app.Screen.WaitFor("#10043");
            // The shell reference is kept so that a newly built shell can be told apart by
            // reference.
            var shell = app.Invoke(() => app.Screen.App.MainPage);
            app.Screen.SetOnline(false);
            app.Screen.WaitFor("== NoConnectionPage");
            app.Screen.SetOnline(true);

            // Without the page kept, a new shell came about a second after the network.
            Assert.False(System.Threading.SpinWait.SpinUntil(() => app.Invoke(() => app.Screen.App.MainPage) != shell, 5000));
            // The asset page that was open before the outage is still the page shown.
            Assert.StartsWith("== ManageAssetsPage", app.Screen.WaitFor("#10043"));
        }

        [Fact]
        public void AnAppLinkToARequestOpensIt()
        {
            using var app = AppRun.Start();
            OpenTheShell(app);

            // The link's last path segment is the request id.
            app.Screen.Link("https://constructionplatform.vendor.example/microapp/profservice/details/" + csProfService);

            var screen = app.Screen.WaitFor("== ReviewPage");
            Assert.Contains("Level 2 pipe penetrations", screen);
            Assert.Contains("Riverside Medical Center", screen);
        }

        [Fact]
        public void AFullStorageStopsTheStartWithItsNotice()
        {
            // The factory replaces the App, so the start runs with the full-storage service.
            using var app = AppRun.Start(createApp: () => new AppOnFullStorage());

            var screen = app.Screen.WaitFor("csClearSomeSpaceInStorageLocal");
            Assert.StartsWith("== ApplicationInitializationErrorPage", screen);
            Assert.Contains("csNotEnoughStorageLocal", screen);
            // No session means the start stopped before any sign-in.
            Assert.Empty(Backend.Server.State.Sessions);
        }

        /// <summary>
        /// The sign-in service refuses the app here, so only the version check answers.
        /// </summary>
        [Fact]
        public void AVersionTheBackendNoLongerSupportsStopsTheAppWithTheUpdateDialog()
        {
            using var app = AppRun.Start(state =>
            {
                state.Config.ClientId = "another-app";
                // Every supported entry's minimum is raised, so the running version falls below
                // all of them.
                state.Config.SupportedVersions.ForEach(x => x.MinimumVersion = "99.0");
            });

            var screen = app.Screen.WaitFor("fs_mobile.update_body");
            Assert.StartsWith("== ApplicationInitializationErrorPage", screen);
            Assert.Contains("fs_mobile.update_ok", screen);
            Assert.Contains("fs_mobile.update_cancel", screen);
        }
    }
}
