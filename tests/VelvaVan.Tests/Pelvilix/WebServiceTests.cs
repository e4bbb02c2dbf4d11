/*
 * Tests the web client against an HttpListener on a free loopback port. Any path under /fail
 * answers 500 with the body "boom"; every other path answers 200 with JSON echoing the method, raw
 * path, Authorization header and body. WebService is built on three things: a mapping from request
 * types to route templates, a configuration with a default bearer handler and one ignored route,
 * and a commands bus. Every command the bus raises is recorded except the raw attempt's end. The
 * tests check how a route is filled and sent, and when a server error is raised as a network
 * issue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Xunit;

namespace VelvaVan.Tests.Pelvilix
{
    /// <summary>
    /// The web client against a local HTTP listener that answers with what it was sent, or with
    /// a server error under /fail.
    /// </summary>
    public class WebServiceTests : IDisposable
    {
        #region Test types

        public class Echo
        {
            public string Method { get; set; }
            public string Path { get; set; }
            public string Authorization { get; set; }
            public string Body { get; set; }
        }

        public class ItemRequest
        {
            public string Name { get; set; }
        }

        public class Translations { }

        public class Mapping : IHttpApiMappingProvider
        {
            public string Site { get; set; }

            public IEnumerable<APIMetaData> GetAPIRoutes()
            {
                // {0} and {1} are filled from the ids passed to a send, in order.
                yield return new APIMetaData(typeof(ItemRequest), Site + "items/{0}/children?name={1}");
                yield return new APIMetaData(typeof(Echo), Site + "fail/{0}");
                // This route is the one added to the ignored responses in the constructor.
                yield return new APIMetaData(typeof(Translations), Site + "fail/translations/{0}.json");
            }
        }

        public class Settings : ISettingsService
        {
            public Guid UserID { get; set; }
            public string UserEmail { get; set; }
            public enLanguage UserLanguage { get; set; }
            public bool IsLoggedIn { get; set; }
            public bool IsTutorialScreenShown { get; set; }
            public Guid AppLinksProfServiceID { get; set; }
            public DateTime ExpiredIn { get; set; }
            public string AccessToken { get; set; }
            /// <summary>
            /// The token never needs a refresh.
            /// </summary>
            public bool IsRefreshTokenNotValid() => false;
        }

        #endregion

        private readonly HttpListener _listener = new HttpListener();
        private readonly CommandsBus<enCommand> _commandsBus = new CommandsBus<enCommand>();
        private readonly List<enCommand> _commands = new List<enCommand>();
        private readonly HttpRequestsConfigurationService _configuration = new HttpRequestsConfigurationService();
        private readonly WebService _webService;

        public WebServiceTests()
        {
            // Port 0 lets the system pick a free port. The port finder is stopped again so that
            // the HttpListener can take the port.
            var portFinder = new TcpListener(IPAddress.Loopback, 0);
            portFinder.Start();
            var site = $"http://127.0.0.1:{((IPEndPoint)portFinder.LocalEndpoint).Port}/";
            portFinder.Stop();
            _listener.Prefixes.Add(site);
            _listener.Start();
            // The answer loop runs in the background for the life of the listener.
            _ = Task.Run(Answer);

            Host.PlatformServices.Start();
            new StartUpApplication(new DependencyServiceProvider());
            // The bearer handler sends this token, which the first test finds as "Bearer token-1".
            DependencyService.Instance.Register<ISettingsService>(new Settings { AccessToken = "token-1" });
            // The raw attempt's end is left out so that _commands holds only the outcomes the
            // tests compare.
            _commandsBus.CommandExecutedOriginal += (command, param) => { if (command != enCommand.HttpApiRawAttemptFinished) _commands.Add(command); };
            _configuration.AddIgnoredResponsesFromApi(site + "fail/translations/en.json").AddDefaultBearerAuthorizationHandler();
            _webService = new WebService(new Mapping { Site = site }, _configuration, _commandsBus);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private async Task Answer()
        {
            while (_listener.IsListening)
            {
                var context = await _listener.GetContextAsync();
                var request = context.Request;
                // RawUrl includes the query string, so the echoed Path shows how the route was
                // filled.
                var isFail = request.RawUrl.StartsWith("/fail", StringComparison.Ordinal);
                context.Response.StatusCode = isFail ? 500 : 200;
                var body = isFail ? "boom" : JsonConvert.SerializeObject(new Echo
                {
                    Method = request.HttpMethod,
                    Path = request.RawUrl,
                    Authorization = request.Headers["Authorization"],
                    Body = new StreamReader(request.InputStream).ReadToEnd()
                });
                context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body));
                context.Response.Close();
            }
        }

        [Fact]
        public async Task RouteOfTheRequestTypeIsFilledFromTheIdsAndSentWithTheBodyAndBearerToken()
        {
            var id = Guid.NewGuid();

            // The id fills {0} and "a b&c" fills {1}. BadRequest is passed as a status taken by
            // the caller.
            var response = await _webService.SendPostRequest<ItemRequest, Echo>(new ItemRequest { Name = "n" }, id, "a b&c", HttpStatusCode.BadRequest);

            Assert.True(response.IsSuccess);
            Assert.Equal("POST", response.Model.Method);
            // The second id is escaped: the space becomes %20 and the & becomes %26, so the text
            // stays inside the name parameter.
            Assert.Equal($"/items/{id}/children?name=a%20b%26c", response.Model.Path);
            Assert.Equal("Bearer token-1", response.Model.Authorization);
            Assert.Equal("n", JsonConvert.DeserializeObject<ItemRequest>(response.Model.Body).Name);
            // A successful call raises no command.
            Assert.Empty(_commands);
        }

        [Fact]
        public async Task ServerErrorIsReturnedAndRaisedUnlessTheCallerTakesItsStatusOrItsRouteIsIgnored()
        {
            // Id 1 fills the Echo route as /fail/1, so the listener answers 500 "boom".
            var failed = await _webService.SendGetRequest<Echo>(1);
            Assert.False(failed.IsSuccess);
            Assert.Equal(HttpStatusCode.InternalServerError, failed.Exception.StatusCode);
            Assert.Equal("boom", failed.Content);
            // The unhandled server error is raised exactly once, as a network issue.
            Assert.Equal(new[] { enCommand.HttpApiNetworkIssue }, _commands);

            // The caller takes 500 itself, so the call fails without raising a command, as the
            // unchanged list below shows.
            Assert.False((await _webService.SendGetRequest<Echo>(2, HttpStatusCode.InternalServerError)).IsSuccess);
            var ignored = await _webService.SendGetRequest<Translations>("en");
            // The ignored route still returns the 500 in its exception but raises nothing.
            Assert.Equal(HttpStatusCode.InternalServerError, ignored.Exception.StatusCode);
            Assert.Equal(new[] { enCommand.HttpApiNetworkIssue }, _commands);
        }
    }
}
