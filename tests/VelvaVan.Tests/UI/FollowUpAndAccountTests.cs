/*
 * UI tests that start the real App with AppRun and reach the shell with StartUpTests.OpenTheShell.
 * They then act on its Screen and compare the result with the backend's state and with the App's
 * local store. Each test owns one AppRun in a using, so the page, routes, translations and folder
 * are released when the test ends. One helper opens a ticket's review through a deep link, and the
 * other opens the user settings through the settings icon. The tests cover comments, documents, a
 * refused file kind, settings, outgoing links and mail, a change of region, data and account
 * deletion, and logging out.
 */
using System;
using System.IO;
using System.Linq;
using Pelvilix.Services.Contracts;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using Xunit;
using DependencyService = Pelvilix.Services.DependencyService;

namespace VelvaVan.Tests.UI
{
    /// <summary>
    /// Following a submitted request up and the account screens, each
    /// from the start of the real App against the backend stand-in.
    /// </summary>
    public class FollowUpAndAccountTests
    {
        /// <summary>
        /// Resolves from the container of the App that is running now.
        /// </summary>
        private static T Get<T>() where T : class => DependencyService.Instance.Get<T>();

        /// <summary>
        /// "Level 2 pipe penetrations", a received request with a document and comments.
        /// </summary>
        private static readonly Guid csTicket = Guid.Parse("17939a5d-14d5-40a1-8b15-bc9f9a12c7ae");

        /// <summary>
        /// The shell must be open before the link, which names the ticket by its ID and leads to
        /// its review page.
        /// </summary>
        private static void OpenTheReview(AppRun app)
        {
            StartUpTests.OpenTheShell(app);
            app.Screen.Link("https://constructionplatform.vendor.example/microapp/profservice/details/" + csTicket);
            app.Screen.WaitFor("== ReviewPage");
        }

        private static void OpenTheSettings(AppRun app)
        {
            StartUpTests.OpenTheShell(app);
            app.Screen.Tap("settings.svg");
            app.Screen.WaitFor("(UserSettingsView)");
        }

        [Fact]
        public void TheReviewOpensTheCommentsWhichAreReadAndAnswered()
        {
            using var app = AppRun.Start();
            OpenTheReview(app);
            Assert.Contains("Pipes run through the 2-hour floor.", app.Screen.Read());

            app.Screen.Tap("discussion.svg");
            app.Screen.WaitFor("Is a sleeve needed for the 4 in. pipes?");
            app.Screen.Type(5, "Thanks, noted.");
            app.Screen.Tap("sendmessage.svg");

            app.Screen.WaitFor("Thanks, noted.");
            // The answer reached the server under this ticket's discussion.
            Assert.Contains(Backend.Server.State.Comments, x => x.DiscussionId == csTicket && x.Text == "Thanks, noted.");
            // The local store holds three comments for the ticket, every one marked read once the
            // discussion was opened.
            var stored = app.Invoke(() => Get<IDomainEntitiesService>().GetItemsAsync<Comment>(x => x.DiscussionId == csTicket).Result);
            Assert.Equal(3, stored.Count);
            Assert.All(stored, x => Assert.True(x.WasRead));
        }

        [Fact]
        public void TheDocumentsTabListsUploadsDownloadsAndDeletes()
        {
            using var app = AppRun.Start();
            OpenTheReview(app);
            app.Screen.Tap("document.svg");
            app.Screen.WaitFor("annular-space-notes.txt");

            app.Screen.Tap("ellipsismenu.svg");
            // The download lands in the App's data folder with the bytes of the first version of
            // the ticket's seeded document.
            app.Screen.Tap("fs_s.pdf_viewer.download");
            var seed = Backend.Server.State.Documents.Single(x => x.ParentId == csTicket);
            Assert.Equal(seed.Versions[0].Content, File.ReadAllBytes(Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "annular-space-notes.txt")));

            var file = Path.Combine(Xamarin.Essentials.FileSystem.CacheDirectory, "riser-notes.pdf");
            // A small PDF in the cache folder becomes the next file the picker returns.
            File.WriteAllText(file, "%PDF-1.4 riser notes");
            app.Screen.SetNextFile(file);
            app.Screen.Tap("ADDDOCUMENTBUTTON");
            app.Screen.Tap("ej.buttons.mob_select");
            app.Screen.WaitFor("riser-notes.pdf");
            // The upload reaches the server under this ticket.
            Assert.Contains(Backend.Server.State.Documents, x => x.ParentId == csTicket && x.Name == "riser-notes.pdf");

            app.Screen.Tap("ellipsismenu.svg");
            app.Screen.Tap("fs_s.remove");
            // Removal is confirmed, and the document disappears both from the screen and from the
            // server.
            app.Screen.Tap("ej.buttons.mob_remove");
            Assert.DoesNotContain("riser-notes.pdf", app.Screen.Read());
            Assert.DoesNotContain(Backend.Server.State.Documents, x => x.Name == "riser-notes.pdf");
        }

        [Fact]
        public void AFileOfAKindNotTakenIsRefusedWithANotice()
        {
            using var app = AppRun.Start();
            OpenTheReview(app);
            app.Screen.Tap("document.svg");
            app.Screen.WaitFor("annular-space-notes.txt");

            var file = Path.Combine(Xamarin.Essentials.FileSystem.CacheDirectory, "notes.txt");
            File.WriteAllText(file, "notes");
            app.Screen.SetNextFile(file);
            app.Screen.Tap("ADDDOCUMENTBUTTON");
            app.Screen.Tap("ej.buttons.mob_select");

            Assert.Contains("ExtentionLabel", app.Screen.WaitFor("ExtentionLabel"));
            // After the refusal the server still holds only the ticket's seeded document.
            Assert.Single(Backend.Server.State.Documents, x => x.ParentId == csTicket);
        }

        [Fact]
        public void SettingsAreSavedOnBackAndTheLanguageAppliesAtOnce()
        {
            using var app = AppRun.Start();
            OpenTheSettings(app);

            app.Screen.Tap("Language");
            app.Screen.Tap("German - Deutsch");
            // The German texts show at once, before leaving the settings.
            Assert.Contains("Zeitzone", app.Screen.WaitFor("Einstellungen"));
            app.Screen.Tap("Zeitzone");
            app.Screen.Tap("US - Eastern Time");

            app.Screen.Tap("arrowbackward.svg");
            app.Screen.WaitFor("== HomePage");
            // Only going back saves the settings. The server then holds "de" as the language and
            // "US/Eastern" as the time zone.
            var saved = Backend.Server.State.User.Settings.Settings.ToDictionary(x => x.Key.ToString(), x => x.Value.ToString());
            Assert.Equal("de", saved["language"]);
            Assert.Equal("US/Eastern", saved["timezone"]);
        }

        [Fact]
        public void TheLinksAndTheLogsGoToTheBrowserAndTheMail()
        {
            var output = new StringWriter();
            // Platform.Output captures what the App hands to the browser and to the mail composer.
            // It is reset in finally, and the App is disposed inside the try before that.
            Xamarin.Essentials.Platform.Output = output;
            try
            {
                using var app = AppRun.Start();
                OpenTheSettings(app);

                app.Screen.Tap("csSendLogs");
                app.Screen.Tap("Terms and policies");
                app.Screen.Tap("DatarightsLabel");
            }
            finally
            {
                Xamarin.Essentials.Platform.Output = null;
            }

            var requests = output.ToString();
            // Sending the logs composes a mail, and the two legal links open their pages in the
            // browser.
            Assert.Contains("compose e-mail to support@mail.example", requests);
            Assert.Contains("/US/en/company/legal-and-footer-information/privacy-policy.html", requests);
            Assert.Contains("/US/en/company/legal-and-footer-information/data-subject-right-request.html", requests);
        }

        /// <summary>
        /// From the settings of the results, once a solution is saved to a project.
        /// </summary>
        [Fact]
        public void AnotherRegionLogsOutAndOpensTheShellOfThatRegion()
        {
            using var app = AppRun.Start();
            StartUpTests.OpenTheShell(app);
            // A solution is first saved to a project, so that the results page and its settings
            // can be reached.
            app.Screen.Tap("csAddFSSystems");
            app.Screen.WaitFor("Metallic Pipe");
            app.Screen.Tap("Metallic Pipe");
            app.Screen.WaitFor("VIEW RESULTS");
            app.Screen.Tap("VIEW RESULTS");
            app.Screen.Tap(SearchTests.Target(app.Screen.WaitFor("WL-1101"), "check box: off"));
            app.Screen.WaitFor("Save solutions (1)");
            app.Screen.Tap(SearchTests.Next(app.Screen.Read()));
            app.Screen.WaitFor("Riverside Medical Center");
            app.Screen.Tap("Save");
            app.Screen.WaitFor("== ManageAssetsPage");
            app.Screen.Tap("tab csAddFSSystems");
            // The results' second button: its settings.
            app.Screen.WaitFor("(SearchResultView)");
            app.Screen.Tap("2");
            app.Screen.WaitFor("(UserSettingsView)");

            // Choosing another region and going back logs out and opens that region's shell.
            app.Screen.Tap("Germany");
            app.Screen.Tap("arrowbackward.svg");

            Assert.DoesNotContain("HomePage", app.Screen.WaitFor("(SearchPage)"));
            Assert.Contains("Linear Joint", app.Screen.WaitFor("Pipe Penetration"));
            // The server keeps DE as the workflow region.
            Assert.Contains(Backend.Server.State.User.Settings.Settings, x => x.Key.ToString() == "workflowRegion" && x.Value.ToString() == "DE");
        }

        [Fact]
        public void DeletingTheDataConfirmsTellsAndGoesBack()
        {
            using var app = AppRun.Start();
            OpenTheSettings(app);

            app.Screen.Tap("fs_mobile.delete_account_and_data");
            app.Screen.Tap("fs_mobile.delete_my_fs_data");
            app.Screen.Tap("fs_mobile.delete_data");
            // After data deletion is confirmed and acknowledged, the user settings are shown
            // again.
            app.Screen.Tap("OK");
            Assert.StartsWith("== csEngineeringJudgementComponentVersion (UserSettingsView)", app.Screen.Read());

            app.Screen.Tap("fs_mobile.delete_account_and_data");
            // Account deletion first warns that it cannot be undone, then describes the process,
            // and then returns to the home page.
            app.Screen.Tap("fs_mobile.delete_account_with_elteza");
            Assert.Contains("fs_mobile.action_can_not_undone", app.Screen.Read());
            app.Screen.Tap("fs_mobile.delete_data");
            Assert.Contains("fs_mobile.deletion_process_description", app.Screen.Read());
            app.Screen.Tap("OK");
            Assert.StartsWith("== HomePage", app.Screen.Read());
        }

        /// <summary>
        /// The sign-in service refuses the app once the user has logged out, so the sign-in step
        /// stays on the screen (with its retry).
        /// </summary>
        [Fact]
        public void LogOutTruncatesTheStoreEndsTheSessionRevokesTheTokenAndShowsTheSignIn()
        {
            using var app = AppRun.Start();
            OpenTheSettings(app);
            // The token is kept so the test can check afterwards that the server revoked it.
            var token = Get<IApplicationSettingsService>().AccessToken;
            // The store holds projects before the logout, so the empty list at the end shows that
            // it was truncated.
            Assert.NotEmpty(app.Invoke(() => Get<IDomainEntitiesService>().GetItemsAsync<Project>().Result));

            app.Screen.Tap("Log out");
            // Changed after Log out is tapped but before it is confirmed.
            Backend.Server.State.Config.ClientId = "another-app";
            app.Screen.Tap("sharing.modal.yes");

            Assert.StartsWith("== UsersLoginView", app.Screen.WaitFor("Retry"));
            // After confirming, the token is no longer valid, no session is left, the App is
            // logged out and the store has no projects.
            Assert.False(Backend.Server.State.IsValidAccessToken("Bearer " + token));
            Assert.Empty(Backend.Server.State.Sessions);
            Assert.False(Get<IApplicationSettingsService>().IsLoggedIn);
            Assert.Empty(app.Invoke(() => Get<IDomainEntitiesService>().GetItemsAsync<Project>().Result));
        }
    }
}
