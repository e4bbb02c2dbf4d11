/*
 * Configures a shared HTTP request configuration object and publishes a table that pairs request
 * and response model types with endpoint settings from GlobalSettings. The constructor turns the
 * debug flag off and passes 25 endpoint strings to AddIgnoredResponsesFromApi: eight translation
 * templates, each formatted for "de", "en" and "fr", plus the login redirection part. It then adds
 * the default bearer handler and registers every search endpoint with the HTTP logger.
 * GetAPIRoutes is an iterator that yields APIMetaData entries one at a time in source order, and
 * many of those entries share a route.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Services.Contracts;

using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Search;
using VelvaVan.Standard.Models.Web.Bases;
using VelvaVan.Standard.Models.Web.Requests;
using VelvaVan.Standard.Models.Web.Requests.Actions;
using VelvaVan.Standard.Models.Web.Requests.Solutions;
using VelvaVan.Standard.Models.Web.Responses;
using FSSelectorMicroappClientTranslationModel = VelvaVan.Standard.Models.Web.Responses.Translations.FSSelectorMicroappClientTranslationModel;

using VelvaVan.Data.Models.App.Search;
using VelvaVan.Data.Models.Web.Responses;
using VelvaVan.Data.Models.Web.Requests;
using VelvaVan.Data.Models.Web.Responses.Solutions;
using VelvaVan.Data.Models.Web.Requests.Solutions;
using VelvaVan.Data.Models.Web.Requests.TrackRequests;

using VelvaVan.Core.Settings;
using VelvaVan.Core.Models.Web.Responses;
using VelvaVan.Core.Models.Web.Requests;
using VelvaVan.Core.Models.Web.Requests.Projects;
using VelvaVan.Core.Models.Web.Requests.Settings;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService;
using VelvaVan.Standard.Models.Web.Responses.ProfessionalServices;

namespace VelvaVan.Services.Implementations
{
    /// <summary>
    /// Declares no fields, so every effect of construction lives in the configuration object passed
    /// to the constructor, and GetAPIRoutes reads only static GlobalSettings members.
    /// </summary>
    public class HttpApiMappingProvider : IHttpApiMappingProvider
    {
        /// <summary>
        /// The configuration object is used only inside this constructor and is not kept, so any
        /// later change to it has to be made by whoever owns it.
        /// </summary>
        public HttpApiMappingProvider(IHttpRequestsConfigurationService httpRequestsBuildOptionsConfiguration)
        {
            // The flag is written on the injected object before any endpoints are registered, so
            // the setting is in place by the time the ignore list and logger entries below are
            // added.
            httpRequestsBuildOptionsConfiguration.IsDebugHttpRequests = false;

            // Each AddIgnoredResponsesFromApi call returns an object on which the next call is
            // made, so the whole block is one chain that ends in
            // AddDefaultBearerAuthorizationHandler. Each template gets its language code through
            // string.Format using the current culture. Eight templates times three languages give
            // 24 strings, and LoginRedirectionPart is passed unformatted as the 25th. A new
            // language needs one more line for each of the eight templates.
            httpRequestsBuildOptionsConfiguration
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorTranslations, "de"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorTranslations, "en"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorTranslations, "fr"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorTranslationsJALLALIA, "de"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorTranslationsJALLALIA, "en"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorTranslationsJALLALIA, "fr"))
                .AddIgnoredResponsesFromApi(GlobalSettings.LoginRedirectionPart)
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectori18nTranslations, "de"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectori18nTranslations, "en"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectori18nTranslations, "fr"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorPSEJi18nTranslations, "de"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorPSEJi18nTranslations, "en"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorPSEJi18nTranslations, "fr"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorPSi18nTranslations, "de"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorPSi18nTranslations, "en"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorPSi18nTranslations, "fr"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorCDi18nTranslations, "de"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorCDi18nTranslations, "en"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorCDi18nTranslations, "fr"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorPSQuestionsi18nTranslations, "de"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorPSQuestionsi18nTranslations, "en"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorPSQuestionsi18nTranslations, "fr"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorPSRevisioni18nTranslations, "de"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorPSRevisioni18nTranslations, "en"))
                .AddIgnoredResponsesFromApi(string.Format(CultureInfo.CurrentCulture, GlobalSettings.GetFSSelectorPSRevisioni18nTranslations, "fr"))
                .AddDefaultBearerAuthorizationHandler();

            // Runs after the ignore list and the bearer handler are set up, and passes each
            // endpoint returned by SearchEndPoints to AddResponsesFromApiForHttpLogger one at a
            // time. An empty result adds nothing.
            GlobalSettings.SearchEndPoints().ForEach(x => { httpRequestsBuildOptionsConfiguration.AddResponsesFromApiForHttpLogger(x); });
        }

        /// <summary>
        /// Because this is an iterator, nothing runs until a caller enumerates it, and each
        /// enumeration creates new APIMetaData objects and reads the GlobalSettings values again.
        /// Callers that need the table several times should materialise it once. The same route can
        /// appear under several types, so code building a lookup from this sequence should key on
        /// the type, not on the route.
        /// </summary>
        public IEnumerable<APIMetaData> GetAPIRoutes()
        {
            // The settings response type and the settings request type map to separate settings,
            // one for reading and one for posting.
            yield return new APIMetaData(typeof(UserSettings), GlobalSettings.GetUserSettings);
            yield return new APIMetaData(typeof(UserSettingsRequest), GlobalSettings.PostUserSettings);
            
            yield return new APIMetaData(typeof(UserInformation), GlobalSettings.GetUserInfo);
            // MarketOriginalCountryRequest and SyncUserDto sit in the user block but each has its
            // own route, so the block is grouped by area rather than by shared endpoint.
            yield return new APIMetaData(typeof(MarketOriginalCountryRequest), GlobalSettings.GetUserMarketOriginal);
            yield return new APIMetaData(typeof(SyncUserDto), GlobalSettings.CreateUserID);

            // These four authentication entries each point to a different setting, so none of them
            // shares a route with another entry in this group.
            yield return new APIMetaData(typeof(TokenInfoResponse), GlobalSettings.GetToken);
            yield return new APIMetaData(typeof(SilentLoginResponse), GlobalSettings.AuthorizeSilentAPI);
            yield return new APIMetaData(typeof(LoginActionRequest), GlobalSettings.LoginAction);
            yield return new APIMetaData(typeof(LogoutActionRequest), GlobalSettings.LogoutAction);

            yield return new APIMetaData(typeof(SuggestionNameResponse), GlobalSettings.GetTypicalsSuggest); // Explicit mapping of endpoints in Globals

            yield return new APIMetaData(typeof(SuggestionApprovalNoResponse), GlobalSettings.GetTypicalsSuggest); // Explicit mapping of endpoints in Globals
            yield return new APIMetaData(typeof(ApprovalSuggestionRequest), GlobalSettings.GetApprovalsSuggest);

            // Here a response type and its request type map to the same GetProductsApi setting, so
            // one route can appear under both directions of a call.
            yield return new APIMetaData(typeof(DirectSearchProductsResponse), GlobalSettings.GetProductsApi); // Explicit mapping of endpoints in Globals
            yield return new APIMetaData(typeof(ProductsRequest), GlobalSettings.GetProductsApi); // Explicit mapping of endpoints in Globals

            // TypicalsResultRequest, TypicalsRequest and TypicalRequest look alike but map to
            // three different settings, so swapping them changes the endpoint.
            yield return new APIMetaData(typeof(TypicalsResultRequest), GlobalSettings.GetTypicalsIdsApi); // Explicit mapping of endpoints in Globals
            yield return new APIMetaData(typeof(TypicalsRequest), GlobalSettings.GetTypicalsApi); // Explicit mapping of endpoints in Globals
            yield return new APIMetaData(typeof(TypicalRequest), GlobalSettings.GetTypicalByIdId); // Explicit mapping of endpoints in Globals

            // SolutionRequest and UnAssignedSolutionRequest both resolve to PostSolution, while
            // DeleteSolutionRequest goes to PutSolution, not to a delete-specific setting.
            yield return new APIMetaData(typeof(SolutionRequest), GlobalSettings.PostSolution);
            yield return new APIMetaData(typeof(UnAssignedSolutionRequest), GlobalSettings.PostSolution);
            yield return new APIMetaData(typeof(DeleteSolutionRequest), GlobalSettings.PutSolution);
            yield return new APIMetaData(typeof(ProjectSolutionRequest), GlobalSettings.PostSolutionInProjectHierarchy);

            // A generic wrapper such as WebDataItems<T> is a different Type from T itself. For
            // example, the WebDataItems<ProfesionalServiceGetResponse> entry below uses
            // GetUnassignedProfessionalServices, while the plain ProfesionalServiceGetResponse
            // entry uses GetProfService.
            yield return new APIMetaData(typeof(WebDataItems<Project>), GlobalSettings.GetAllProjects);

            yield return new APIMetaData(typeof(WebDataItems<ProfesionalServiceGetResponse>), GlobalSettings.GetUnassignedProfessionalServices);
            yield return new APIMetaData(typeof(WebDataItems<ProfesionalServiceGetResponseFromIDs>), GlobalSettings.GetQueryProfessionalServices);
            // The key here is the constructed list type IList<PostSolutionTypicalsRequest>, not
            // the element type.
            yield return new APIMetaData(typeof(IList<PostSolutionTypicalsRequest>), GlobalSettings.PostSolutionWithTypical);

            // Relative to new Professional Services
            yield return new APIMetaData(typeof(ProfesionalServiceCreateRequest), GlobalSettings.ProfService);
            yield return new APIMetaData(typeof(ProfesionalServicePutRequest), GlobalSettings.PutProfService);
            // GetProfService is shared by this response type and by GetProfesionalServiceByID two
            // lines below.
            yield return new APIMetaData(typeof(ProfesionalServiceGetResponse), GlobalSettings.GetProfService);
            yield return new APIMetaData(typeof(ProfesionalServiceReviseRequest), GlobalSettings.PostProfserviceRevise);
            yield return new APIMetaData(typeof(ProfessionalServiceResendRequest), GlobalSettings.PostProfserviceResend);
            yield return new APIMetaData(typeof(GetProfesionalServiceByID), GlobalSettings.GetProfService);
            yield return new APIMetaData(typeof(ProfServiceUIResponse), GlobalSettings.GetUIProfService);

            // Each service kind in this block has four entries: Form, Draft, Review and Back. They
            // map to the same four routes, namely PostProfServiceForm, PostProfServiceDraft,
            // PostProfserviceReview and PostBackServiceForm. With seven kinds this gives 28
            // entries over four routes. A new kind follows the same four-line pattern.
            yield return new APIMetaData(typeof(CurtainWallFormRequest), GlobalSettings.PostProfServiceForm);
            yield return new APIMetaData(typeof(CurtainWallDraftRequest), GlobalSettings.PostProfServiceDraft);
            yield return new APIMetaData(typeof(CurtainWallReviewRequest), GlobalSettings.PostProfserviceReview);
            yield return new APIMetaData(typeof(CurtainWallBackRequest), GlobalSettings.PostBackServiceForm);

            yield return new APIMetaData(typeof(EndoShieldFormRequest), GlobalSettings.PostProfServiceForm);
            yield return new APIMetaData(typeof(EndoShieldDraftRequest), GlobalSettings.PostProfServiceDraft);
            yield return new APIMetaData(typeof(EndoShieldReviewRequest), GlobalSettings.PostProfserviceReview);
            yield return new APIMetaData(typeof(EndoShieldBackRequest), GlobalSettings.PostBackServiceForm);

            yield return new APIMetaData(typeof(SteelProtectionFormRequest), GlobalSettings.PostProfServiceForm);
            yield return new APIMetaData(typeof(SteelProtectionDraftRequest), GlobalSettings.PostProfServiceDraft);
            yield return new APIMetaData(typeof(SteelProtectionReviewRequest), GlobalSettings.PostProfserviceReview);
            yield return new APIMetaData(typeof(SteelProtectionBackRequest), GlobalSettings.PostBackServiceForm);

            yield return new APIMetaData(typeof(JointFormRequest), GlobalSettings.PostProfServiceForm);
            yield return new APIMetaData(typeof(JointDraftRequest), GlobalSettings.PostProfServiceDraft);
            yield return new APIMetaData(typeof(JointReviewRequest), GlobalSettings.PostProfserviceReview);
            yield return new APIMetaData(typeof(JointBackRequest), GlobalSettings.PostBackServiceForm);

            yield return new APIMetaData(typeof(PenetrationFormRequest), GlobalSettings.PostProfServiceForm);
            yield return new APIMetaData(typeof(PenetrationDraftRequest), GlobalSettings.PostProfServiceDraft);
            yield return new APIMetaData(typeof(PenetrationReviewRequest), GlobalSettings.PostProfserviceReview);
            yield return new APIMetaData(typeof(PenetrationBackRequest), GlobalSettings.PostBackServiceForm);

            yield return new APIMetaData(typeof(QuestionFormRequest), GlobalSettings.PostProfServiceForm);
            yield return new APIMetaData(typeof(QuestionDraftRequest), GlobalSettings.PostProfServiceDraft);
            yield return new APIMetaData(typeof(QuestionReviewRequest), GlobalSettings.PostProfserviceReview);
            yield return new APIMetaData(typeof(QuestionBackRequest), GlobalSettings.PostBackServiceForm);

            yield return new APIMetaData(typeof(RevisionFormRequest), GlobalSettings.PostProfServiceForm);
            yield return new APIMetaData(typeof(RevisionDraftRequest), GlobalSettings.PostProfServiceDraft);
            yield return new APIMetaData(typeof(RevisionReviewRequest), GlobalSettings.PostProfserviceReview);
            yield return new APIMetaData(typeof(RevisionBackRequest), GlobalSettings.PostBackServiceForm);

            // Relative to new Professional Services
            // Documents
            yield return new APIMetaData(typeof(DocumentInfoRequest), GlobalSettings.DocumentsApi);
            // The document entries use four different settings: upload information, content
            // posting, deletion and the query that returns WebDataItems<DocumentResponse>.
            yield return new APIMetaData(typeof(DocumentContentRequest), GlobalSettings.PostDocumentContent);
            yield return new APIMetaData(typeof(DeleteDocumentRequest), GlobalSettings.DeleteDocument);
            yield return new APIMetaData(typeof(WebDataItems<DocumentResponse>), GlobalSettings.GetQueryDocuments);

            // Relative to project hierarchy
            yield return new APIMetaData(typeof(IList<HierarchyEntity>), GlobalSettings.GetAllSolutions);
            // HierarchyChildrenByID is also used by IList<DocumentsByProfServiceHierarchy> further
            // down, so two list types share this route.
            yield return new APIMetaData(typeof(IList<ProjectHierarchyResponse>), GlobalSettings.HierarchyChildrenByID);
            yield return new APIMetaData(typeof(IList<ProfessionalServiceHierarchy>), GlobalSettings.GetAllProfessionalServices);
            yield return new APIMetaData(typeof(IList<SolutionsByProjectHierarchy>), GlobalSettings.GetSolutionsByProject);
            yield return new APIMetaData(typeof(IList<ProfessionalServiceByProjectHierarchy>), GlobalSettings.GetProfessionalServicesByProject);
            yield return new APIMetaData(typeof(IList<DocumentsByProfServiceHierarchy>), GlobalSettings.HierarchyChildrenByID);

            // Relative to unassigned solutions and services
            yield return new APIMetaData(typeof(PostAllSolutionsRequest), GlobalSettings.GetUnAssignedSolutions);
            yield return new APIMetaData(typeof(PostAllProfessionalServicesIds), GlobalSettings.GetQueryProfessionalServices);

            // Track API
            yield return new APIMetaData(typeof(TrackGuidedSearchRequest), GlobalSettings.PostTrackGuidedSearch);
            yield return new APIMetaData(typeof(TrackDirectSearchRequest), GlobalSettings.PostTrackDirectSearch);
            // This tracking entry is keyed on a list of tracking requests, while the other
            // tracking entries are keyed on single request objects.
            yield return new APIMetaData(typeof(IList<TrackSavingSolutionRequest>), GlobalSettings.PostTrackSaveSolution);
            yield return new APIMetaData(typeof(TrackSelectTypicalRequest), GlobalSettings.PostTrackSelectTypical);
            yield return new APIMetaData(typeof(TrackSelectProductRequest), GlobalSettings.PostTrackSelectProduct);
            yield return new APIMetaData(typeof(TrackDownloadSolutionDocuments), GlobalSettings.PostTrackDownloadSolutionDocuments);

            // Home Base TreeOptions
            yield return new APIMetaData(typeof(IList<GuidedSearchStepData>), GlobalSettings.GetTreeRootOptions);
            yield return new APIMetaData(typeof(IList<GuidedSearchOption>), GlobalSettings.GetTreeChildOptions);

            yield return new APIMetaData(typeof(CheckEltezaUserRequest), GlobalSettings.CheckUserEmail); // Check User Emails

            // Home Base Localization
            yield return new APIMetaData(typeof(FSSelectorTranslationModelResponse), GlobalSettings.GetFSSelectorTranslations);
            yield return new APIMetaData(typeof(FSSelectorTranslationModelJALLALIAResponse), GlobalSettings.GetFSSelectorTranslationsJALLALIA);
            // FSSelectorMicroappClientTranslationModel refers to the alias declared in the using
            // directives, which points to the type in the Standard responses translations
            // namespace.
            yield return new APIMetaData(typeof(FSSelectorMicroappClientTranslationModel), GlobalSettings.GetFSSelectori18nTranslations);
            yield return new APIMetaData(typeof(FSSelectorPSi18nTranslationModelResponse), GlobalSettings.GetFSSelectorPSi18nTranslations);
            yield return new APIMetaData(typeof(FSSelectorCDi18nTranslationModelResponse), GlobalSettings.GetFSSelectorCDi18nTranslations);
            yield return new APIMetaData(typeof(FSSelectorPSQuestionsi18nTranslationModelResponse), GlobalSettings.GetFSSelectorPSQuestionsi18nTranslations);
            yield return new APIMetaData(typeof(FSSelectorPSRevisioni18nTranslationModelResponse), GlobalSettings.GetFSSelectorPSRevisioni18nTranslations);
            yield return new APIMetaData(typeof(FSSelectorPSEJ18nTranslationModelResponse), GlobalSettings.GetFSSelectorPSEJi18nTranslations);

            // Both entries are keyed on IList of the response type, so a lookup that uses the
            // element type alone would not match them.
            yield return new APIMetaData(typeof(IList<CountryResponse>), GlobalSettings.GetCountries);
            yield return new APIMetaData(typeof(IList<LanguageResponse>), GlobalSettings.GetLanguages);

            // Comments
            yield return new APIMetaData(typeof(IList<Comment>), GlobalSettings.GetComments);
            yield return new APIMetaData(typeof(SendCommentRequest), GlobalSettings.CommentsApi);

            // Secondary Filters
            yield return new APIMetaData(typeof(SearchTreeSetting), GlobalSettings.GetTreeSetting);
            yield return new APIMetaData(typeof(IList<AdditionalFilters>), GlobalSettings.GetSecondaryFilters);
            yield return new APIMetaData(typeof(PostSeconaryFiltersRequest), GlobalSettings.PostSecondaryFilters);

            // Conditions Formulas
            yield return new APIMetaData(typeof(ConditionResponse), GlobalSettings.GetConditions);
            yield return new APIMetaData(typeof(ResolveFormulaRequest), GlobalSettings.PostResolveFormulas);
            yield return new APIMetaData(typeof(FormulaExecutionRequest), GlobalSettings.PostExecutionFormulas);

            // Projects
            yield return new APIMetaData(typeof(ProjectRequest), GlobalSettings.ProjectsAPI);
            yield return new APIMetaData(typeof(DeleteProjectRequest), GlobalSettings.ProjectByIDAPI);
            yield return new APIMetaData(typeof(ProjectByIdRequest), GlobalSettings.ProjectByIDAPI);

            // UserDecision
            yield return new APIMetaData(typeof(UserDecisionRequest), GlobalSettings.PostUserDecision);

            yield return new APIMetaData(typeof(CCMSModel), GlobalSettings.CCMSLookup);
            yield return new APIMetaData(typeof(IDMModel), GlobalSettings.IDMLookup);
            // typeof(List<UserSuggestionResponse>) and typeof(IList<UserSuggestionResponse>) are
            // different Type objects, so this entry is keyed on the concrete list type, unlike the
            // IList-based entries above.
            yield return new APIMetaData(typeof(List<UserSuggestionResponse>), GlobalSettings.UserSearchAPI);
            yield return new APIMetaData(typeof(RevokeTokenRequest), GlobalSettings.RevokeTokenAPI);
            // This is the last entry the iterator yields, and after it enumeration ends.
            yield return new APIMetaData(typeof(SupportedVersionRequestModel), GlobalSettings.SupportedVersionApi);
        }
    }
}
