/*
 * Holds the settings the web client reads on each request: two route lists turned into
 * case-insensitive regular expressions, a bearer flag, a debug flag and one cookie container for
 * the client's handler. The Add methods return this so they can be chained during setup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// The web client's options. A route matches an address that holds it, each {n} standing for
    /// any text.
    /// </summary>
    public class HttpRequestsConfigurationService : IHttpRequestsConfigurationService
    {
        #region Fields

        /// <summary>
        /// Each list is locked on itself both when adding and when matching, so routes may be added
        /// while requests are being checked.
        /// </summary>
        private readonly List<Regex> _ignoredResponses = new List<Regex>();
        private readonly List<Regex> _responsesForHttpLogger = new List<Regex>();
        /// <summary>
        /// Without this flag GetAuthorization gives null and requests go out with no Authorization
        /// header.
        /// </summary>
        private bool _isBearerAuthorization;

        #endregion

        #region Properties

        public bool IsDebugHttpRequests { get; set; }

        public CookieContainer CookieContainer { get; } = new CookieContainer();

        #endregion

        #region Methods

        public IHttpRequestsConfigurationService AddIgnoredResponsesFromApi(string route)
        {
            lock (_ignoredResponses)
                _ignoredResponses.Add(ToPattern(route));

            return this;
        }

        public IHttpRequestsConfigurationService AddDefaultBearerAuthorizationHandler()
        {
            _isBearerAuthorization = true;
            return this;
        }

        public IHttpRequestsConfigurationService AddResponsesFromApiForHttpLogger(string route)
        {
            lock (_responsesForHttpLogger)
                _responsesForHttpLogger.Add(ToPattern(route));

            return this;
        }

        public bool IsIgnoredResponse(string url)
        {
            lock (_ignoredResponses)
                return _ignoredResponses.Any(x => x.IsMatch(url));
        }

        public bool IsResponseForHttpLogger(string url)
        {
            lock (_responsesForHttpLogger)
                return _responsesForHttpLogger.Any(x => x.IsMatch(url));
        }

        /// <summary>
        /// The token is read from the settings at each request, so a new sign-in is used at once.
        /// </summary>
        public AuthenticationHeaderValue GetAuthorization()
        {
            // The null-conditional covers a settings service that resolves to null; a missing or
            // empty token also yields null rather than an empty Bearer header.
            var accessToken = _isBearerAuthorization ? DependencyService.Instance.Get<ISettingsService>()?.AccessToken : null;
            return string.IsNullOrEmpty(accessToken) ? null : new AuthenticationHeaderValue("Bearer", accessToken);
        }

        private static Regex ToPattern(string route)
        {
            // Regex.Escape turns {0} into \{0}, which the replacement swaps for .*; e.g.
            // api/items/{0} becomes api/items/.* and, being unanchored, matches any URL that
            // contains api/items/.
            return new Regex(Regex.Replace(Regex.Escape(route), @"\\\{\d+}", ".*"), RegexOptions.IgnoreCase);
        }

        #endregion
    }
}
