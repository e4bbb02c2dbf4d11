/*
 * Runs a PKCE sign-in and keeps the signed-in user for the session. GetAuthorizationURL or
 * GetSilentLoginURL stores a random verifier and sends only its SHA-256 challenge. After the
 * redirect, RequestToken swaps the code and that same verifier for tokens and stores them in the
 * settings. FinishAuthorization then syncs the user on the server and merges the token's
 * subscription into the stored user. FinishAuthentication fetches the user's information, market
 * country and settings in parallel, saves them on the device and applies the language. The user,
 * the verifier and the applied language are static, and the country and language of the current
 * settings choose the lookups and the legal links.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using PhoneNumbers;
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models.App.EntitiesEF;
using VelvaVan.Core.Models.App.Enums;
using VelvaVan.Core.Models.Web.Requests;
using VelvaVan.Core.Models.Web.Responses;
using VelvaVan.Core.Settings;
using VelvaVan.Data.Services.Contracts;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Web.Requests;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService;
using VelvaVan.Standard.Models.Web.Responses;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Services;
using SubscriptionInfoResponse = VelvaVan.Standard.Models.Web.Responses.User.SubscriptionInfoResponse;

namespace VelvaVan.Services.Implementations
{
    /// <summary>
    /// Sign-in through the SSO's authorization code flow with PKCE, the signed-in user with their
    /// subscription and settings, localization, user lookups and the legal pages.
    /// </summary>
    public class UserService : BaseService<enCustomCommand>, IUserService
    {
        #region Fields

        /// <summary>
        /// The number of characters GenerateCodeVerifier draws, which is inside the 43 to 128
        /// characters PKCE allows for a verifier.
        /// </summary>
        private const int csCodeVerifierLength = 64;
        /// <summary>
        /// GetLinkByCountryAndLanguage indexes this key directly when no "country_language" entry
        /// matches, so every link table passed to it needs an entry under it, or a
        /// KeyNotFoundException is thrown.
        /// </summary>
        private const string csDefaultLinkKey = "default";

        /// <summary>
        /// The session's state is shared by every instance, since the store builds one for each of
        /// its contexts.
        /// </summary>
        private static User _currentUser;
        /// <summary>
        /// Written by both URL builders and read by RequestToken, so the token request sends the
        /// verifier of the latest URL built; a code from an earlier URL is exchanged with a
        /// verifier that does not match its challenge.
        /// </summary>
        private static string _codeVerifier;
        /// <summary>
        /// The language of the last successful ApplyLocalization; UpdateUserSettings compares
        /// against it, so a language that failed to apply earlier is tried again on the next save.
        /// </summary>
        private static string _appliedLanguage;

        private readonly IApplicationSettingsService _applicationSettingsService;
        /// <summary>
        /// TrackService takes an IUserService in its constructor, so it is resolved on first use
        /// instead of in this constructor.
        /// </summary>
        private readonly Lazy<ITrackService> _trackService = new Lazy<ITrackService>(() => DependencyService.Instance.Get<ITrackService>());

        #endregion

        #region Constructors

        public UserService(IApplicationSettingsService applicationSettingsService)
        {
            _applicationSettingsService = applicationSettingsService;
        }

        #endregion

        #region Properties

        public User CurrentUser => _currentUser;

        /// <summary>
        /// False with no signed-in user or no email, since IsEltezaEmail rejects null and
        /// whitespace.
        /// </summary>
        public bool IsCurrentUserInternal => IsEltezaEmail(_currentUser?.Email);

        #endregion

        #region Sign-in

        public string GetAuthorizationURL()
        {
            // Each call draws a new verifier and replaces the previous one; the authorize format
            // gets only the challenge, so the verifier stays on the device until the token
            // request.
            _codeVerifier = GenerateCodeVerifier(CommonConstants.API.csCodeVerifierOriginalString);
            return string.Format(CultureInfo.InvariantCulture, GlobalSettings.AuthorizeAPI, GenerateCodeChallenge(_codeVerifier));
        }

        /// <summary>
        /// The SSO answers at once, with a code while its session lasts and with
        /// error=login_required when there is none.
        /// </summary>
        public string GetSilentLoginURL()
        {
            _codeVerifier = GenerateCodeVerifier(CommonConstants.API.csCodeVerifierOriginalString);
            // A missing customer ID becomes an empty string, and the value is escaped so it fits
            // into the query of the silent URL.
            return string.Format(CultureInfo.InvariantCulture, GlobalSettings.AuthorizeSilentAPI, GenerateCodeChallenge(_codeVerifier), Uri.EscapeDataString(_applicationSettingsService.CustomerID ?? string.Empty));
        }

        public string GetLogOutURL()
        {
            return GlobalSettings.LogoutAPI;
        }

        public string GenerateCodeVerifier(string originalCodeVerifierString)
        {
            // Each of the 64 characters is picked at random from the given alphabet, since
            // GetInt32(n) returns 0 to n-1; characters can repeat, and an empty alphabet makes
            // GetInt32 throw ArgumentOutOfRangeException.
            return new string(Enumerable.Range(0, csCodeVerifierLength)
                                        .Select(_ => originalCodeVerifierString[RandomNumberGenerator.GetInt32(originalCodeVerifierString.Length)])
                                        .ToArray());
        }

        /// <summary>
        /// S256: the verifier's SHA-256 hash in base64url, without padding.
        /// </summary>
        public string GenerateCodeChallenge(string codeVerifier)
        {
            // The 32-byte hash gives 44 base64 characters ending in one '=', which is cut to 43;
            // '+' and '/' then become '-' and '_'.
            return Convert.ToBase64String(SHA256.HashData(Encoding.ASCII.GetBytes(codeVerifier)))
                          .TrimEnd('=')
                          .Replace('+', '-')
                          .Replace('/', '_');
        }

        /// <summary>
        /// Swaps the code of the redirect for tokens, syncs the user of the token's subscription
        /// and finishes as at start-up. A subscription with no customer entry is restricted.
        /// </summary>
        public async Task<(bool isSucessfull, bool isRestricted)> FinishAuthorization(string redirectedurl)
        {
            // Every exception ends as (false, false), so callers see a failure but never a
            // restriction from an error.
            try
            {
                var tokenResponse = await RequestToken(redirectedurl);
                // A failed code exchange is not a restriction, so callers can tell the two apart.
                if (tokenResponse.IsNotValid())
                    return (false, false);

                var tokenInfo = tokenResponse.Model;
                var subscription = tokenInfo.subscription_info;
                // Tokens came back, but without a customer entry the user is not created at all.
                if (subscription?.AuthorizationEntryListObject == null)
                    return (false, true);

                var userID = await CreateUser(subscription);
                // Guid.Empty is how CreateUser reports a failed or invalid server answer.
                if (userID == Guid.Empty)
                    return (false, false);

                // The user stored on this device keeps its records; the token brings the rest.
                var user = await _domainEntitiesService.GetItemAsync<User>(userID) ?? new User { ID = userID };
                var storedSubscription = user.UserSubscribtionInstance;
                // The stored subscription's ID is reused, so the device keeps one subscription row
                // for the user instead of adding another.
                subscription.ID = storedSubscription?.ID ?? subscription.ID;
                subscription.UserID = userID;
                // This flag is taken from the stored subscription, or false for a new user,
                // whatever the token sent; UpdateSubscription saves it on the device only.
                subscription.IsWorkflowRegionSelected = storedSubscription?.IsWorkflowRegionSelected ?? false;
                // The customer ID of the entry list is used only when the token left the
                // subscription's own one null.
                subscription.CustomerID ??= subscription.AuthorizationEntryListObject.CustomerID;
                user.UserSubscribtion = new List<UserSubscribtion> { subscription };
                user.AccessToken = tokenInfo.access_token;
                user.TokenID = tokenInfo.id_token;
                user.ExpiresIn = tokenInfo.expires_in;

                _settingsService.UserID = userID;
                _settingsService.IsLoggedIn = true;
                _applicationSettingsService.CustomerID = subscription.CustomerID;
                // FinishAuthentication is then called with isExistedUser false, so it reads this
                // in-memory user, which may not have been saved to the store yet.
                _currentUser = user;

                // Not awaited, so sign-in does not wait on the login post; TrackUserAction posts
                // without checking the user's tracking setting.
                _trackService.Value.TrackUserAction(enUserAction.Login, userID).SafeFireAndForget();

                // The sign-in succeeds only if this refresh, the save and the settings check all
                // succeed.
                return await FinishAuthentication(userID, false);
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(FinishAuthorization));
                return (false, false);
            }
        }

        /// <summary>
        /// Refreshes the user's details, market country and settings from the server and applies
        /// the user's language. The user is read from the store unless isExistedUser is false,
        /// which takes the user just signed in. It fails when the server refuses the token or the
        /// user has no settings yet.
        /// </summary>
        public async Task<(bool isSucessfull, bool isRestricted)> FinishAuthentication(Guid idUser, bool? isExistedUser = null)
        {
            try
            {
                // Null or true reads the store; false takes the in-memory user. Both are checked
                // against idUser, so a user held for another ID fails.
                var user = isExistedUser == false ? _currentUser : await _domainEntitiesService.GetItemAsync<User>(idUser);
                if (user == null || user.ID != idUser)
                    return (false, false);

                var userInformationTask = _webService.SendGetRequest<UserInformation>(idUser);
                var marketOriginalCountryTask = _webService.SendGetRequest<MarketOriginalCountryRequest>();
                var userSettingsTask = _webService.SendGetRequest<UserSettings>(idUser, HttpStatusCode.NotFound);
                // The three requests run at once; each is awaited again below, which only reads
                // the result of a finished task.
                await Task.WhenAll(userInformationTask, marketOriginalCountryTask, userSettingsTask);

                var userInformation = (await userInformationTask).Model;
                // Without the user's information nothing is changed or saved.
                if (userInformation == null)
                    return (false, false);

                user.Email = userInformation.email;
                user.FirstName = userInformation.firstName;
                user.LastName = userInformation.lastName;
                user.Picture = userInformation.picture;
                user.Type = userInformation.type;
                user.EltezaID = userInformation.eltezaId;
                // When the server gives no market country the previous one is kept.
                user.MarketOriginalCountry = (await marketOriginalCountryTask).Model?.MarketOriginalCountry ?? user.MarketOriginalCountry;

                var userSettings = (await userSettingsTask).Model;
                // Settings are replaced only when the server returns them with values; the stored
                // settings' ID is kept so the device row is updated, not doubled.
                if (userSettings?.Settings != null)
                {
                    userSettings.ID = user.UserSettingsInstance?.ID ?? userSettings.ID;
                    userSettings.UserID = idUser;
                    user.UserSettings = new List<UserSettings> { userSettings };
                }

                _settingsService.UserID = idUser;
                _settingsService.UserEmail = user.Email;
                // The settings and the current user are updated before saving, so they hold the
                // new values even when the save below returns false.
                _currentUser = user;

                // The settings are saved only when the user was saved; a user without settings
                // counts as saved here.
                var isSaved = await _domainEntitiesService.AddOrUpdateItem(user) &&
                              (user.UserSettingsInstance == null || await _domainEntitiesService.AddOrUpdateItem(user.UserSettingsInstance));
                // Views are told of the user before the settings check, so they get the refreshed
                // user even when this method then returns a failure.
                _commandsBusService.RaiseCommand(enCommand.UpdateUser, user);

                if (user.UserSettingsInstance == null)
                    return (false, false);

                // The result of applying the language is not part of the returned value.
                await GetAndApplyLocalization(user.Language, user.LanguageEnum);
                return (isSaved, false);
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(FinishAuthentication));
                return (false, false);
            }
        }

        /// <summary>
        /// Creates the user of the subscription on the server, or finds the one there; Guid.Empty
        /// when it fails.
        /// </summary>
        public async Task<Guid> CreateUser(UserSubscribtion userSubscribtion)
        {
            var response = await _webService.SendPostRequest<SyncUserDto, UserIDInfo>(new SyncUserDto(userSubscribtion));
            // Only a valid response has a model to read the user_id from.
            return response.IsValid() ? response.Model.user_id : Guid.Empty;
        }

        /// <summary>
        /// The silent sign-in's code gives a new token for the same user.
        /// </summary>
        public async Task<Response<TokenInfoResponse>> RefreshTokenAndUpdateInSettings(string redirectedurl)
        {
            // RequestToken stores the new access token and expiry in the settings even when no
            // user is held; the user's token fields change only when there is one.
            var response = await RequestToken(redirectedurl);
            if (response.IsValid() && _currentUser != null)
            {
                _currentUser.AccessToken = response.Model.access_token;
                _currentUser.TokenID = response.Model.id_token;
                _currentUser.ExpiresIn = response.Model.expires_in;
                await _domainEntitiesService.UpdateItemAsync(_currentUser);
            }

            return response;
        }

        /// <summary>
        /// Tells the server the user signs out and revokes the token; the session ends here even
        /// when the server cannot be reached.
        /// </summary>
        public async Task RevokeToken()
        {
            try
            {
                // The logout is awaited before the revoke while the user is still held, since the
                // finally block clears it.
                if (_currentUser != null)
                    await _trackService.Value.TrackUserAction(enUserAction.Logout, _currentUser.ID);

                // Without a stored access token only the local session is cleared.
                if (!string.IsNullOrEmpty(_settingsService.AccessToken))
                {
                    await _webService.SendPostRequest<RevokeTokenRequest, RevokeTokenResponse>(new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        ["token"] = _settingsService.AccessToken,
                        ["client_id"] = GlobalSettings.ClientID
                    }));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(RevokeToken));
            }
            finally
            {
                // These run after an exception as well; the stored user ID in the settings is not
                // cleared here.
                _settingsService.AccessToken = string.Empty;
                _settingsService.ExpiredIn = DateTime.MinValue;
                _settingsService.IsLoggedIn = false;
                _currentUser = null;
            }
        }

        /// <summary>
        /// The code of the redirect with the verifier of the authorize URL, as a form; the token
        /// becomes the bearer of the web requests.
        /// </summary>
        private async Task<Response<TokenInfoResponse>> RequestToken(string redirectedurl)
        {
            // The code is read from the query of the redirect; a redirect without one sends a null
            // code.
            var code = HttpUtility.ParseQueryString(new Uri(redirectedurl).Query)["code"];
            var response = await _webService.SendPostRequest<TokenInfoResponse, TokenInfoResponse>(new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "authorization_code",
                ["code"] = code,
                ["redirect_uri"] = GlobalSettings.RedirectURI,
                ["client_id"] = GlobalSettings.ClientID,
                ["code_verifier"] = _codeVerifier
            }), HttpStatusCode.BadRequest);

            if (response.IsValid())
            {
                _settingsService.AccessToken = response.Model.access_token;
                // expires_in is parsed as invariant text, so "3600" gives now plus one hour in
                // UTC; an unparsable value gives zero seconds, which is expired at once.
                _settingsService.ExpiredIn = DateTime.UtcNow.AddSeconds(double.TryParse(response.Model.expires_in, NumberStyles.Any, CultureInfo.InvariantCulture, out var seconds) ? seconds : 0);
            }

            return response;
        }

        #endregion

        #region Settings and subscription

        /// <summary>
        /// Saves the settings on the server, then as the user's settings on the device, and
        /// applies their language when it changed.
        /// </summary>
        public async Task<bool> UpdateUserSettings(UserSettings userSettings)
        {
            if (_currentUser == null || userSettings == null)
                return false;

            // Captured so the language is applied only when it differs from the one applied last.
            var language = userSettings.Language;
            // The stored settings' ID is kept, so the device holds one settings row for the user.
            userSettings.ID = _currentUser.UserSettingsInstance?.ID ?? userSettings.ID;
            userSettings.UserID = _currentUser.ID;
            // An empty SettingsID falls back to the user's ID.
            if (userSettings.SettingsID == Guid.Empty)
                userSettings.SettingsID = _currentUser.ID;

            var response = await _webService.SendPostRequest(new UserSettingsRequest(userSettings));
            // The server save comes first; when it fails, the device and the current user are left
            // as they were.
            if (!response.IsSuccess)
                return false;

            // The current user holds the new settings even if the device save below returns false.
            _currentUser.UserSettings = new List<UserSettings> { userSettings };
            if (!await _domainEntitiesService.AddOrUpdateItem(userSettings))
                return false;

            _commandsBusService.RaiseCommand(enCommand.UpdateUser, _currentUser);

            if (language != _appliedLanguage)
                await GetAndApplyLocalization(_currentUser.Language, _currentUser.LanguageEnum);

            return true;
        }

        /// <summary>
        /// Changes only the values given.
        /// </summary>
        public Task<bool> UpdateUserSettings(string twoLetterISOLanguage = "", string workflowRegionCode = "")
        {
            // This edits the current settings object itself, so the new values stay on it even
            // when the post in the other overload fails.
            var userSettings = _currentUser?.UserSettingsInstance;
            if (userSettings == null)
                return Task.FromResult(false);

            // An empty string leaves the current value, so a call can change the language, the
            // region or both.
            if (!string.IsNullOrEmpty(twoLetterISOLanguage))
                userSettings.Language = twoLetterISOLanguage;

            if (!string.IsNullOrEmpty(workflowRegionCode))
                userSettings.WorkflowRegion = workflowRegionCode;

            return UpdateUserSettings(userSettings);
        }

        /// <summary>
        /// The subscription is kept on the device only.
        /// </summary>
        public async Task<bool> UpdateSubscription(bool? isWorkflowRegionSelected = null)
        {
            var subscription = _currentUser?.UserSubscribtionInstance;
            if (subscription == null)
                return false;

            // Null leaves the flag as it is and only saves the subscription again.
            if (isWorkflowRegionSelected.HasValue)
                subscription.IsWorkflowRegionSelected = isWorkflowRegionSelected.Value;

            return await _domainEntitiesService.AddOrUpdateItem(subscription);
        }

        /// <summary>
        /// The settings are kept on the device only.
        /// </summary>
        public async Task<bool> DeleteUserSettings(UserSettings userSettings)
        {
            // The current user's list is filtered by ID only after the device delete succeeded.
            if (!await _domainEntitiesService.DeleteItemAsync(userSettings))
                return false;

            if (_currentUser != null)
                _currentUser.UserSettings = _currentUser.UserSettings.Where(x => x.ID != userSettings.ID).ToList();

            return true;
        }

        public Task<Response<UserDecisionRequest>> PostUserDecision(UserSettings userSettings, enUserDecisionAgreement userDecisionAgreement, enUserDecisionAction userDecisionAction)
        {
            // The enums are sent by their names; the user ID falls back to the one in the settings
            // when no user is held.
            return _webService.SendPostRequest(new UserDecisionRequest
            {
                Action = userDecisionAction.ToString(),
                Agreement = userDecisionAgreement.ToString(),
                Country = userSettings?.CountryCode,
                CustomerId = _applicationSettingsService.CustomerID,
                Language = userSettings?.Language,
                UserId = (_currentUser?.ID ?? _settingsService.UserID).ToString()
            });
        }

        public async Task<bool> GetAndApplyLocalization(string twoLetterISOLanguage, enLanguage language)
        {
            var isApplied = await _translationsService.ApplyLocalization(twoLetterISOLanguage, language);
            // Only a successful apply updates the language UpdateUserSettings compares against.
            if (isApplied)
                _appliedLanguage = twoLetterISOLanguage;

            return isApplied;
        }

        #endregion

        #region Lists and lookups

        public Task<Response<IList<LanguageResponse>>> GetLanguages()
        {
            return _webService.SendGetRequest<IList<LanguageResponse>>();
        }

        /// <summary>
        /// Country names come in the user's language.
        /// </summary>
        public Task<Response<IList<CountryResponse>>> GetCountries()
        {
            // Without a user the default culture's two-letter language is sent.
            return _webService.SendGetRequest<IList<CountryResponse>>(_currentUser?.Language ?? Pelvilix.Data.Constants.Constants.CultureInformation.DefaultCulture.TwoLetterISOLanguageName);
        }

        /// <summary>
        /// Every region with its calling code, by code; shown as region and code ("US +1"), which
        /// the contact look-up reads back.
        /// </summary>
        public IList<CountryPhoneCode> GetCountryPhoneCodes()
        {
            var phoneNumberUtil = PhoneNumberUtil.GetInstance();
            // Regions are ordered by calling code, then by region code, so "CA +1" comes before
            // "US +1"; the region code fills both country and isoCodes.
            return phoneNumberUtil.GetSupportedRegions()
                                  .Select(x => new { Region = x, Code = phoneNumberUtil.GetCountryCodeForRegion(x) })
                                  .OrderBy(x => x.Code)
                                  .ThenBy(x => x.Region, StringComparer.Ordinal)
                                  .Select(x => new CountryPhoneCode
                                  {
                                      country = x.Region,
                                      isoCodes = x.Region,
                                      countryCode = x.Code.ToString(CultureInfo.InvariantCulture),
                                      displayCountryCode = x.Region + " +" + x.Code.ToString(CultureInfo.InvariantCulture)
                                  })
                                  .ToList();
        }

        public Task<Response<SubscriptionInfoResponse>> GetUserSubscribtionByEmail(string email)
        {
            // The current Unix time in milliseconds is sent with the email, so each call sends a
            // different value.
            return _webService.SendGetRequest<CheckEltezaUserRequest, SubscriptionInfoResponse>(true, email, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), HttpStatusCode.NotFound);
        }

        public bool IsEltezaEmail(string email)
        {
            // The email is trimmed and compared without case; the leading "@" means only an
            // address whose whole domain is this one matches, not one whose domain just ends with
            // the same text.
            return !string.IsNullOrWhiteSpace(email) &&
                   email.Trim().EndsWith("@" + CommonConstants.csEltezaDomainEmails, StringComparison.OrdinalIgnoreCase);
        }

        public Task<Response<CCMSModel>> UserCCMSLookup(string email, string country)
        {
            return _webService.SendGetRequest<CCMSModel>(email, country, HttpStatusCode.NotFound);
        }

        public Task<Response<IDMModel>> UserIDMLookup(string email, string country)
        {
            return _webService.SendGetRequest<IDMModel>(email, country, HttpStatusCode.NotFound);
        }

        public Task<Response<List<UserSuggestionResponse>>> GetUserSuggestion(string emailPattern, string mo)
        {
            return _webService.SendGetRequest<List<UserSuggestionResponse>>(emailPattern, mo);
        }

        #endregion

        #region Links

        /// <summary>
        /// The data subject request page, or with isPrivacy the privacy policy.
        /// </summary>
        public Task OpenPrivacyPolicyWebOrDataRightsPage(bool isPrivacy)
        {
            // The privacy table gives a pair of links per key: the second is the privacy policy,
            // the first the data subject request page.
            return _essentialsService.OpenLinkOnWebBrowser(GetLinkByCountryAndLanguage(CommonConstants.API.csPRIVACY_URLS)[isPrivacy ? 1 : 0]);
        }

        /// <summary>
        /// The EULA of the user's country in their language, or in the first language it comes
        /// in ("EULA_CA_fr.pdf"); the countries of the Middle East share one. False when the
        /// country has none.
        /// </summary>
        public async Task<bool> OpenEULADocument()
        {
            var (country, language) = GetCountryAndLanguage();
            // Every country listed in csMETA_EULA is looked up under the one shared template key.
            var eulaCountry = CommonConstants.API.csMETA_EULA.Contains(country) ? CommonConstants.API.csArabianCountriesTemplate : country;
            if (!CommonConstants.API.csEULA_AVAILABLE.TryGetValue(eulaCountry, out var languages))
            {
                LogService.Log($"No EULA for {country}", nameof(OpenEULADocument));
                return false;
            }

            // Country "CA" with language "fr" gives the template name followed by "_CA_fr.pdf"; a
            // language the country lacks takes its first one, and a country listed with no
            // languages makes First throw.
            var fileName = $"{CommonConstants.API.csEULATemplateFile}_{eulaCountry}_{(languages.Contains(language) ? language : languages.First())}.pdf";
            await _essentialsService.OpenLinkOnWebBrowser(string.Format(CultureInfo.InvariantCulture, GlobalSettings.FSEULADocument, fileName));
            return true;
        }

        public Task OpenTermsAndConditionsPage()
        {
            return _essentialsService.OpenLinkOnWebBrowser(GetLinkByCountryAndLanguage(CommonConstants.API.csTERMS_AND_CONDITIONS_URLS));
        }

        public Task OpenEndoShieldLinkPage()
        {
            return _essentialsService.OpenLinkOnWebBrowser(GetLinkByCountryAndLanguage(CommonConstants.API.csENDO_SHIELD_URLS));
        }

        public Task OpenEndoShieldInstallationLinkPage()
        {
            return _essentialsService.OpenLinkOnWebBrowser(GetLinkByCountryAndLanguage(CommonConstants.API.csENDO_SHIELD_INSTALLATION_URLS));
        }

        /// <summary>
        /// The user's settings, or before they are saved the ones chosen for the EULA; the
        /// subscription's country and English without either.
        /// </summary>
        private (string country, string language) GetCountryAndLanguage()
        {
            var userSettings = _currentUser?.UserSettingsInstance ?? _applicationSettingsService.UserSettingsDuringEULA;
            var country = userSettings?.CountryCode ?? _currentUser?.UserSubscribtionInstance?.GetCountryCode() ?? "US";
            var language = userSettings?.Language ?? "en";
            // A longer language is cut to two letters, so "fr-CA" becomes "fr"; without any
            // settings or subscription country the result is ("US", "en").
            return (country, language.Length > 2 ? language.Substring(0, 2) : language);
        }

        /// <summary>
        /// The link under "country_language", as "CA_fr", else the default one.
        /// </summary>
        private T GetLinkByCountryAndLanguage<T>(IDictionary<string, T> links)
        {
            var (country, language) = GetCountryAndLanguage();
            // A country and language pair with no entry, such as "CA_de" when only "CA_fr" exists,
            // falls back to the default key.
            return links.TryGetValue($"{country}_{language}", out var link) ? link : links[csDefaultLinkKey];
        }

        #endregion
    }
}
