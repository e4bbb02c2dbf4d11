using System.Net;
using System.Net.Http.Headers;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// How the web client treats requests: the responses it leaves to their callers, the
    /// authorization it adds and the responses it writes to the HTTP logger. A route may hold
    /// {0}, {1}... and matches every address it can be filled into.
    /// </summary>
    public interface IHttpRequestsConfigurationService
    {
        /// <summary>
        /// When set, every request and response is written to the log.
        /// </summary>
        bool IsDebugHttpRequests { get; set; }

        /// <summary>
        /// The cookies of the app's web requests.
        /// </summary>
        CookieContainer CookieContainer { get; }

        /// <summary>
        /// A failed response from the route raises no error command; the caller alone sees it.
        /// </summary>
        IHttpRequestsConfigurationService AddIgnoredResponsesFromApi(string route);

        /// <summary>
        /// Requests carry the signed-in user's access token (ISettingsService.AccessToken) as a
        /// bearer token.
        /// </summary>
        IHttpRequestsConfigurationService AddDefaultBearerAuthorizationHandler();

        IHttpRequestsConfigurationService AddResponsesFromApiForHttpLogger(string route);

        bool IsIgnoredResponse(string url);

        bool IsResponseForHttpLogger(string url);

        /// <summary>
        /// Null when no authorization is added or no user is signed in.
        /// </summary>
        AuthenticationHeaderValue GetAuthorization();
    }
}
