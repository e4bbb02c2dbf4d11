/*
 * Writes to the log the cookies that the shared HTTP cookie container holds for the provider's
 * URL: first a count line, then one line for each cookie. Both collaborators are passed in through
 * the constructor.
 */
using System;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// The cookies the app's web requests hold for the address of the cookie service provider.
    /// </summary>
    public class CookieService : ICookieService
    {
        #region Fields

        private readonly ICookieServiceProvider _cookieServiceProvider;
        private readonly IHttpRequestsConfigurationService _httpRequestsConfigurationService;

        #endregion

        #region Constructors

        public CookieService(ICookieServiceProvider cookieServiceProvider, IHttpRequestsConfigurationService httpRequestsConfigurationService)
        {
            _cookieServiceProvider = cookieServiceProvider;
            _httpRequestsConfigurationService = httpRequestsConfigurationService;
        }

        #endregion

        #region Methods

        public void DumpAllCookiesToLog()
        {
            // GetCookies returns the cookies that match the URI's host and path. The provider's
            // Url must be an absolute URI, or the Uri constructor throws.
            var cookies = _httpRequestsConfigurationService.CookieContainer.GetCookies(new Uri(_cookieServiceProvider.Url));
            LogService.Log($"{cookies.Count} cookies of {_cookieServiceProvider.Url}", nameof(DumpAllCookiesToLog));

            foreach (var cookie in cookies)
                LogService.Log(cookie.ToString(), nameof(DumpAllCookiesToLog));
        }

        #endregion
    }
}
