/*
 * Starts the real App for each test, opens the professional-service wizard on one project and
 * drives it through the host's text screen. The wizard is reached either by a direct navigation
 * with the request's arguments or through the home menu. On the screen, fields are found by the
 * number of their last matching tappable, lists are picked, entries typed, and Next is tapped step
 * after step. Submit then reviews, submits and returns the backend's newest ticket for the test to
 * check field by field. Every helper needs a started AppRun, and OpenTheWizard opens the shell
 * first, so it must come before any step.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;
using VelvaVan.Core.Models.App.Arguments;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using DependencyService = Pelvilix.Services.DependencyService;
using Ticket = Backend.Ticket;

namespace VelvaVan.Tests.UI
{
    /// <summary>
    /// The professional-service request wizard: each kind of request filled step by
    /// step and submitted from the start of the real App, its header, and its submit offline.
    /// </summary>
    public class RequestWizardTests
    {
        /// <summary>
        /// The project each direct wizard opens on; OpenTheWizard fails unless the project
        /// service's list holds it exactly once.
        /// </summary>
        private static readonly Guid csProject = Guid.Parse("c90562d5-8d1e-4cf3-a7b0-fb60fd802a5c");

        /// <summary>
        /// Resolves from the process-wide container, which holds the services of whichever App was
        /// started last, so it is only meaningful once AppRun.Start has run.
        /// </summary>
        private static T Get<T>() where T : class => DependencyService.Instance.Get<T>();

        #region Steps

        /// <summary>
        /// The wizard of a new request of the type in Riverside Medical Center, opened from the
        /// shell as the home menu opens it once the project is picked.
        /// </summary>
        private static void OpenTheWizard(AppRun app, enProfessionalServicesType type)
        {
            StartUpTests.OpenTheShell(app);
            // The project list is awaited on a pool thread and blocked on for its result; Single
            // fails the test if the project is missing or listed twice.
            var project = Task.Run(() => Get<IProjectService>().GetProjects()).Result.Model.Single(x => x.ID == csProject);
            // The navigation runs on the App's main thread through Invoke, which also waits for
            // the screen to settle before the page is awaited.
            app.Invoke(() => Get<INavigationService>().Navigate("csProfessionalServiceView", new CreateProfessionalServiceArgs(enAction.Create, type, project) { IsCreateFromProfessionalServiceTab = false }));
            app.Screen.WaitFor("== CreateProfessionalServicePage");
        }

        /// <summary>
        /// The number of the last tappable that names the text: a step's own tappable, which
        /// names all its fields, comes before them.
        /// </summary>
        private static int Last(AppRun app, string text)
        {
            // Each screen line of the form "[n] caption" gives one match; the captions holding the
            // text are kept and the highest-placed one wins. For example, with "[4] step …
            // ej.create.f_rating" and "[9] ej.create.f_rating | …" this returns 9. If no caption
            // holds the text, Last throws and the test fails.
            return Regex.Matches(app.Screen.Read(), @"^\[(\d+)\] (.*?)\r?$", RegexOptions.Multiline).Where(x => x.Groups[2].Value.Contains(text)).Select(x => int.Parse(x.Groups[1].Value)).Last();
        }

        private static void Pick(AppRun app, string field, string option)
        {
            // The last match is the field's own tappable, not the step's, which names the field
            // too.
            app.Screen.Tap(Last(app, field).ToString());
            // The list's items show once the list has its options (a tap before would be lost).
            app.Screen.WaitFor("SelectDropDownOptionView");
            // Waiting for item "- [2]" makes sure the options have rendered before the option's
            // caption is tapped.
            app.Screen.WaitFor("- [2]");
            app.Screen.Tap(option);
            // Back on the wizard page, so the next Last reads the wizard's screen and not the
            // list's.
            app.Screen.WaitFor("== CreateProfessionalServicePage");
        }

        private static void Enter(AppRun app, string field, string text)
        {
            // Quoting the key matches it only as a whole label, not as the start of a longer key.
            app.Screen.Type(Last(app, $"\"{field}\""), text);
        }

        /// <summary>
        /// A new file picked through the action sheet that the opener opens; its name.
        /// </summary>
        private static string Attach(AppRun app, string opener, string extension)
        {
            // A fresh name per attachment, so the WaitFor below can only be satisfied by this
            // file.
            var name = Guid.NewGuid() + extension;
            System.IO.File.WriteAllText(System.IO.Path.Combine(System.IO.Path.GetTempPath(), name), "plan of the riser");
            app.Screen.SetNextFile(System.IO.Path.Combine(System.IO.Path.GetTempPath(), name));
            app.Screen.Tap(opener);
            // The sheet opens with its first choice already on, and the select is tapped only
            // after that.
            app.Screen.WaitFor("radio button: on");
            app.Screen.Tap("ej.buttons.mob_select");
            app.Screen.WaitFor(name);
            return name;
        }

        /// <summary>
        /// Next (or Review) until the next step shows; Next takes no second tap for a moment.
        /// </summary>
        internal static void Next(AppRun app, string shows, string button = "ej.buttons.next")
        {
            // The button is tapped once. The wait is for the next step's text, not merely for the
            // tap to return.
            app.Screen.Tap(button);
            app.Screen.WaitFor(shows);
            Thread.Sleep(300);
        }

        /// <summary>
        /// The contact step (the signed-in customer is the contact), then the assembly details of
        /// an engineering judgement.
        /// </summary>
        private static void StartAnEngineeringJudgement(AppRun app, string applicationType, string next)
        {
            // From the contact step, which needs no input, to the application type.
            Next(app, "ej.create.application_type");
            Pick(app, "ej.create.application_type", applicationType);
            // The step after the application type differs by type, so the caller names the text
            // that shows it.
            Next(app, next);
        }

        /// <summary>
        /// Comments, review and submit; the request the backend received.
        /// </summary>
        private static Ticket Submit(AppRun app, string shows, string comments = "Level 2, east shaft", string commentsField = "ej.create.additional_comments_placeholder")
        {
            Enter(app, commentsField, comments);
            // Review is tapped in place of Next, and the review step must show the comments typed.
            Next(app, "ej.steps.review_submit.name", "ej.buttons.review");
            Assert.Contains(comments, app.Screen.Read());
            app.Screen.Tap("ej.buttons.submit");
            app.Screen.WaitFor(shows);
            // The backend's newest ticket is taken as the one this submit created.
            var ticket = Backend.Server.State.Tickets.Last();
            Assert.Equal("received", ticket.State);
            Assert.Equal(comments, (string)ticket.DataContext["comments"]);
            return ticket;
        }

        #endregion

        [Fact]
        public void APenetrationJudgementIsFilledStepByStepAndSubmitted()
        {
            using var app = AppRun.Start();
            OpenTheWizard(app, enProfessionalServicesType.EJ);

            StartAnEngineeringJudgement(app, "ej.create.penetration", "ej.create.f_rating");
            Pick(app, "ej.create.f_rating", "ej.create.rating_type.rating_2");
            Next(app, "ej.create.l_rating");
            // Turns the L-rating on, which the penetrationLRating assertion below checks.
            app.Screen.Tap(Last(app, "ej.create.l_rating").ToString());
            Next(app, "ej.create.penetration_type_2");
            // Next with no penetration type picked stays on the step and shows the required error.
            app.Screen.Tap("ej.buttons.next");
            Assert.Contains("ej.create.error.generic.required", app.Screen.Read());
            // Lets the button take taps again before the pick and the next Next.
            Thread.Sleep(300);
            Pick(app, "ej.create.penetration_type_2", "ej.create.through_penetration");
            Pick(app, "ej.create.penetrant.category", "ej.create.penetrant.metallic");
            // The bars bound the caption, so only a tappable with this exact caption segment
            // matches.
            Pick(app, "| ej.create.penetrant.metallic |", "ej.create.penetrant_metallic.steel_pipe");
            Enter(app, "ej.create.max_penetrant_size", "4 in");
            Pick(app, "ej.create.barrier_type_penetrations", "ej.create.gypsum_wall");
            Enter(app, "ej.create.min_assembly_thickness", "5/8 in");
            Pick(app, "ej.create.opening_type.title", "ej.create.opening_type.round");
            Enter(app, "ej.create.diameter_opening", "5 in");
            Next(app, "ej.create.additional_comments_placeholder");
            var ticket = Submit(app, "== SummaryProfessionalServicePage");

            Assert.Equal("penetration", (string)ticket.DataContext["applicationType"]);
            Assert.Equal("f_rating_2", (string)ticket.DataContext["penetrationFRating"]);
            Assert.True((bool)ticket.DataContext["penetrationLRating"]);
            Assert.Equal("metallic", (string)ticket.DataContext["penetrantCategory_0"]);
            Assert.Equal("steel_pipe", (string)ticket.DataContext["penetrantMetallicPipe_0"]);
            Assert.Equal("gypsumWall", (string)ticket.DataContext["barrierType"]);
            Assert.Equal("5 in", (string)ticket.DataContext["diameterOpening"]);
        }

        [Fact]
        public void AJointJudgementIsFilledStepByStepAndSubmitted()
        {
            using var app = AppRun.Start();
            OpenTheWizard(app, enProfessionalServicesType.EJ);

            StartAnEngineeringJudgement(app, "ej.create.joint", "ej.create.f_rating");
            Pick(app, "ej.create.f_rating", "ej.create.rating_type.rating_1");
            Next(app, "ej.create.movement");
            // Turns joint movement on, which the jointMovement assertion below checks.
            app.Screen.Tap(Last(app, "ej.create.movement").ToString());
            Next(app, "ej.create.joint_type");
            Pick(app, "ej.create.joint_type", "ej.create.floor-to-floor");
            Pick(app, "ej.create.horizontal_assembly_joints_one", "ej.create.assembly_concrete_floor");
            Pick(app, "ej.create.horizontal_assembly_joints_two", "ej.create.assembly_hollow_core_floor");
            Enter(app, "ej.create.max_joint_width", "2 in");
            Next(app, "ej.create.additional_comments_placeholder");
            var ticket = Submit(app, "== SummaryProfessionalServicePage");

            Assert.Equal("joint", (string)ticket.DataContext["applicationType"]);
            Assert.True((bool)ticket.DataContext["jointMovement"]);
            Assert.Equal("floorToFloor", (string)ticket.DataContext["jointType"]);
            Assert.Equal("concreteFloor", (string)ticket.DataContext["horizontalAssemblyOne"]);
            Assert.Equal("hollowCoreFloor", (string)ticket.DataContext["horizontalAssemblyTwo"]);
            Assert.Equal("2 in", (string)ticket.DataContext["maxJointWidth"]);
        }

        [Fact]
        public void ACurtainWallJudgementIsFilledStepByStepAndSubmitted()
        {
            using var app = AppRun.Start();
            OpenTheWizard(app, enProfessionalServicesType.EJ);

            StartAnEngineeringJudgement(app, "ej.create.curtain_wall", "ej.create.f_rating");
            Pick(app, "ej.create.f_rating", "ej.create.rating_type.rating_2");
            Next(app, "ej.create.l_rating");
            // The L-rating step is passed with its default.
            Next(app, "ej.create.curtain_wall_type");
            Pick(app, "ej.create.curtain_wall_type", "ej.create.insulated_metal_panel");
            Pick(app, "ej.create.spandrel_addressing_method", "ej.create.insulated_backpan");
            Enter(app, "ej.create.max_joint_width", "4 in");
            Pick(app, "* | ej.create.horizontal_assembly_joints", "ej.create.assembly_concrete_floor");
            Next(app, "ej.create.additional_comments_placeholder");
            var ticket = Submit(app, "== SummaryProfessionalServicePage");

            Assert.Equal("curtainWall", (string)ticket.DataContext["applicationType"]);
            Assert.Equal("insulatedMetalPanel", (string)ticket.DataContext["curtainWallType"]);
            Assert.Equal("4 in", (string)ticket.DataContext["curtainWallMaxJointWidth"]);
        }

        [Fact]
        public void AnEndoShieldJudgementIsFilledStepByStepAndSubmitted()
        {
            using var app = AppRun.Start();
            OpenTheWizard(app, enProfessionalServicesType.EJ);

            // This type goes to a rating step next, not to the F-rating of the types before.
            StartAnEngineeringJudgement(app, "ej.create.endo_sheild", "* | ej.create.rating");
            Pick(app, "* | ej.create.rating", "ej.create.rating_type.rating_1");
            Next(app, "ej.create.endo_shield_application");
            Pick(app, "ej.create.endo_shield_application", "ej.create.endo_shield_application_type.circuit_protection");
            Pick(app, "ej.create.service_item", "ej.create.service_item_types.steel_pipe_conduit_tube");
            Next(app, "ej.create.add_note_placeholder");
            Enter(app, "ej.create.add_note_placeholder", "Two conduits wrapped together");
            Next(app, "ej.create.additional_comments_placeholder");
            var ticket = Submit(app, "== SummaryProfessionalServicePage");

            Assert.Equal("endoShield", (string)ticket.DataContext["applicationType"]);
            Assert.Equal("esa_circuit_protection", (string)ticket.DataContext["endoShieldApplication"]);
            Assert.Equal("st_steel_pipe_conduit_tube", (string)ticket.DataContext["serviceItem"]);
        }

        [Fact]
        public void ASteelProtectionJudgementIsFilledStepByStepAndSubmitted()
        {
            using var app = AppRun.Start();
            OpenTheWizard(app, enProfessionalServicesType.EJ);

            // Steel protection asks for its details and dimensions first and its rating after.
            StartAnEngineeringJudgement(app, "ej.create.steel_protection", "ej.create.service_item_dimensions_placeholder");
            Pick(app, "* | ej.create.application_details", "ej.create.steel_protection_application_type.primer_approval");
            Pick(app, "* | ej.create.service_item", "ej.create.steel_protection_service_item.wt_columns");
            Enter(app, "ej.create.service_item_dimensions_placeholder", "W10x49");
            // The rating step comes after the details here.
            Next(app, "* | ej.create.rating");
            Pick(app, "* | ej.create.rating", "ej.create.rating_type.rating_1_30");
            // The note step is passed empty; the following Next leads to the comments.
            Next(app, "ej.create.add_note_placeholder");
            Next(app, "ej.create.additional_comments_placeholder");
            var ticket = Submit(app, "== SummaryProfessionalServicePage");

            Assert.Equal("steelProtection", (string)ticket.DataContext["applicationType"]);
            Assert.Equal("sp_primer_approval", (string)ticket.DataContext["steelProtectionApplicationDetails"]);
            Assert.Equal("W10x49", (string)ticket.DataContext["steelProtectionServiceItemDimensions"]);
            Assert.Equal("f_rating_1_30", (string)ticket.DataContext["steelProtectionRating"]);
        }

        [Fact]
        public void ARevisionNeedsTheNumberOfTheJudgementItRevises()
        {
            using var app = AppRun.Start();
            OpenTheWizard(app, enProfessionalServicesType.RevisionEJ);

            // Without the EJ number the step does not move on and shows RequiredField.
            app.Screen.Tap("ej.buttons.next");
            Assert.Contains("RequiredField", app.Screen.Read());
            Enter(app, "ej.create.ej_number", "EJ-24-0117");
            Next(app, "ej.create.additional_comments_placeholder");
            // A revision's submit ends on the Manage assets page, not on the summary.
            var ticket = Submit(app, "== ManageAssetsPage", "Wall rating is now 2 hr");

            Assert.Equal("revision", ticket.Type);
            Assert.Equal("EJ-24-0117", (string)ticket.DataContext["ejNumber"]);
        }

        /// <summary>
        /// Started from the home menu with its type and project, Manage assets being open on
        /// that project; listed once in its requests once sent, with no refresh.
        /// </summary>
        [Fact]
        public void AQuestionStartedFromHomeNeedsItsCommentAndIsListedInItsProject()
        {
            using var app = AppRun.Start();
            StartUpTests.OpenTheShell(app);
            // Manage assets is opened first so that it is already showing the project's requests
            // when the question is sent.
            app.Screen.Tap("tab csManageAssets");
            app.Screen.WaitFor("#10043");
            app.Screen.Tap("tab fs_s.dashboard.back_home");
            // The home menu's type, then the project and Ok, open the wizard.
            app.Screen.Tap("Questions");
            app.Screen.Tap("Riverside Medical Center");
            app.Screen.Tap("csOk");
            app.Screen.WaitFor("== CreateProfessionalServicePage");

            Next(app, "ej.create.comments *");
            // With the comment empty, Review does not reach the review step.
            app.Screen.Tap("ej.buttons.review");
            Assert.DoesNotContain("ej.steps.review_submit.name", app.Screen.Read());
            var ticket = Submit(app, "== ManageAssetsPage", "Which sealant suits cable bundles?");

            Assert.Equal("questions", ticket.Type);
            // Exactly one row shows the new serial number, so sending did not add the request
            // twice.
            Assert.Single(Regex.Matches(app.Screen.WaitFor("#" + ticket.SerialId), "#" + ticket.SerialId));
        }

        [Fact]
        public void TheHeaderRenamesTheTicketAndAttachesAndRemovesDocuments()
        {
            using var app = AppRun.Start();
            OpenTheWizard(app, enProfessionalServicesType.Question);

            app.Screen.Tap("edit.svg");
            // Types into the header's last entry, which is the title being edited.
            app.Screen.Type(Last(app, "entry:"), "Sealant for the riser");
            app.Screen.Tap("EJ.BUTTONS.SAVE");
            var plan = Attach(app, "attachment.svg", ".pdf");
            var photo = Attach(app, "EJ.BUTTONS.MOB_ADD_MORE", ".jpg");
            // The photo was attached last, so the last delete belongs to its row.
            app.Screen.Tap(Last(app, "delete.svg").ToString());
            app.Screen.Tap("ej.buttons.mob_remove");
            Assert.DoesNotContain(photo, app.Screen.Read());
            app.Screen.Tap("close.svg");

            Next(app, "ej.create.comments *");
            var ticket = Submit(app, "== ManageAssetsPage", "Is the plan enough?");

            Assert.Equal("Sealant for the riser", ticket.Name);
            // Single also proves that the removed photo never reached the backend.
            var document = Backend.Server.State.Documents.Single(x => x.ParentId == ticket.Id);
            Assert.Equal(plan, document.Name);
        }

        [Fact]
        public void OfflineTheSubmittedRequestIsSavedOnThePhone()
        {
            using var app = AppRun.Start();
            OpenTheWizard(app, enProfessionalServicesType.Question);
            Next(app, "ej.create.comments *");
            Enter(app, "ej.create.additional_comments_placeholder", "Sent with no network");
            Next(app, "ej.steps.review_submit.name", "ej.buttons.review");

            // The network drops as Submit is tapped.
            app.Invoke(() =>
            {
                // Finding the button, dropping the network and running its command happen in one
                // main-thread step, so nothing runs between them. Single fails if the page has no
                // such button or more than one.
                var submit = Descendants(app.Screen.Page).OfType<Button>().Single(x => x.Text == "ej.buttons.submit");
                Connectivity.NetworkAccess = NetworkAccess.None;
                submit.Command.Execute(null);
                // Invoke needs a function, so a dummy result is returned.
                return 0;
            });

            // The request saved on the phone is looked up by the id of the backend's newest
            // ticket.
            var ticket = Backend.Server.State.Tickets.Last();
            ProfessionalServiceInfo saved = null;
            // Asks the phone's store up to 50 times, 100 ms apart, which gives the offline save
            // about five seconds to appear.
            for (var i = 0; i < 50 && saved == null; i++, Thread.Sleep(100))
                saved = app.Invoke(() => Get<IDomainEntitiesService>().GetItemAsync<ProfessionalServiceInfo>(ticket.Id).Result);
            Assert.Equal("Sent with no network", saved.Comments);
            // The backend's ticket is checked to still be in its initial state.
            Assert.Equal("initial", ticket.State);
        }

        internal static System.Collections.Generic.IEnumerable<Element> Descendants(Element element)
        {
            // Depth first, each element before its logical children. A page with no children
            // yields just the page itself.
            return new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Descendants));
        }
    }
}
