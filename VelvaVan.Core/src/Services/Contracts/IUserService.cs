/*
 * Contract for the current user and sign-in: the current user and internal flag, finishing sign-in
 * from a redirect URL or user ID, creating users, refreshing and revoking tokens, building login,
 * silent login and logout URLs with a code verifier and challenge, updating or deleting settings
 * and subscription, opening legal and link pages, and looking up subscriptions, languages,
 * countries, phone codes, user lookups and suggestions. Most remote calls return a Response
 * wrapper, while URL builders, the phone code list and the email check are synchronous.
 */
using VelvaVan.Core.Models.App.EntitiesEF;
using VelvaVan.Core.Models.Web.Responses;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.Web.Responses;
using VelvaVan.Standard.Models.Web.Responses.User;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using VelvaVan.Standard.Models.Web.Requests;
using VelvaVan.Core.Models.App.Enums;
using SubscriptionInfoResponse = VelvaVan.Standard.Models.Web.Responses.User.SubscriptionInfoResponse;

namespace VelvaVan.Services.Contracts
{
    public interface IUserService
    {
        User CurrentUser { get; }
        bool IsCurrentUserInternal { get; }        
        /// <summary>
        /// Both sign-in completions return a tuple telling success and whether the user's access is
        /// restricted (no customer account), so callers can offer the registration links.
        /// </summary>
        Task<(bool isSucessfull, bool isRestricted)> FinishAuthorization(string redirectedurl);
        Task<(bool isSucessfull, bool isRestricted)> FinishAuthentication(Guid idUser, bool? isExistedUser = null);
        Task<Guid> CreateUser(UserSubscribtion userSubscribtion);
        /// <summary>
        /// Takes the redirected URL, as FinishAuthorization does, and returns the token information
        /// in a Response.
        /// </summary>
        Task<Response<TokenInfoResponse>> RefreshTokenAndUpdateInSettings(string redirectedurl);
        string GetAuthorizationURL();
        string GetSilentLoginURL();
        string GetLogOutURL();                
        /// <summary>
        /// The challenge is made from a verifier, so GenerateCodeVerifier runs first; that method
        /// takes a source string rather than generating one without input.
        /// </summary>
        string GenerateCodeChallenge(string codeVerifier);
        string GenerateCodeVerifier(string originalCodeVerifierString);
        Task<bool> UpdateUserSettings(UserSettings userSettings);
        /// <summary>
        /// Both arguments default to an empty string; the other overload takes a whole
        /// UserSettings.
        /// </summary>
        Task<bool> UpdateUserSettings(string twoLetterISOLanguage = "", string workflowRegionCode = "");
        /// <summary>
        /// The nullable flag defaults to null, so callers can pass true, false or nothing.
        /// </summary>
        Task<bool> UpdateSubscription(bool? isWorkflowRegionSelected = null);
        Task<bool> DeleteUserSettings(UserSettings userSettings);
        Task OpenPrivacyPolicyWebOrDataRightsPage(bool isPrivacy);
        Task<bool> OpenEULADocument();
        Task OpenTermsAndConditionsPage();
        Task OpenEndoShieldLinkPage();
        Task OpenEndoShieldInstallationLinkPage();
        Task<Response<SubscriptionInfoResponse>> GetUserSubscribtionByEmail(string email);
        Task<Response<IList<LanguageResponse>>> GetLanguages();
        Task<Response<IList<CountryResponse>>> GetCountries();
        IList<CountryPhoneCode> GetCountryPhoneCodes();
        /// <summary>
        /// Takes both a two-letter ISO language code and an enLanguage value.
        /// </summary>
        Task<bool> GetAndApplyLocalization(string twoLetterISOLanguage, enLanguage language);
        Task<Response<UserDecisionRequest>> PostUserDecision(UserSettings userSettings, enUserDecisionAgreement userDecisionAgreement, enUserDecisionAction userDecisionAction);
        bool IsEltezaEmail(string email);
        /// <summary>
        /// Both lookups take an email and a country and return different model types in a Response.
        /// </summary>
        Task<Response<CCMSModel>> UserCCMSLookup(string email, string country);
        Task<Response<IDMModel>> UserIDMLookup(string email, string country);
        Task<Response<List<UserSuggestionResponse>>> GetUserSuggestion(string emailPattern, string mo);
        Task RevokeToken();
    }
}
