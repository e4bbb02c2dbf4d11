/*
 * Builds the app's services through the registration chain below in a fresh temporary app data
 * folder, then rewrites the endpoint settings by reflection so every route on the SSO host points
 * at a local HttpListener on a free port. A background loop answers that listener: the token route
 * grants a token only for the expected code, client, redirect URI and a verifier whose S256
 * challenge equals _challenge, and other paths are served from _files or get 404. Tests fill
 * _files or _challenge first, and Dispose stops the listener, releases pooled SQLite connections
 * and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json.Linq;
using Pelvilix.Enums;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using VelvaVan.Core.Settings;
using VelvaVan.Data.Services.Contracts;
using VelvaVan.Services.Contracts;
using VelvaVan.Services.Implementations;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using Xunit;

namespace VelvaVan.Tests.Core
{
    /// <summary>
    /// The app's services, wired as App wires them, on a temporary store against a local listener
    /// that the settings point at and that answers the routes the services call.
    /// </summary>
    public class ServicesTests : IDisposable
    {
        /// <summary>
        /// What the connectivity service needs; these tests navigate nowhere.
        /// </summary>
        private class NoNavigation : INavigationService
        {
            public Task Navigate<T>() where T : class, new() => throw new NotSupportedException();
            public Task Navigate(string route, object parameter = null, bool animated = true) => throw new NotSupportedException();
            public Task NavigateModal(string route, object parameter = null) => throw new NotSupportedException();
            public Task PopAsync(int countOfPages = 1, bool animated = true) => throw new NotSupportedException();
            public Task PopToRootAsync() => throw new NotSupportedException();
            public Task PopModalAsync() => throw new NotSupportedException();
            public INavigationService RegisterRoute((string Route, Type Page, bool IsModal) route) => throw new NotSupportedException();
            public IList<(string Route, Type Page, bool IsModal)> GetRegisteredRoutes() => throw new NotSupportedException();
            public bool IsRouteRegistered(string route) => throw new NotSupportedException();
            public IBasePage GetCurrentVisiblePage() => throw new NotSupportedException();
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this holds the folder in use
        /// before the constructor replaces it; Dispose puts it back.
        /// </summary>
        private readonly string _folder = Xamarin.Essentials.FileSystem.AppDataDirectory;
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Listener path, such as a route's AbsolutePath, mapped to the body Answer sends with
        /// status 200.
        /// </summary>
        private readonly Dictionary<string, string> _files = new Dictionary<string, string>();
        /// <summary>
        /// The code_challenge a test took from the authorization URL; while it is null no verifier
        /// can match, since Challenge always returns a string, so the token route answers 400.
        /// </summary>
        private string _challenge;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, port and
        /// listener; the folder is moved before the services start, so anything written under
        /// FileSystem.AppDataDirectory from here on goes to it.
        /// </summary>
        public ServicesTests()
        {
            Xamarin.Essentials.FileSystem.AppDataDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Host.PlatformServices.Start();

            var startUp = new StartUpApplication(new DependencyServiceProvider());
            startUp.RegisterMappingProvider<HttpApiMappingProvider>()
                .RegisterCustomCommand<enCustomCommand>()
                .RegisterSettingsService<IApplicationSettingsService, ApplicationSettingsService>()
                .RegisterTranslationsService<ITranslationsService, TranslationsService>()
                .RegisterDbContextProvider<DbContextProvider, ApplicationDbContext>()
                .RegisterLocalStorageProvider<EntityFrameworkLocalStorageProvider<ApplicationDbContext>>()
                .RegisterSynchronizationService<SynchronizationService>();
            DependencyService.Instance.Register<IUserService, UserService>();
            DependencyService.Instance.Register<IProjectService, ProjectServices>();
            DependencyService.Instance.Register<ITrackService, TrackService>();
            // Given as a ready instance, so the container hands out this object; any navigation
            // call would throw NotSupportedException and end the test.
            DependencyService.Instance.Register<INavigationService>(new NoNavigation());
            startUp.Start();

            // The settings' hosts are swapped for the listener's free port before the routes are
            // built from them.
            var portFinder = new TcpListener(IPAddress.Loopback, 0);
            portFinder.Start();
            var site = $"http://127.0.0.1:{((IPEndPoint)portFinder.LocalEndpoint).Port}";
            portFinder.Stop();
            GlobalSettings.ReloadEndpoints();
            var secrets = (JObject)typeof(GlobalSettings).GetField("_secrets", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // GetLeftPart(UriPartial.Authority) keeps scheme, host and port, so each value holding
            // CloudSSO's authority keeps its path and only that prefix becomes the listener's
            // site; values on another host stay as they were.
            foreach (var setting in secrets.Properties())
                setting.Value = setting.Value.ToString().Replace(new Uri(GlobalSettings.CloudSSO).GetLeftPart(UriPartial.Authority), site);
            // InitEndPoints is private and static, so it is invoked with a null target and no
            // arguments.
            typeof(GlobalSettings).GetMethod("InitEndPoints", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            // HttpListener prefixes must end with a slash; this one covers every path under the
            // site.
            _listener.Prefixes.Add(site + "/");
            _listener.Start();
            // The answer loop runs on the thread pool and its task is discarded; the loop stops
            // once the listener no longer listens.
            _ = Task.Run(Answer);
        }

        public void Dispose()
        {
            // Closed first so the answer loop stops before the folder goes away.
            _listener.Close();
            // Microsoft.Data.Sqlite keeps pooled connections, and with them their database files,
            // open; clearing the pools lets the recursive delete remove any database in the
            // folder.
            SqliteConnection.ClearAllPools();
            Directory.Delete(Xamarin.Essentials.FileSystem.AppDataDirectory, true);
            Xamarin.Essentials.FileSystem.AppDataDirectory = _folder;
        }

        private static T Get<T>() where T : class => DependencyService.Instance.Get<T>();

        /// <summary>
        /// S256 challenge: SHA-256 of the verifier's ASCII bytes in Base64, made URL-safe by
        /// turning '+' and '/' into '-' and '_' and dropping '=' padding. The 32-byte hash gives 44
        /// Base64 characters ending in one '=', so the challenge has 43.
        /// </summary>
        private static string Challenge(string verifier) => Convert.ToBase64String(SHA256.HashData(Encoding.ASCII.GetBytes(verifier))).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        /// <summary>
        /// The token route checks the code and that the verifier's S256 challenge is the one of
        /// the authorize URL; the other routes answer with the files set.
        /// </summary>
        private async Task Answer()
        {
            while (_listener.IsListening)
            {
                var context = await _listener.GetContextAsync();
                var request = context.Request;
                // The whole body is read before answering, since the token request's fields arrive
                // in it.
                var body = new StreamReader(request.InputStream).ReadToEnd();
                var path = request.Url.AbsolutePath;

                // Parsed as a URL-encoded form, so code_verifier and the other fields come back
                // decoded; an empty body gives an empty collection, whose lookups give null.
                var form = HttpUtility.ParseQueryString(body);
                // When any check of the token guard does not hold, the request drops to the last
                // arm and is looked up in _files like any other path; no test puts /hc/token
                // there, so a refused token request gets null.
                string answer = path switch
                {
                    "/hc/token" when form["grant_type"] == "authorization_code" && form["code"] == "code-1" && form["client_id"] == GlobalSettings.ClientID &&
                                     form["redirect_uri"] == GlobalSettings.RedirectURI && Challenge(form["code_verifier"] ?? string.Empty) == _challenge =>
                        "{\"access_token\":\"token-1\",\"expires_in\":\"3600\",\"token_type\":\"Bearer\"}",
                    _ => _files.TryGetValue(path, out var file) ? file : null
                };

                // 200 with the answer, 400 for a refused token request, 404 for any other path
                // missing from _files; on 400 and 404 the body is empty.
                context.Response.StatusCode = answer == null ? (path == "/hc/token" ? 400 : 404) : 200;
                context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(answer ?? string.Empty));
                context.Response.Close();
            }
        }

        [Fact]
        public async Task SignInWithAVerifierThatIsNotTheChallengesFailsAndLeavesTheUserSignedOut()
        {
            await Get<IDomainEntitiesService>().RunMigrationIfNeeded();
            // The challenge of this first authorization URL is the only one the token route will
            // accept.
            _challenge = HttpUtility.ParseQueryString(new Uri(Get<IUserService>().GetAuthorizationURL()).Query)["code_challenge"];
            // A second URL is made; the test rests on the verifier later sent to the token route
            // being the one of this URL, so its challenge no longer equals _challenge and the
            // route answers 400.
            Get<IUserService>().GetAuthorizationURL();

            // The redirect carries the code the route expects, code-1, so only the verifier check
            // stands between it and a token.
            Assert.Equal((false, false), await Get<IUserService>().FinishAuthorization(GlobalSettings.RedirectURI + "?code=code-1&state=12345"));
            // After the refused exchange no token is kept: the access token is empty, not null,
            // and the user is not logged in.
            Assert.Equal(string.Empty, Get<IApplicationSettingsService>().AccessToken);
            Assert.False(Get<IApplicationSettingsService>().IsLoggedIn);
        }

        [Fact]
        public async Task TranslationsAreLookedUpInTheLanguageWithEnglishBehindAMissingKey()
        {
            // German is served at the JALLALIA route formatted with "de", English at the i18n
            // route formatted with "en"; the listener matches on the path alone.
            _files[new Uri(string.Format(GlobalSettings.GetFSSelectorTranslationsJALLALIA, "de")).AbsolutePath] = "{\"fs_s\":{\"save\":\"Speichern\"}}";
            _files[new Uri(string.Format(GlobalSettings.GetFSSelectori18nTranslations, "en")).AbsolutePath] = "{\"fs_s\":{\"save\":\"Save\",\"cancel\":\"Cancel\"}}";
            // Taken before any language is applied; the asserts below show it answers with the
            // language applied afterwards.
            var translate = Get<ITranslateExtensionService>();

            Assert.True(await Get<ITranslationsService>().ApplyLocalization("de", enLanguage.German));
            // No file is set for Italian, so its request gets 404 and ApplyLocalization gives
            // false; the asserts after it show German stays in use.
            Assert.False(await Get<ITranslationsService>().ApplyLocalization("it", enLanguage.Italian));

            Assert.Equal("Speichern", translate.Translate("fs_s.save"));
            // "cancel" is missing from the German file, so the English value fills in.
            Assert.Equal("Cancel", translate.Translate("fs_s.cancel"));
            // With both flags set, the German value comes back upper-cased.
            Assert.Equal("SAVE", translate.Translate("fs_s.save", true, true));
            // A key found in neither file comes back as the key itself.
            Assert.Equal("fs_s.none", translate.Translate("fs_s.none"));
        }
    }
}
