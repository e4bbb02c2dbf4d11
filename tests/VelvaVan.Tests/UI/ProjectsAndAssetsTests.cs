using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;
using VelvaVan.Core.Models.App.Arguments;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.ViewModels;
using Xamarin.Essentials;
using Xunit;

namespace VelvaVan.Tests.UI
{
    /// <summary>
    /// Projects and the saved assets, each from the start of the real App against the
    /// backend stand-in: the project dialog, a new project and its contact look-up, the saved
    /// solutions and their actions, and the professional-service requests' list.
    /// </summary>
    public class ProjectsAndAssetsTests
    {
        private const string csRiverside = "c90562d5-8d1e-4cf3-a7b0-fb60fd802a5c";
        private const string csQuestion = "22e0679e-6352-4671-bf14-f923b2163d70";
        private const string csWL1101 = "d7fadb1d-a0cf-41f9-b034-39c23fa82869";
        private const string csWL1104 = "1c29b259-6285-4035-869b-d5f7a28b27f5";

        #region Helpers

        /// <summary>
        /// The number the screen gives the first tappable whose caption holds the text.
        /// </summary>
        private static int Number(string screen, string caption)
        {
            return int.Parse(Regex.Match(screen, $@"\[(\d+)\] [^\n]*{Regex.Escape(caption)}").Groups[1].Value);
        }

        /// <summary>
        /// The shell's Manage assets tab, on the saved solutions of the newest project.
        /// </summary>
        private static string OpenTheSolutions(AppRun app)
        {
            StartUpTests.OpenTheShell(app);
            app.Screen.Tap("tab csManageAssets");
            app.Screen.WaitFor("#10041");
            app.Screen.Tap("csSolutionsTab");
            app.Screen.Tap("csRefresh");
            return app.Screen.WaitFor("WL-1101");
        }

        private static T ViewModel<T>(AppRun app) where T : class => app.Invoke(() => app.Screen.Page.BindingContext as T);

        #endregion

        #region Project dialog

        [Fact]
        public void TheProjectDialogSearchesAndHandsBackTheUnassignedChoice()
        {
            using var app = AppRun.Start();
            OpenTheSolutions(app);

            app.Screen.Tap("csSelectProject");
            var screen = app.Screen.WaitFor("== side_menu.navigation.projects");
            app.Screen.Type(Number(screen, "search bar"), "harb");
            screen = app.Screen.Read();
            Assert.Contains("Harbor Point Offices", screen);
            Assert.DoesNotContain("Riverside Medical Center", screen);

            app.Screen.Tap("csUntitled");
            app.Screen.Tap("csBack");

            screen = app.Screen.WaitFor("WL-1104");
            Assert.Contains("fs_mobile.csUntitled", screen);
            Assert.DoesNotContain("WL-1101", screen);
        }

        /// <summary>
        /// Z-A puts Riverside before Harbor; the search still filters once the sort dialog is gone,
        /// and a refresh brings the projects the server has now and keeps the search.
        /// </summary>
        [Fact]
        public void TheDialogSortsRefreshesAndKeepsItsSearch()
        {
            using var app = AppRun.Start();
            OpenTheSolutions(app);
            app.Screen.Tap("csSelectProject");
            app.Screen.WaitFor("== side_menu.navigation.projects");

            app.Screen.Tap("csSortBy");
            app.Screen.Tap("Name Z-A");
            app.Screen.Tap("1");
            var screen = app.Screen.WaitFor("sortactive");
            Assert.True(screen.IndexOf("Riverside Medical Center") < screen.IndexOf("Harbor Point Offices"));

            // A refresh asked for while the sort's own runs is not run again.
            System.Threading.SpinWait.SpinUntil(() => !ViewModel<SelectProjectUserDialogViewModel>(app).IsRefreshing, 10000);
            app.Screen.Type(Number(screen, "search bar"), "harbor");
            var harbor = Backend.Server.State.Workspace.Projects.First(x => x.Name == "Harbor Point Offices");
            var copy = JObject.FromObject(harbor).ToObject<Backend.StoredProject>();
            copy.ID = Guid.NewGuid();
            copy.Name = "Harbor Tower";
            Backend.Server.State.Workspace.Projects.Add(copy);
            app.Screen.Tap("csRefresh");

            screen = app.Screen.WaitFor("Harbor Tower");
            Assert.Contains("Harbor Point Offices", screen);
            Assert.DoesNotContain("Riverside Medical Center", screen);
        }

        #endregion

        #region New project and its contact

        /// <summary>
        /// From the dialog's add: name, address and contact, then the dialog shows the new project
        /// chosen, which the backend holds.
        /// </summary>
        [Fact]
        public void ANewProjectMadeInThreeStepsIsChosenInTheDialogThatOpenedIt()
        {
            using var app = AppRun.Start();
            StartUpTests.OpenTheShell(app);
            app.Screen.Tap("tab csManageAssets");
            app.Screen.WaitFor("#10041");
            app.Screen.Tap("csSelectProject");
            app.Screen.Tap("csAddProject");

            var screen = app.Screen.WaitFor("project.edit-project.name-label");
            app.Screen.Type(Number(screen, "name-label"), "Harbor Tower");
            app.Screen.Tap("ej.buttons.next");
            screen = app.Screen.WaitFor("address-1-label");
            app.Screen.Type(Number(screen, "address-1-label"), "1 Harbor Way");
            app.Screen.Type(Number(screen, "city-label"), "Boston");
            app.Screen.Tap("ej.buttons.next");
            screen = app.Screen.WaitFor("contact_person.phone");
            app.Screen.Type(Number(screen, "contact_person.phone"), "469 555 0187");
            app.Screen.Tap("assignment_modal.add_project");

            screen = app.Screen.WaitFor("== side_menu.navigation.projects");
            Assert.Matches(@"- \[\d+\] Harbor Tower\r?\n.*\r?\n.*radio button: on", screen);
            var project = Backend.Server.State.Workspace.Projects.Single(x => x.Name == "Harbor Tower");
            Assert.Equal("Boston", project.City);
        }

        /// <summary>
        /// An internal user looks the contact up by e-mail: the suggestion picked fills the
        /// contact step's e-mail, name and phone code.
        /// </summary>
        [Fact]
        public void AContactLookedUpFillsTheContactStep()
        {
            using var app = AppRun.Start(state => state.User.Information.email = "sam.ortiz@vendor.example");
            StartUpTests.OpenTheShell(app);
            app.Screen.Tap("tab csManageAssets");
            app.Screen.WaitFor("#10041");
            app.Screen.Tap("csSelectProject");
            app.Screen.Tap("csAddProject");
            app.Screen.WaitFor("project.edit-project.name-label");
            RequestWizardTests.Next(app, "address-1-label");
            app.Screen.Tap("ej.buttons.next");
            var screen = app.Screen.WaitFor("contact_person.email");

            app.Screen.Tap(Number(screen, "contact_person.email").ToString());
            screen = app.Screen.WaitFor("== CCMSContactDetailsView");
            app.Screen.Type(Number(screen, "search bar"), "jordan.lee@buildright.example");
            app.Screen.Tap(Number(app.Screen.WaitFor("BuildRight Contractors Inc."), "Jordan Lee").ToString());
            app.Screen.Tap("ej.buttons.next");

            screen = app.Screen.WaitFor("contact_person.name\": Jordan Lee");
            Assert.Contains("contact_person.email\": jordan.lee@buildright.example", screen);
            Assert.Contains("US +1", screen);
            Assert.Contains("469 555 0187", screen);
        }

        #endregion

        #region Saved solutions

        /// <summary>
        /// A level shows the solutions under it; unassigned shows those under no project, also once
        /// refreshed from the server.
        /// </summary>
        [Fact]
        public void TheSavedSolutionsOfALevelOrUnassignedAreShown()
        {
            using var app = AppRun.Start();
            var screen = OpenTheSolutions(app);
            Assert.DoesNotContain("WL-1104", screen);

            app.Screen.Tap("csSelectProject");
            app.Screen.WaitFor("== side_menu.navigation.projects");
            app.Screen.Tap("Riverside Medical Center | image");
            app.Screen.Tap((Number(app.Screen.Read(), "Level 1") + 1).ToString());
            app.Screen.Tap("csBack");
            screen = app.Screen.WaitFor("Riverside Medical Center / Level 1");
            Assert.Contains("WL-1101", screen);

            app.Screen.Tap("csSelectProject");
            app.Screen.Tap("csUntitled");
            app.Screen.Tap("csBack");
            screen = app.Screen.WaitFor("WL-1104");
            Assert.DoesNotContain("WL-1101", screen);

            // The refresh puts up a new list once the server has answered.
            var page = ViewModel<ManageAssetsPageViewModel>(app);
            var shown = page.SolutionItems;
            app.Screen.Tap("csRefresh");
            Assert.True(System.Threading.SpinWait.SpinUntil(() => page.SolutionItems != shown, 10000));
            Assert.DoesNotContain("WL-1101", app.Screen.WaitFor("WL-1104"));
        }

        /// <summary>
        /// The checked unassigned solution's documents are downloaded, and it goes to the project
        /// picked, whose solutions sort by name; both checked are deleted, and the floating add
        /// button comes back with its add image.
        /// </summary>
        [Fact]
        public void CheckedSolutionsAreAssignedToAProjectAndTheirDocumentsDownloaded()
        {
            using var app = AppRun.Start();
            OpenTheSolutions(app);
            // The floating menu opened and closed again.
            app.Screen.Tap("csFloatingButton");
            app.Screen.Tap("csFloatingButton");
            app.Screen.Tap("csSelectProject");
            app.Screen.Tap("csUntitled");
            app.Screen.Tap("csBack");
            var screen = app.Screen.WaitFor("WL-1104");

            app.Screen.Tap(Number(screen, "check box").ToString());
            app.Screen.Tap("csDownloadSelected");
            Assert.True(File.Exists(Path.Combine(FileSystem.AppDataDirectory, "Download", "WL-1104.pdf")));
            // The rows stay locked while the download's message shows.
            System.Threading.SpinWait.SpinUntil(() => !app.Screen.Read().Contains("check box: off (disabled)"), 10000);

            app.Screen.Tap(Number(app.Screen.Read(), "check box").ToString());
            app.Screen.Tap("csAssignSelected");
            app.Screen.WaitFor("== side_menu.navigation.projects");
            app.Screen.Tap("Riverside Medical Center");
            app.Screen.Tap("csOk");

            screen = app.Screen.WaitFor("WL-1104");
            Assert.Contains("WL-1101", screen);
            Assert.Equal(Guid.Parse(csRiverside), Backend.Server.State.Workspace.Hierarchy.Single(x => x.Id == Guid.Parse(csWL1104)).TreeId);

            app.Screen.Tap("csSortBy");
            app.Screen.Tap("Name Z-A");
            app.Screen.Tap("1");
            screen = app.Screen.WaitFor("sortactive");
            Assert.True(screen.IndexOf("WL-1104") < screen.IndexOf("WL-1101"));

            app.Screen.Tap(Number(screen, "check box").ToString());
            app.Screen.Tap(Number(app.Screen.Read(), "check box: off").ToString());
            Assert.DoesNotContain("fab_add.svg", app.Screen.Read());
            app.Screen.Tap("csDeleteSelected");
            app.Screen.Tap(Number(app.Screen.WaitFor("DoyouwanttodeleteSolutionLabel"), "solution_details.delete").ToString());
            Assert.DoesNotContain("WL-1101", app.Screen.WaitFor("fab_add.svg"));
        }

        /// <summary>
        /// A solution's PDF opens; a swipe removes it with undo and the undo brings it back; the
        /// delete, once confirmed, removes it on the server.
        /// </summary>
        [Fact]
        public void ASolutionOpensItsPdfAndIsDeletedWithUndoOrConfirmation()
        {
            using var app = AppRun.Start();
            var device = new StringWriter();
            Platform.Output = device;
            OpenTheSolutions(app);

            app.Screen.Tap("image resource://velvavan.ui.resources.images.documentpdf.svg/ | application.system_trade");
            Assert.Contains("WL-1101-trade.pdf", device.ToString());

            app.Screen.Tap("swipe left");
            var screen = app.Screen.WaitFor("fs_mobile.solution_removed");
            Assert.DoesNotContain("WL-1101", screen);
            app.Screen.Tap("fs_s.solution_details.toast_messages.undo");
            app.Screen.WaitFor("WL-1101");

            // The row, the swipe menu's strip, then its delete panel.
            app.Screen.Tap((Number(app.Screen.Read(), "delete.svg/ | fs_s.remove") + 2).ToString());
            app.Screen.Tap(Number(app.Screen.WaitFor("DoyouwanttodeleteSolutionLabel"), "solution_details.delete").ToString());

            Assert.DoesNotContain("WL-1101", app.Screen.Read());
            Assert.DoesNotContain(Backend.Server.State.Workspace.Solutions, x => x.IdJson == Guid.Parse(csWL1101));
        }

        [Fact]
        public void TheSolutionDetailsShowItsProductsAndOpenItsDocument()
        {
            using var app = AppRun.Start();
            var device = new StringWriter();
            Platform.Output = device;
            OpenTheSolutions(app);

            app.Screen.Tap("WL-1101");
            var screen = app.Screen.WaitFor("== fs_s.typical");
            Assert.Contains("Mineral Wool Backing", screen);
            app.Screen.Tap("application.system_ul");

            Assert.Contains(Path.Combine("Download", "WL-1101.pdf"), device.ToString());
        }

        #endregion

        #region Professional-service requests

        /// <summary>
        /// The requests of the newest project, opened while the first synchronization runs: no row
        /// stays loading (each shows its menu, #10042 its unread badge); without the EJs once
        /// filtered; by name A-Z; and, once refreshed, with the server's new state.
        /// </summary>
        [Fact]
        public void TheRequestsAreFilteredSortedAndRefreshed()
        {
            using var app = AppRun.Start();
            StartUpTests.OpenTheShell(app);
            app.Screen.Tap("tab csManageAssets");
            var screen = app.Screen.WaitFor("ellipsismenu.svg/ | 1");
            Assert.DoesNotContain("SvgImageButton", screen);

            app.Screen.Tap("csFilterBy");
            screen = app.Screen.WaitFor("== fs_s.additional-filters.filter");
            Assert.Matches(@"Engineering judgement\r?\n\[\d+\] check box: on", screen);
            app.Screen.Tap((Number(screen, "Engineering judgement") + 1).ToString());
            app.Screen.Tap("1");
            screen = app.Screen.WaitFor("filteractive");
            Assert.Contains("Sealant for cable bundles", screen);
            Assert.DoesNotContain("Level 2 pipe penetrations", screen);

            app.Screen.Tap("csFilterBy");
            screen = app.Screen.WaitFor("== fs_s.additional-filters.filter");
            app.Screen.Tap((Number(screen, "Engineering judgement") + 1).ToString());
            app.Screen.Tap("1");
            app.Screen.Tap("csSortBy");
            app.Screen.Tap("Name A-Z");
            app.Screen.Tap("1");
            screen = app.Screen.WaitFor("Level 2 pipe penetrations");
            Assert.True(screen.IndexOf("East facade") < screen.IndexOf("Head-of-wall") && screen.IndexOf("Head-of-wall") < screen.IndexOf("Sealant"));

            Backend.Server.State.Tickets.First(x => x.Name == "East facade perimeter joint").State = "received";
            app.Screen.Tap("csRefresh");
            app.Screen.WaitFor("East facade perimeter joint | project_page.tickets.state.ej.Received");

            // A refresh whose project requests fail on the server keeps the projects on the phone.
            var store = global::Pelvilix.Services.DependencyService.Instance.Get<IDomainEntitiesService>();
            var stored = app.Invoke(() => store.GetItemsWithoutChildrenAsync<Project>().Result.Count);
            Backend.Server.State.Workspace.Projects = null;
            app.Screen.Tap("csRefresh");
            Assert.Equal(stored, app.Invoke(() => store.GetItemsWithoutChildrenAsync<Project>().Result.Count));
        }

        /// <summary>
        /// A project of 25 requests shows 20, and the rest once the list nears its end.
        /// </summary>
        [Fact]
        public void TheRequestsComeTwentyAtATime()
        {
            using var app = AppRun.Start(state =>
            {
                var question = state.Tickets.First(x => x.Id == Guid.Parse(csQuestion));
                foreach (var i in Enumerable.Range(1, 21))
                {
                    var ticket = JObject.FromObject(question).ToObject<Backend.Ticket>();
                    ticket.Id = Guid.NewGuid();
                    ticket.Name = $"Question {i}";
                    state.Tickets.Add(ticket);
                    state.Workspace.Hierarchy.Add(new Backend.HierarchyNode { Id = ticket.Id, TreeId = Guid.Parse(csRiverside), ParentId = Guid.Parse(csRiverside), EntityType = enEntityType.ProfService, EntityName = ticket.Name });
                }
            });
            StartUpTests.OpenTheShell(app);
            app.Screen.Tap("tab csManageAssets");
            // The copies are alike in their dates, so which of them come first is not given.
            app.Screen.WaitFor("| Question ");

            var page = ViewModel<ManageAssetsPageViewModel>(app);
            Assert.Equal(20, page.Items.Count);
            app.Invoke(() => page.RemainingItemsThresholdReachedCommand.ExecuteAsync());
            app.Screen.WaitFor("Head-of-wall joints");
            Assert.Equal(25, page.Items.Count);
        }

        /// <summary>
        /// From a request's menu: a duplicate goes to the project picked, a revision is asked of the
        /// server and edited as its new ticket, a resend leaves the external error.
        /// </summary>
        [Fact]
        public void ARequestIsDuplicatedRevisedOrResent()
        {
            using var app = AppRun.Start();
            StartUpTests.OpenTheShell(app);
            app.Screen.Tap("tab csManageAssets");
            var screen = app.Screen.WaitFor("#10042");
            var complete = Number(screen, "#10042") + 2;

            app.Screen.Tap(complete.ToString());
            app.Screen.Tap("ej.buttons.mob_copy");
            app.Screen.Tap("Riverside Medical Center");
            app.Screen.Tap("csOk");
            app.Screen.WaitFor("== CreateProfessionalServicePage");
            var args = ViewModel<CreateProfessionalServiceViewModel>(app).Model;
            Assert.Equal((enAction.Duplicate, "Head-of-wall joints"), (args.ActionState, args.ProfessionalServiceInfo.TicketName));

            app.Screen.Back();
            app.Screen.Tap(Number(app.Screen.WaitFor("#10042"), "#10042") + 2 + "");
            app.Screen.Tap("csRevise");
            app.Screen.WaitFor("== CreateProfessionalServicePage");
            args = ViewModel<CreateProfessionalServiceViewModel>(app).Model;
            var revision = Backend.Server.State.Tickets.Single(x => x.Type == "revision");
            Assert.Equal((enAction.Edit, enProfessionalServicesType.RevisionEJ, revision.Id), (args.ActionState, args.ProfessionalServiceType, args.ProfessionalServiceInfo.ID));

            app.Screen.Back();
            screen = app.Screen.WaitFor("#10043");
            app.Screen.Tap((Number(screen, "#10043") + 3).ToString());
            app.Screen.Tap("ej.buttons.resend");
            Assert.Equal("received", Backend.Server.State.Tickets.Single(x => x.SerialId == "10043").State);
        }

        /// <summary>
        /// The resend button of a row in error sends it again; the row then shows the new status
        /// and no longer offers the resend.
        /// </summary>
        [Fact]
        public void TheRowsResendButtonShowsTheNewStatusInItsPlace()
        {
            using var app = AppRun.Start();
            StartUpTests.OpenTheShell(app);
            app.Screen.Tap("tab csManageAssets");
            var screen = app.Screen.WaitFor("#10043");

            app.Screen.Tap((Number(screen, "#10043") + 2).ToString());
            screen = app.Screen.WaitFor("project_page.tickets.state.ej.Received");
            Assert.DoesNotContain("sync.svg", screen.Split('\n').Single(x => x.Contains("#10043")));
        }

        #endregion
    }
}
