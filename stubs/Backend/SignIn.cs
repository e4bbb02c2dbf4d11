// Stand-in for the sign-in service ({CloudSSO}/hc): OAuth 2.0 authorization code with PKCE (S256) for the
// one stand-in user. A session cookie marks the browser where the user signed in; a silent call
// (prompt=none) without it is answered with error=login_required, an interactive one signs the user in
// at once. The token endpoint checks the code and the verifier and hands out the app's TokenInfoResponse.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelvaVan.Standard.Models.Web.Responses;

namespace Backend
{
    public static class SignIn
    {
        #region Constants

        private const string csSessionCookie = "hc_session";
        private const string csSessionPath = "/hc";
        private const int csCodeLifetimeMinutes = 5;

        #endregion

        #region Methods

        public static void Map(WebApplication app)
        {
            var hc = app.MapGroup(csSessionPath);
            hc.MapGet("/authorize", Authorize);
            hc.MapPost("/token", Token);
            hc.MapPost("/revoke", Revoke);
            hc.MapGet("/logout", Logout);
        }

        private static IResult Authorize(HttpContext context)
        {
            var state = Server.State;
            var query = context.Request.Query;
            string redirectUri = query["redirect_uri"];

            if (query["client_id"] != state.Config.ClientId || redirectUri != state.Config.RedirectUri)
                return Results.BadRequest("Unknown client_id or redirect_uri.");

            if (query["response_type"] != "code" || query["code_challenge_method"] != "S256" || string.IsNullOrEmpty(query["code_challenge"]))
                return Results.Redirect(Callback(redirectUri, "error", "invalid_request", query["state"]));

            var session = context.Request.Cookies[csSessionCookie];
            if (session == null || !state.Sessions.Contains(session))
            {
                if (query["prompt"] == "none")
                    return Results.Redirect(Callback(redirectUri, "error", "login_required", query["state"]));

                // There is one stand-in user, so the interactive sign-in takes them in without a form.
                session = State.NewSecret();
                state.Sessions.Add(session);
                context.Response.Cookies.Append(csSessionCookie, session, new CookieOptions { Path = csSessionPath, HttpOnly = true });
            }

            var code = State.NewSecret();
            state.Codes[code] = new AuthorizationGrant
            {
                RedirectUri = redirectUri,
                CodeChallenge = query["code_challenge"],
                Expires = DateTime.UtcNow.AddMinutes(csCodeLifetimeMinutes),
            };

            return Results.Redirect(Callback(redirectUri, "code", code, query["state"]));
        }

        /// <summary>
        /// grant_type authorization_code (code, redirect_uri, code_verifier; a code serves once) or
        /// refresh_token; client_id with both.
        /// </summary>
        private static async Task<IResult> Token(HttpRequest request)
        {
            var state = Server.State;
            var form = await request.ReadFormAsync();

            if (form["client_id"] != state.Config.ClientId)
                return Error("invalid_client");

            string refreshToken;
            switch (form["grant_type"].ToString())
            {
                case "authorization_code":
                    if (!state.Codes.Remove(form["code"].ToString(), out var grant) ||
                        grant.Expires < DateTime.UtcNow ||
                        grant.RedirectUri != form["redirect_uri"] ||
                        grant.CodeChallenge != Base64Url(SHA256.HashData(Encoding.ASCII.GetBytes(form["code_verifier"].ToString()))))
                        return Error("invalid_grant");

                    refreshToken = State.NewSecret();
                    state.RefreshTokens.Add(refreshToken);
                    break;

                case "refresh_token":
                    refreshToken = form["refresh_token"];
                    if (!state.RefreshTokens.Contains(refreshToken ?? string.Empty))
                        return Error("invalid_grant");
                    break;

                default:
                    return Error("unsupported_grant_type");
            }

            var answer = JObject.FromObject(new TokenInfoResponse
            {
                access_token = state.NewAccessToken(),
                expires_in = state.Config.TokenLifetimeSeconds.ToString(CultureInfo.InvariantCulture),
                token_type = "Bearer",
                id_token = IdToken(request, state),
                subscription_info = state.User.Subscription,
            });
            answer["refresh_token"] = refreshToken;

            if (state.User.Restricted)
                answer["subscription_info"]["AuthorizationEntryList"] = new JArray();

            return Server.Json(answer);
        }

        /// <summary>
        /// Revokes the token of the form's "token" field, or else the bearer token the call carries;
        /// answers 200 either way, as for a token that was not valid.
        /// </summary>
        private static async Task<IResult> Revoke(HttpRequest request)
        {
            string token = request.HasFormContentType ? (await request.ReadFormAsync())["token"].ToString() : string.Empty;
            if (token.Length == 0)
                token = request.Headers.Authorization.ToString().Replace("Bearer ", string.Empty, StringComparison.OrdinalIgnoreCase).Trim();

            Server.State.AccessTokens.Remove(token);
            Server.State.RefreshTokens.Remove(token);

            return Results.Ok();
        }

        /// <summary>
        /// Ends the browser's session and sends it on to logout_uri.
        /// </summary>
        private static IResult Logout(HttpContext context)
        {
            var session = context.Request.Cookies[csSessionCookie];
            if (session != null)
                Server.State.Sessions.Remove(session);

            context.Response.Cookies.Delete(csSessionCookie, new CookieOptions { Path = csSessionPath });

            string logoutUri = context.Request.Query["logout_uri"];
            return string.IsNullOrEmpty(logoutUri) ? Results.Text("Signed out.") : Results.Redirect(logoutUri);
        }

        private static string Callback(string redirectUri, string name, string value, string state)
        {
            return QueryHelpers.AddQueryString(QueryHelpers.AddQueryString(redirectUri, name, value), "state", state ?? string.Empty);
        }

        private static IResult Error(string error)
        {
            return Results.Content(JsonConvert.SerializeObject(new { error }), "application/json", statusCode: StatusCodes.Status400BadRequest);
        }

        /// <summary>
        /// An unsigned JWT naming the user, as an OpenID Connect id token would.
        /// </summary>
        private static string IdToken(HttpRequest request, State state)
        {
            string Part(object value) => Base64Url(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)));

            var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            return Part(new { alg = "none", typ = "JWT" }) + "." +
                   Part(new
                   {
                       iss = $"{request.Scheme}://{request.Host}{csSessionPath}",
                       aud = state.Config.ClientId,
                       sub = state.User.Subscription.UID,
                       email = state.User.Subscription.LogonID,
                       iat = now,
                       exp = now + state.Config.TokenLifetimeSeconds,
                   }) + ".";
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        #endregion
    }
}
