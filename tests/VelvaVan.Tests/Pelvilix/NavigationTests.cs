/*
 * Runs a small app built on BaseApplication through the host's Screen, which shows pages as text
 * that the tests read and wait for. TestApp registers settings, a SQLite store at a temporary
 * file, a migration that records that it ran, and three routes. It also supplies the loading page
 * and the shell used at start. The first test starts the app with the IsLoggedIn preference off,
 * reaches the login modal, and then navigates by route in the navigation page and then in a shell.
 * The second test raises popup, close and toast commands on the bus over a plain Application.
 * Dispose deletes the store file and clears Routing's static route table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Host;
using Microsoft.Data.Sqlite;
using Pelvilix.Enums;
using Pelvilix.Models;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.MVVM.Views.Pages;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Xamarin.Forms;
using Xunit;
using DependencyService = Pelvilix.Services.DependencyService;

namespace VelvaVan.Tests.Pelvilix
{
    /// <summary>
    /// A small app on the framework's BaseApplication, run by the host: its start, navigation by
    /// route, and the other words its callers raise popups, messages and busy screens under.
    /// </summary>
    public class NavigationTests : IDisposable
    {
        #region Test types

        /// <summary>
        /// A one-member command enum, enough to close the framework's generic types.
        /// </summary>
        public enum enTestCommand { None }

        public class TestViewModel : BaseViewModelItem<string, IView, enTestCommand>
        {
            public TestViewModel() : base(null) { }
        }

        /// <summary>
        /// Shows the model it was navigated with.
        /// </summary>
        public class TestPage : BaseApplicationContentPage<TestViewModel, enTestCommand>
        {
            /// <summary>
            /// The label shows the view model's Model, so the navigation argument appears under the
            /// page's heading, for example "== ItemPage ==\nfirst".
            /// </summary>
            public TestPage()
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, nameof(TestViewModel.Model));
                ContentViewInner = label;
            }
        }

        /// <summary>
        /// These three pages differ only by type, so the screen heading shows which route opened.
        /// </summary>
        public class LoginPage : TestPage { }

        public class ItemPage : TestPage { }

        public class HomePage : TestPage { }

        public class TestShell : BaseShell<enTestCommand>
        {
            public TestShell() : base(false)
            {
                // csHome builds a HomePage from a template, and csOther holds a fixed page titled
                // "Other"; the first test's last step reads that title.
                Items.Add(new TabBar
                {
                    Items =
                    {
                        new ShellContent { Route = "csHome", ContentTemplate = new DataTemplate(typeof(HomePage)) },
                        new ShellContent { Route = "csOther", Content = new ContentPage { Title = "Other" } }
                    }
                });
            }
        }

        public class TextPopup : IPopupView
        {
            private readonly string _text;

            public TextPopup(string text) => _text = text;

            /// <summary>
            /// The popup shows its text as a label, so the test can find the text on the screen and
            /// check that it is gone after closing.
            /// </summary>
            public object GetVisualElement() => new Label { Text = _text };
        }

        public class RecordedMigration : IDataMigrationService
        {
            /// <summary>
            /// Static so the test can check it after the app created the instance through the
            /// container.
            /// </summary>
            public static bool IsRun { get; set; }

            /// <summary>
            /// The assignment sets IsRun to true and passes true on as the result.
            /// </summary>
            public Task<bool> Migrate() => Task.FromResult(IsRun = true);
        }

        public class StoreProvider : IDbContextProvider<LocalStoreTests.StoreDbContext>
        {
            /// <summary>
            /// Static readonly, so a single path is shared by every test of this class in the
            /// process; Dispose deletes the file.
            /// </summary>
            public static readonly string FilePath = Path.Combine(Path.GetTempPath(), $"start-{Guid.NewGuid()}.db");

            public bool IsDisposeContextForEveryTransaction => true;

            /// <summary>
            /// Reuses LocalStoreTests' context with its Init migration.
            /// </summary>
            public LocalStoreTests.StoreDbContext CreateContext() => new LocalStoreTests.StoreDbContext { FileName = FilePath };
        }

        public class TestApp : BaseApplication<enTestCommand>
        {
            protected override void ConfigureDependencies(IStartUpServicesCollection startUpServicesCollection, IDependencyService instance)
            {
                startUpServicesCollection.RegisterCustomCommand<enTestCommand>()
                    .RegisterSettingsService<ISettingsService, SettingsService<enTestCommand>>()
                    .RegisterDbContextProvider<StoreProvider, LocalStoreTests.StoreDbContext>()
                    .RegisterLocalStorageProvider<EntityFrameworkLocalStorageProvider<LocalStoreTests.StoreDbContext>>()
                    .RegisterDataMigrationService<RecordedMigration>()
                    .AddAppCenterAnalyticsServiceProvider(null);
            }

            /// <summary>
            /// Each entry is a route name, its page type and whether the navigation bar is hidden;
            /// login and item hide it.
            /// </summary>
            protected override IEnumerable<(string name, Type type, bool hideNavigationBar)> RegisterRoutes()
            {
                yield return ("csUsersLoginView", typeof(LoginPage), true);
                yield return ("csItem", typeof(ItemPage), true);
                yield return ("csHome", typeof(HomePage), false);
            }

            /// <summary>
            /// Shown as the root of a NavigationPage during start, which the first test checks by
            /// its title.
            /// </summary>
            protected override Page GetLoadingPage() => new ContentPage { Title = "Loading" };

            protected override Page GetAppShell() => new TestShell();

            /// <summary>
            /// Authentication always reports (false, false).
            /// </summary>
            protected override Task<(bool isOk, bool isLogout)> FinishAuthentication(Guid userID) => Task.FromResult((false, false));

            protected override ResourceDictionary GetTabletGeneralStylesResourceDictionary() => new ResourceDictionary();

            protected override ResourceDictionary GetPhoneGeneralStylesResourceDictionary() => new ResourceDictionary();

            /// <summary>
            /// There is no XAML to load.
            /// </summary>
            protected override void InitializeComponentProtected() { }
        }

        #endregion

        public void Dispose()
        {
            SqliteConnection.ClearAllPools();
            File.Delete(StoreProvider.FilePath);
            // The shell's routes name this test's pages; the App's shell registers its own under
            // the same names.
            typeof(Routing).GetMethod("Clear", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
        }

        /// <summary>
        /// Runs the async step on the platform's thread and blocks until its task completes. It
        /// then settles the screen so that the next Read sees the result.
        /// </summary>
        private static void Run(Screen screen, Func<Task> action)
        {
            screen.Platform.Invoke(action).Wait();
            screen.Settle();
        }

        /// <summary>
        /// The only test that shows a shell: the framework keeps the last shell it made.
        /// </summary>
        [Fact]
        public void AppStartsThroughTheLoadingPageToTheLoginModalThenNavigatesByRouteWithTheArgument()
        {
            PlatformServices.Start();
            // With IsLoggedIn off, the start ends on the login page.
            Xamarin.Essentials.Preferences.Set("IsLoggedIn", false);
            var screen = Screen.Start(() => new TestApp());

            // By the time the login page shows, the start has already run the recorded migration.
            screen.WaitFor("== LoginPage");
            Assert.True(RecordedMigration.IsRun);
            Assert.Equal("Loading", ((NavigationPage)screen.App.MainPage).RootPage.Title);
            var navigation = DependencyService.Instance.Get<INavigationService>();
            var bus = DependencyService.Instance.Get<ICommandsBus>();

            // Closes the login modal and leaves the loading page's navigation underneath.
            Run(screen, () => navigation.PopModalAsync());
            Run(screen, () => navigation.Navigate("csItem", "first"));
            // An unknown route changes nothing: no modal is left and the item page with "first"
            // still shows.
            Run(screen, () => navigation.Navigate("csUnknown", "lost"));
            Assert.Empty(screen.App.MainPage.Navigation.ModalStack);
            Assert.Contains("== ItemPage ==\nfirst", screen.Read().ReplaceLineEndings("\n"));

            // A modal push shows "second"; popping it brings "first" back.
            Run(screen, () => navigation.NavigateModal("csItem", "second"));
            Assert.Contains("== ItemPage ==\nsecond", screen.Read().ReplaceLineEndings("\n"));
            Run(screen, () => navigation.PopModalAsync());
            Assert.Contains("first", screen.Read());

            // In the shell a route is pushed, a tab's route selects the tab, and the busy screen
            // goes to the page on top.
            screen.Platform.Invoke(() => screen.App.MainPage = new TestShell());
            Run(screen, () => navigation.Navigate("csItem", "third"));
            Assert.Contains("== ItemPage ==\nthird", screen.Read().ReplaceLineEndings("\n"));
            // Showing the spinner marks the current page's view model busy, and hiding the loading
            // indicator clears the flag.
            screen.Platform.Invoke(() => bus.RaiseCommand(enCommand.ShowSpinnerView));
            Assert.True(((BaseViewModel)BaseShell.Current.CurrentPage.BindingContext).IsBusy);
            screen.Platform.Invoke(() => bus.RaiseCommand(enCommand.HideLoadingIndicator));
            Assert.False(((BaseViewModel)BaseShell.Current.CurrentPage.BindingContext).IsBusy);

            // csOther is a tab's route, so the tab is selected and its page titled "Other" comes
            // first on the screen.
            Run(screen, () => navigation.Navigate("csOther"));
            Assert.StartsWith("== Other", screen.Read());
        }

        [Fact]
        public void PopupsAndMessagesRaisedUnderTheCallersWordsShowOnThePage()
        {
            PlatformServices.Start();
            var screen = Screen.Start(() =>
            {
                // Only the command is registered here, on a plain Application over a
                // NavigationPage, without BaseApplication's start.
                new StartUpApplication(new DependencyServiceProvider()).RegisterCustomCommand<enTestCommand>();
                return new Application { MainPage = new NavigationPage(new HomePage()) };
            });
            var bus = DependencyService.Instance.Get<ICommandsBus>();
            // Settled before any command is raised on the bus.
            screen.Settle();

            screen.Platform.Invoke(() => bus.RaiseCommand(enCommand.OpenCancelConfirmPopup, new TextPopup("Remove the document?")));
            Assert.Contains("Remove the document?", screen.Read());
            // Closing removes the popup's text from the screen.
            screen.Platform.Invoke(() => bus.RaiseCommand(enCommand.ClosePopupCommand));
            Assert.DoesNotContain("Remove the document?", screen.Read());

            screen.Platform.Invoke(() => bus.RaiseCommand(enCommand.ShowToast, "Press again to exit"));
            // The test waits for the toast rather than reading once.
            screen.WaitFor("Press again to exit");
        }
    }
}
