/*
 * Gives the cookie service provider contract the OAuth endpoint from global settings as its URL.
 */
using VelvaVan.Core.Settings;
using Pelvilix.Services.Contracts;

namespace VelvaVan.Services.Implementations
{
	public class CookiesServiceProvider : ICookieServiceProvider
	{
		public CookiesServiceProvider()
		{
		}

		public string Url => GlobalSettings.OauthEndpoint;
	}
}
