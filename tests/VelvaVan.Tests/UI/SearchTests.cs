/*
 * Drives the running app by screen text: each test signs in through the region picker and
 * onboarding, then taps captions or the bracketed numbers read from the screen dump, and waits for
 * text to appear. The helpers parse dump lines of the form "[n] caption" to find what to tap.
 * Until polls the screen for conditions that WaitFor cannot express. Assertions check both what
 * the screen shows and what the backend's state recorded: tracked events, saved solutions and
 * their hierarchy parents. The German change edits the seed, so it is handed to AppRun.Start
 * instead of being applied after launch.
 */
using System.Linq;
using System.Threading;
using Pelvilix.Services.Contracts;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using Xunit;
using DependencyService = Pelvilix.Services.DependencyService;

namespace VelvaVan.Tests.UI
{
    /// <summary>
    /// Home, search, results and saving solutions, each from the start of the real
    /// App against the backend stand-in, for the US user of the seed or a German (E3) user.
    /// </summary>
    public class SearchTests
    {
        /// <summary>
        /// Resolves from the container's static Instance, which the assertions on settings and
        /// solutions read through.
        /// </summary>
        private static T Get<T>() where T : class => DependencyService.Instance.Get<T>();

        /// <summary>
        /// The seed's user made a German one: country and workflow region DE.
        /// </summary>
        private static void German(Backend.State state)
        {
            // Sets the country in each place the seed keeps it, and leaves the other settings
            // untouched.
            state.User.MarketOrigin = "DE";
            state.User.Subscription.CountryJSON = "DE";
            // Keys are compared through ToString, so only entries whose key text is exactly
            // countryCode or workflowRegion change; if the seed lacks one of them, nothing is
            // added for it.
            foreach (var setting in state.User.Settings.Settings.Where(x => x.Key.ToString() is "countryCode" or "workflowRegion"))
            {
                setting.Value = "DE";
            }
        }

        /// <summary>
        /// From the first sign-in through the region and the onboarding to the shell's first tab.
        /// </summary>
        private static AppRun SignedIn(bool german = false)
        {
            // The German change reaches the seed through Start's callback, and US runs pass no
            // callback.
            var app = AppRun.Start(german ? German : null);
            app.Screen.WaitFor("== SelectWorkflowRegionPage");
            app.Screen.Tap(german ? "Germany" : "United States");
            app.Screen.Tap("fab_next");
            app.Screen.WaitFor("LoginCarousalView");
            // The German path skips the carousel while the US one pages on with fab_next, and the
            // two land on different first screens: the search page for DE, the home page for US.
            app.Screen.Tap(german ? "Skip" : "fab_next");
            app.Screen.WaitFor(german ? "(SearchPage)" : "== HomePage");
            return app;
        }

        /// <summary>
        /// The number of the screen's first tappable with that caption (items' own lines hold only
        /// the item's parts).
        /// </summary>
        internal static string Target(string screen, string caption)
        {
            // Trims each line of leading spaces and dashes, then takes the first one ending in "]
            // caption" and returns the text before its first ']' without the '['. For example, "
            // - [7] entry: " with the caption "entry: " yields "7". First throws when no line
            // matches, which fails the test.
            return screen.Split('\n').Select(x => x.TrimStart(' ', '-')).First(x => x.EndsWith("] " + caption)).Split(']')[0].TrimStart('[');
        }

        /// <summary>
        /// The screen once it meets the condition (within ten seconds).
        /// </summary>
        private static string Until(AppRun app, System.Func<string, bool> condition)
        {
            var screen = app.Screen.Read();
            // Reads at most 101 times with 100 ms sleeps between them, about ten seconds. The
            // condition is checked on the first read, so a screen that already meets it returns at
            // once.
            for (var i = 0; i < 100 && !condition(screen); i++)
            {
                Thread.Sleep(100);
                screen = app.Screen.Read();
            }

            // On timeout, the assertion fails with the last dump as its message, so the output
            // shows what was on screen instead.
            Assert.True(condition(screen), screen);
            return screen;
        }

        /// <summary>
        /// The results' Next: the plain button under the products.
        /// </summary>
        internal static string Next(string screen)
        {
            // Last picks the bottom-most plain Button line on the screen and returns its number.
            return screen.Split('\n').Last(x => x.EndsWith("] Button")).Split(']')[0].TrimStart('[');
        }

        /// <summary>
        /// Up to the results of Metallic Pipe, Gypsum Wall and a pipe diameter, or to what a
        /// diameter that is refused leaves shown.
        /// </summary>
        private static string GuidedSearchResults(AppRun app, string diameter, string shows = "(SearchResultView)")
        {
            app.Screen.Tap("Metallic Pipe");
            app.Screen.WaitFor("Gypsum Wall");
            app.Screen.Tap("Gypsum Wall");
            app.Screen.WaitFor("Custom value");
            app.Screen.Tap("Custom value");
            app.Screen.WaitFor("] entry");
            // The entry's number is read from the current screen rather than fixed, and parsed
            // because Type addresses controls by number.
            app.Screen.Type(int.Parse(Target(app.Screen.Read(), "entry: ")), diameter);
            app.Screen.Tap("Select");
            // Callers pass shows when they expect something other than results: a refused diameter
            // leaves the custom value page open, and a search that finds nothing shows only the
            // results header.
            return app.Screen.WaitFor(shows);
        }

        [Fact]
        public void TheHomeTileOpensTheSearchAndTheMenuAsksForTheRequestsProject()
        {
            using var app = SignedIn();

            // This tile opens the project dialog, and Back has to return to the home page before
            // the next tile is tried.
            app.Screen.Tap("Engineering judgement");
            app.Screen.WaitFor("(SelectProjectUserDialog)");
            app.Screen.Back();
            app.Screen.WaitFor("== HomePage");
            app.Screen.Tap("Fire protection");
            Assert.Contains("Metallic Pipe", app.Screen.WaitFor("(SearchPage)"));
        }

        [Fact]
        public void TheSearchStartOffersTheDirectSearchAndTheRegionsRootOptions()
        {
            using (var app = SignedIn())
            {
                app.Screen.Tap("csAddFSSystems");
                var screen = app.Screen.WaitFor("Blank Opening");
                // Cable Bundle must appear as a tappable line of its own, not just as text
                // somewhere on the screen.
                Assert.Contains(screen.Split('\n'), x => x.EndsWith("] Cable Bundle"));
                app.Screen.Tap("ContentView");
                app.Screen.WaitFor("(DirectSearchView)");
                app.Screen.Back();
                app.Screen.Tap("Metallic Pipe");
                // StartsWith checks the page heading, so the test proves the guided view opened
                // rather than Gypsum Wall showing up elsewhere.
                Assert.StartsWith("== GSView", app.Screen.WaitFor("Gypsum Wall"));
            }

            using (var app = SignedIn(german: true))
            {
                // The German user lands on the search directly; its root options hold Pipe
                // Penetration instead of Metallic Pipe.
                var screen = app.Screen.WaitFor("Linear Joint");
                Assert.Contains("Pipe Penetration", screen);
                Assert.DoesNotContain("Metallic Pipe", screen);
                // Exactly one guided-search event is tracked for the German start.
                Assert.Single(Backend.Server.State.Selector.Tracked, x => x.Event == "guided-search");
            }
        }

        [Fact]
        public void TheDirectSearchSuggestsShowsTheTakenProductAndKeepsItAsASavedSearch()
        {
            using var app = SignedIn();
            app.Screen.Tap("csAddFSSystems");
            app.Screen.WaitFor("Metallic Pipe");
            app.Screen.Tap("ContentView");
            app.Screen.WaitFor("(DirectSearchView)");

            // Control 2 is the direct search's text box, and typing into it lists the matching
            // products as suggestions.
            app.Screen.Type(2, "fireseal");
            var screen = app.Screen.WaitFor("FireSeal CC 300 Cable Collar");
            Assert.Contains("FireSeal IS 100 Intumescent Sealant", screen);
            app.Screen.Tap("FireSeal WS 200 Wrap Strip");
            screen = app.Screen.WaitFor("WL-1102");
            // Taking one product shows only its typicals, so the sealant does not appear.
            Assert.DoesNotContain("FireSeal IS 100", screen);

            app.Screen.Back();
            // Going back lists the taken product as the only previous search, and exactly one
            // direct-search event is tracked.
            screen = app.Screen.WaitFor("Previous searches: 1");
            Assert.Contains("FireSeal WS 200 Wrap Strip", screen);
            Assert.Single(Backend.Server.State.Selector.Tracked, x => x.Event == "direct-search");
        }

        [Fact]
        public void TheGuidedSearchGoesBackStartsOverAndSearchesWithTheDiameterTyped()
        {
            using var app = SignedIn();
            app.Screen.Tap("csAddFSSystems");
            app.Screen.WaitFor("Metallic Pipe");
            app.Screen.Tap("Metallic Pipe");
            app.Screen.WaitFor("Gypsum Wall");
            app.Screen.Tap("Gypsum Wall");
            app.Screen.WaitFor("Custom value");
            // The back arrow steps up one level to the wall choices, and Start over returns to the
            // root options.
            app.Screen.Tap("arrowbackward");
            Assert.Contains("Concrete Wall", app.Screen.WaitFor("Gypsum Wall"));
            app.Screen.Tap("Start over");
            Assert.Contains("Blank Opening", app.Screen.WaitFor("(SearchPage)"));

            // 12.5 is refused, so the custom value page stays shown inside the guided view.
            Assert.Contains("== GSView", GuidedSearchResults(app, "12.5", "Custom value"));
            app.Screen.Tap("Start over");
            app.Screen.WaitFor("(SearchPage)");
            // With 200, only the wrap strip is listed, together with its typical WL-1102.
            var screen = GuidedSearchResults(app, "200");
            Assert.Contains("FireSeal WS 200 Wrap Strip", screen);
            Assert.DoesNotContain("FireSeal IS 100", screen);
            Assert.Contains("WL-1102", screen);

            // Nothing found for a guided search shows no filter entry: that is the direct search's.
            app.Screen.Tap("1");
            app.Screen.Tap("Start over");
            app.Screen.WaitFor("(SearchPage)");
            // 900 finds nothing: the helper waits for the bare results header, and that screen
            // must have no entry line.
            Assert.DoesNotContain("] entry", GuidedSearchResults(app, "900", "== SearchResultView =="));
        }

        /// <summary>
        /// The menu strip's buttons are, in order: back, settings, sort, grid, list, filters. Only
        /// the grid's rows show the typical's picture with its zoom hint.
        /// </summary>
        [Fact]
        public void TheResultsNarrowByAFilterAndKeepTheLayoutChosen()
        {
            using var app = SignedIn();
            app.Screen.Tap("csAddFSSystems");
            app.Screen.WaitFor("Metallic Pipe");
            // 110 lists both products, with WL-1101 among the typicals.
            var screen = GuidedSearchResults(app, "110");
            Assert.Contains("FireSeal IS 100 Intumescent Sealant", app.Screen.WaitFor("FireSeal WS 200 Wrap Strip"));
            Assert.Contains("WL-1101", screen);

            app.Screen.Tap("5");
            // Tapping 5 switches to the list layout: the zoom hint disappears and the stored
            // setting becomes false. Tapping 4 switches to the grid, which sets it to true and
            // brings the hint back.
            Assert.DoesNotContain("zoomin.svg", Until(app, x => x.Contains("WL-1101") && !x.Contains("zoomin.svg")));
            Assert.False(Get<IApplicationSettingsService>().SearchResultGridView);
            app.Screen.Tap("4");
            Assert.True(Get<IApplicationSettingsService>().SearchResultGridView);
            app.Screen.WaitFor("zoomin.svg");
            // Tapping 6 opens the filters. Checking F-Rating 3 hr turns control 5 on, and tapping
            // 1 returns to results searched again, which leave only the wrap strip.
            app.Screen.Tap("6");
            app.Screen.WaitFor("F-Rating 3 hr");
            app.Screen.Tap("F-Rating 3 hr");
            app.Screen.WaitFor("[5] check box: on");
            app.Screen.Tap("1");
            screen = app.Screen.WaitFor("WL-1102");
            Assert.Contains("FireSeal WS 200 Wrap Strip", screen);
            Assert.DoesNotContain("FireSeal IS 100", screen);
        }

        /// <summary>
        /// Outside the US and Canada a filter keeps the products found and hides those it leaves
        /// out (the backend's answer to the filters posted), where in the US it searches again.
        /// </summary>
        [Fact]
        public void AGermanUsersFilterHidesTheProductsItLeavesOut()
        {
            using var app = SignedIn(german: true);
            app.Screen.Tap("Pipe Penetration");
            app.Screen.WaitFor("Plastic Pipe");
            app.Screen.Tap("Plastic Pipe");
            Assert.Contains("Brandschutzkitt BK 200", app.Screen.WaitFor("Brandschutzmanschette BM 50"));

            // After EI 120 is checked and the test goes back, Until waits for BM 50 to drop out of
            // the list while TY-7001 stays.
            app.Screen.Tap("6");
            app.Screen.WaitFor("EI 120");
            app.Screen.Tap("EI 120");
            app.Screen.WaitFor("check box: on");
            app.Screen.Tap("1");
            var screen = Until(app, x => x.Contains("(SearchResultView)") && !x.Contains("BM 50"));

            Assert.Contains("TY-7001", screen);
        }

        [Fact]
        public void NameAToZAndZToASortTheTypicalsByName()
        {
            using var app = SignedIn();
            app.Screen.Tap("csAddFSSystems");
            app.Screen.WaitFor("Metallic Pipe");
            app.Screen.Tap("ContentView");
            app.Screen.WaitFor("(DirectSearchView)");
            app.Screen.Type(2, "IS 100");
            // The sealant suggestion is tapped by number 3 when the screen shows that number, and
            // by its caption otherwise.
            app.Screen.Tap(app.Screen.WaitFor("Intumescent Sealant").Contains("[3]") ? "3" : "Intumescent Sealant");
            var screen = app.Screen.WaitFor("CAJ-1103");
            // Positions in the dump stand for order on screen: in the default order, WL-1101 comes
            // above CAJ-1103.
            Assert.True(screen.IndexOf("WL-1101") < screen.IndexOf("CAJ-1103"), screen);

            app.Screen.Tap("3");
            app.Screen.WaitFor("== Sort (SelectActionUserDialog)");
            app.Screen.Tap("Name A-Z");
            app.Screen.Tap("1");
            // The >= 0 guard requires CAJ-1103 to be present; if it were missing, IndexOf's -1
            // would pass the comparison.
            Until(app, x => x.IndexOf("CAJ-1103") >= 0 && x.IndexOf("CAJ-1103") < x.IndexOf("WL-1101"));
            app.Screen.Tap("3");
            app.Screen.WaitFor("== Sort (SelectActionUserDialog)");
            app.Screen.Tap("Name Z-A");
            app.Screen.Tap("1");
            Until(app, x => x.IndexOf("WL-1101") >= 0 && x.IndexOf("WL-1101") < x.IndexOf("CAJ-1103"));
        }

        [Fact]
        public void TheProductInfoShowsTheProduct()
        {
            using var app = SignedIn();
            app.Screen.Tap("csAddFSSystems");
            app.Screen.WaitFor("Metallic Pipe");
            GuidedSearchResults(app, "200");

            // The info icon is found by its image caption, and with diameter 200 the wrap strip is
            // the only product listed.
            app.Screen.Tap(Target(app.Screen.Read(), "image resource://velvavan.ui.resources.images.info.svg/"));
            var screen = app.Screen.WaitFor("(ProductInfoPopUp)");
            Assert.Contains("Product: FireSeal WS 200 Wrap Strip", screen);
        }
        [Fact]
        public void ACheckedTypicalIsSavedUnassignedAndListedBack()
        {
            using var app = SignedIn();
            // The seed's solutions are counted first, so the new solution is the single entry past
            // them.
            var seeded = Backend.Server.State.Workspace.Solutions.Count;
            app.Screen.Tap("csAddFSSystems");
            app.Screen.WaitFor("Metallic Pipe");
            GuidedSearchResults(app, "110");
            // Checking WL-1101's box raises the Save button's count to one.
            app.Screen.Tap(Target(app.Screen.WaitFor("WL-1101"), "check box: off"));
            app.Screen.WaitFor("Save solutions (1)");

            app.Screen.Tap(Next(app.Screen.Read()));
            app.Screen.WaitFor("Unassigned");
            app.Screen.Tap("csSaveUnassigned");
            app.Screen.Tap("csOk");
            app.Screen.WaitFor("== ManageAssetsPage");

            var solution = Backend.Server.State.Workspace.Solutions.Skip(seeded).Single();
            Assert.Equal("WL-1101", solution.Typicals.Single().Details.ExternalId);
            // An unassigned solution is a hierarchy node whose parent is the empty Guid.
            Assert.Equal(System.Guid.Empty, Backend.Server.State.Workspace.Hierarchy.Single(x => x.Id == solution.IdJson).ParentId);
            // The app's own service must list the solution too, named after its typical.
            Assert.Contains(Get<ISolutionService>().GetUnAssignedSolutions().Result.Model, x => x.ID == solution.IdJson && x.name == "WL-1101");

            // Saved again as the network drops with the tap on Save, it is kept on the phone alone.
            app.Screen.Tap("tab csAddFSSystems");
            app.Screen.Tap(Target(app.Screen.WaitFor("WL-1101"), "check box: off"));
            app.Screen.WaitFor("Save solutions (1)");
            app.Screen.Tap(Next(app.Screen.Read()));
            app.Screen.WaitFor("Unassigned");
            app.Screen.Tap("csSaveUnassigned");
            // The local count is taken before the offline save, as the baseline for the poll
            // below.
            var stored = app.Invoke(() => Get<IDomainEntitiesService>().GetItemsWithoutChildrenAsync<Solution>(x => x.name == "WL-1101").Result.Count);
            app.Invoke(() =>
            {
                // The button is found in the page tree, and network access is set to none before
                // its command runs, so the save starts offline.
                var save = RequestWizardTests.Descendants(app.Screen.Page).OfType<Xamarin.Forms.Button>().Single(x => x.AutomationId == "csOk");
                Xamarin.Essentials.Connectivity.NetworkAccess = Xamarin.Essentials.NetworkAccess.None;
                save.Command.Execute(null);
                return 0;
            });
            var saved = stored;
            // Polls up to 50 times at 100 ms for the local count to grow by one, while the backend
            // must still hold only one solution more than the seed.
            for (var i = 0; i < 50 && saved == stored; i++, Thread.Sleep(100))
                saved = app.Invoke(() => Get<IDomainEntitiesService>().GetItemsWithoutChildrenAsync<Solution>(x => x.name == "WL-1101").Result.Count);
            Assert.Equal(stored + 1, saved);
            Assert.Equal(seeded + 1, Backend.Server.State.Workspace.Solutions.Count);
        }

        /// <summary>
        /// The German selector works the product's quantity out: the solid-wall condition (its
        /// default) picks formula 901, D*T*3.1416/310000 with D=110 and T=150.
        /// </summary>
        [Fact]
        public void AGermanUsersTypicalIsSavedToAProjectLevelWithItsFormulaWorkedOut()
        {
            using var app = SignedIn(german: true);
            var seeded = Backend.Server.State.Workspace.Solutions.Count;
            app.Screen.Tap("Pipe Penetration");
            app.Screen.WaitFor("Steel Pipe");
            app.Screen.Tap("Steel Pipe");
            app.Screen.Tap(Target(app.Screen.WaitFor("TY-7001"), "check box: off"));
            app.Screen.WaitFor("Save solutions (1)");

            app.Screen.Tap(Next(app.Screen.Read()));
            app.Screen.WaitFor("Riverside Medical Center");
            // Expands the project by its chevron caption, then taps the last Level 1 line, after
            // trimming spaces, dashes and the bracket off its number.
            app.Screen.Tap(Target(app.Screen.Read(), "Riverside Medical Center | image resource://velvavan.ui.resources.images.chevrondown.svg/"));
            app.Screen.WaitFor("Level 1");
            app.Screen.Tap(app.Screen.Read().Split('\n').Last(x => x.EndsWith("] Level 1")).Split(']')[0].Trim(' ', '-', '['));
            app.Screen.Tap("csOk");
            app.Screen.WaitFor("== ManageAssetsPage");

            var solution = Backend.Server.State.Workspace.Solutions.Skip(seeded).Single();
            Assert.Contains(app.Invoke(() => Get<IDomainEntitiesService>().GetItemsAsync<Solution>().Result), x => x.name == "TY-7001");
            // The new node's parent must be the Guid of the Level 1 that was chosen.
            Assert.Equal("1be2d22d-ec9d-4847-8f49-5f208c79d2e3", Backend.Server.State.Workspace.Hierarchy.Single(x => x.Id == solution.IdJson).ParentId.ToString());
            Assert.Equal(901, solution.Typicals.Single().Details.FormulaID);
            var tracked = Backend.Server.State.Selector.Tracked.Single(x => x.Event == "save-solution").Body.First;
            // The first item of the tracked save's body carries the quantity: 110 × 150 × 3.1416 =
            // 51836.4, and 51836.4 / 310000 ≈ 0.1672, compared to three decimal places.
            Assert.Equal(110 * 150 * 3.1416 / 310000, (double)tracked["quantity"], 3);
        }
    }
}
