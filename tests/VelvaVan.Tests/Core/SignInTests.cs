using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Pelvilix.Services;
using VelvaVan.Core.Models.Web.Requests;
using VelvaVan.Core.Settings;
using VelvaVan.Standard.Models.Web.Responses;
using Xunit;

namespace VelvaVan.Tests.Core
{
    /// <summary>
    /// The sign-in the login web view goes through, over HTTP against the backend stand-in, until the
    /// App-level tests take it over.
    /// </summary>
    public class SignInTests
    {
        public SignInTests()
        {
            Host.PlatformServices.Start();
            new StartUpApplication(new DependencyServiceProvider());
            GlobalSettings.ReloadEndpoints();
            Backend.Server.Start();
            Backend.Server.Reset();
        }

        [Fact]
        public async Task TheCodeOfTheSignInAndItsVerifierGetATokenThatOpensTheUserRoutes()
        {
            const string verifier = "Zq8fK2mN7pR4tW1xB6cV9yH3jL5sD0gA2eU8iO4kM7n";
            var challenge = System.Convert.ToBase64String(SHA256.HashData(Encoding.ASCII.GetBytes(verifier))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            using var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });

            var silent = await browser.GetAsync(string.Format(GlobalSettings.AuthorizeSilentAPI, challenge, string.Empty));
            Assert.Contains("error=login_required", silent.Headers.Location.ToString());

            await browser.GetAsync(string.Format(GlobalSettings.AuthorizeAPI, challenge));
            var callback = (await browser.GetAsync(string.Format(GlobalSettings.AuthorizeSilentAPI, challenge, string.Empty))).Headers.Location.ToString();
            Assert.StartsWith(GlobalSettings.RedirectURI, callback);
            Assert.Contains(GlobalSettings.RedirectCallbackParameter, callback);

            var token = await browser.PostAsync(GlobalSettings.GetToken, new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "authorization_code",
                ["code"] = Regex.Match(callback, "code=([^&]+)").Groups[1].Value,
                ["redirect_uri"] = GlobalSettings.RedirectURI,
                ["client_id"] = GlobalSettings.ClientID,
                ["code_verifier"] = verifier,
            }));
            var tokenInfo = JsonConvert.DeserializeObject<TokenInfoResponse>(await token.Content.ReadAsStringAsync());

            using var api = new HttpClient();
            var sync = new StringContent(JsonConvert.SerializeObject(new SyncUserDto(tokenInfo.subscription_info)), Encoding.UTF8, "application/json");
            Assert.Equal(HttpStatusCode.Unauthorized, (await api.PostAsync(GlobalSettings.CreateUserID, sync)).StatusCode);

            api.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenInfo.access_token);
            var userId = JsonConvert.DeserializeObject<UserIDInfo>(await (await api.PostAsync(GlobalSettings.CreateUserID, sync)).Content.ReadAsStringAsync()).user_id;
            var user = JsonConvert.DeserializeObject<UserInformation>(await api.GetStringAsync(string.Format(GlobalSettings.GetUserInfo, userId)));

            Assert.Equal(tokenInfo.subscription_info.LogonID, user.email);
        }
    }
}
