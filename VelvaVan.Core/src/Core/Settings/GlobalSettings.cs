/*
 * Holds the app's environment and every service URL as static properties, built at runtime from
 * JSON embedded in the assembly. ReloadEndpoints must run first. It reads the build settings,
 * chooses which appsettings file to load and parses that file into the shared _secrets object. It
 * then calls InitEndPoints, which reads base addresses through GetSetting and composes every other
 * URL from them. Many URLs are string.Format templates with {0} or {1} slots, and later URLs
 * extend earlier ones, so assignment order inside InitEndPoints matters. Until ReloadEndpoints
 * runs, the URL properties stay null.
 */
namespace VelvaVan.Core.Settings
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using Pelvilix.Enums;
    using Pelvilix.Services;
    using Pelvilix.Services.Contracts;
    using Newtonsoft.Json.Linq;
    using VelvaVan.Core.Constants;
    using VelvaVan.Services;
    using VelvaVan.Services.Contracts;
    using VelvaVan.Standard.Models.App.Enums;

    public static class GlobalSettings
    {
        /// <summary>
        /// The setter is public, but ReloadEndpoints overwrites this on every call with the
        /// contents of the embedded build settings file.
        /// </summary>
        public static BuildSettings BuildSettingsInformation { get; set; }

        /// <summary>
        /// Holds the parsed appsettings JSON. Only ReloadEndpoints writes it and only GetSetting
        /// reads it.
        /// </summary>
        private static JObject _secrets;

        /// <summary>
        /// Resolves a colon-separated path against _secrets, so "A:B" reads _secrets["A"]["B"]. A
        /// name without a colon, like every name InitEndPoints passes, reads one top-level key and
        /// skips the loop.
        /// </summary>
        private static string GetSetting(string name)
        {
            try
            {
                string[] parts = name.Split(':');
                // An absent key gives a null token, so the next indexer or the final ToString
                // throws. A _secrets not yet loaded throws here as well.
                JToken value = _secrets[parts[0]];

                for (int i = 1; i < parts.Length; i++)
                {
                    value = value[parts[i]];
                }

                // For a string value this returns the raw text without quotes. A nested object or
                // array would come back as JSON text.
                return value.ToString();
            }
            catch (Exception)
            {
                // Every failure becomes a log line and an empty string, so callers never see an
                // exception. They may build URLs on an empty base: BaseEndpoint "" gives
                // FSMicroApp "/microap/firestop".
                LogService.Log($"Unable to retrieve secret '{name}'", nameof(GetSetting));
                return string.Empty;
            }
        }

        /// <summary>
        /// InitEndPoints sets this from the application settings service's environment name or from
        /// the build settings. Its PROD check decides both the App Center key and whether
        /// RootEndpoint gets an environment path segment.
        /// </summary>
        public static enEnvironmentType Environment { get; private set; }

        public static string ApiGatewayRoot { get; private set; }

        public static string CloudSSO { get; private set; }

        public static string BaseEndpoint { get; private set; }

        public static string ClientID { get; private set; }

        public static string RedirectURI { get; private set; }

        public static string GlobalITAuthGateWay { get; private set; }

        public static string PdfURI { get; private set; }

        public static string MediaEndpoint { get; private set; }

        public static string RootEndpoint { get; private set; }

        public static string OauthEndpoint { get; private set; }

        public static string FSApiEndpoint { get; private set; }

        public static string FSSelectorEndpoint { get; private set; }

        public static string FSSelectorTrackEndpoint { get; private set; }

        public static string FormulaExecutionEndpoint { get; private set; }

        public static string FSApprovalsEndpoint { get; private set; }

        public static string FSMicroApp { get; private set; }

        public static string FSEULADocument { get; private set; }

        public static string FSGuidedSearchImages { get; private set; }

        public static string CarinaGateway { get; private set; }

        public static string CarinaEndpoint { get; private set; }

        /// <summary>
        /// Despite the name, this holds the URL of the token endpoint, not a token.
        /// </summary>
        public static string GetToken { get; private set; }

        public static string GetUserInfo { get; private set; }

        public static string GetUserMarketOriginal { get; private set; }

        public static string CreateUserID { get; private set; }

        public static string GetUserSettings { get; private set; }

        public static string PostUserSettings { get; private set; }

        public static string AuthorizeAPI { get; private set; }

        public static string AuthorizeSilentAPI { get; private set; }

        public static string LogoutAPI { get; private set; }

        public static string RevokeTokenAPI { get; private set; }

        public static string LogoutRedirectURI { get; private set; }

        public static string LoginRedirectionPart { get; private set; }

        public static string PostUserDecision { get; private set; }

        public static string GetProductsApi { get; private set; }

        public static string GetTypicalsApi { get; private set; }

        public static string GetTypicalsIdsApi { get; private set; }

        public static string GetTypicalByIdId { get; private set; }

        public static string GetTreeSetting { get; private set; }

        public static string GetSecondaryFilters { get; private set; }

        public static string PostSecondaryFilters { get; private set; }

        public static string GetConditions { get; private set; }

        public static string PostResolveFormulas { get; private set; }

        public static string PostExecutionFormulas { get; private set; }

        public static string GetAllProjects { get; private set; }

        public static string GetProfessionalServicesByProject { get; private set; }

        public static string GetSolutionsByProject { get; private set; }

        public static string HierarchyChildrenByID { get; private set; }

        public static string PostSolution { get; private set; }

        public static string PutSolution { get; private set; }

        public static string ProjectsAPI { get; private set; }

        public static string ProjectByIDAPI { get; private set; }

        public static string PostSolutionWithTypical { get; private set; }

        public static string PostSolutionInProjectHierarchy { get; private set; }

        public static string GetAllSolutions { get; private set; }

        public static string GetAllProfessionalServices { get; private set; }

        public static string GetUnAssignedSolutions { get; private set; }

        public static string GetQueryProfessionalServices { get; private set; }

        public static string GetApprovalsSuggest { get; private set; }

        public static string GetTypicalsSuggest { get; private set; }

        public static string ProfService { get; private set; }

        public static string GetUIProfService { get; private set; }

        public static string PutProfService { get; private set; }

        public static string GetProfService { get; private set; }

        public static string PostProfServiceForm { get; private set; }

        public static string PostBackServiceForm { get; private set; }

        public static string PostProfServiceDraft { get; private set; }

        public static string PostProfserviceReview { get; private set; }

        public static string PostProfserviceRevise { get; private set; }

        public static string PostProfserviceResend { get; private set; }

        public static string DocumentsApi { get; private set; }

        public static string PostDocumentContent { get; private set; }

        public static string DeleteDocument { get; private set; }

        public static string GetQueryDocuments { get; private set; }

        public static string GetDocument { get; private set; }

        public static string GetUnassignedProfessionalServices { get; private set; }

        public static string CheckUserEmail { get; private set; }

        public static string PostTrackGuidedSearch { get; private set; }

        public static string PostTrackDirectSearch { get; private set; }

        public static string PostTrackSaveSolution { get; private set; }

        public static string PostTrackSelectProduct { get; private set; }

        public static string PostTrackSelectTypical { get; private set; }

        public static string PostTrackDownloadSolutionDocuments { get; private set; }

        public static string LoginAction { get; private set; }

        public static string LogoutAction { get; private set; }

        public static string GetTreeRootOptions { get; private set; }

        public static string GetTreeChildOptions { get; private set; }

        public static string GetFSSelectorTranslations { get; private set; }

        public static string GetFSSelectorTranslationsJALLALIA { get; private set; }

        public static string GetFSSelectori18nTranslations { get; private set; }

        public static string GetFSSelectorPSi18nTranslations { get; private set; }

        public static string GetFSSelectorCDi18nTranslations { get; private set; }

        public static string GetFSSelectorPSQuestionsi18nTranslations { get; private set; }

        public static string GetFSSelectorPSEJi18nTranslations { get; private set; }

        public static string GetFSSelectorPSRevisioni18nTranslations { get; private set; }

        public static string GetCountries { get; private set; }

        public static string GetLanguages { get; private set; }

        public static string CommentsApi { get; private set; }

        public static string GetComments { get; private set; }

        public static string CCMSLookup { get; private set; }

        public static string IDMLookup { get; private set; }

        public static string UserSearchAPI { get; private set; }

        public static string SupportedVersionApi { get; private set; }

        /// <summary>
        /// As an iterator, this reads the properties when it is enumerated, not when it is called,
        /// so enumerating before ReloadEndpoints yields nulls. It yields 19 strings, several of
        /// them templates with {0} or {1} slots.
        /// </summary>
        public static IEnumerable<string> SearchEndPoints()
        {
            yield return GetProductsApi;
            yield return GetTypicalsIdsApi;
            yield return GetTreeRootOptions;
            yield return GetTreeChildOptions;
            yield return FSApprovalsEndpoint;
            yield return GetTypicalsApi;
            yield return GetApprovalsSuggest;
            yield return GetTypicalsSuggest;
            yield return PostTrackGuidedSearch;
            yield return PostTrackDirectSearch;
            yield return PostTrackSaveSolution;
            yield return PostTrackSelectProduct;
            yield return PostTrackSelectTypical;
            yield return PostTrackDownloadSolutionDocuments;
            yield return GetSecondaryFilters;
            yield return PostSecondaryFilters;
            yield return GetConditions;
            yield return PostResolveFormulas;
            yield return PostExecutionFormulas;
        }

        /// <summary>
        /// Each call reloads both settings files and rebuilds every URL. The endpoints therefore
        /// follow the environment name reported by the application settings service at the time of
        /// the call.
        /// </summary>
        public static void ReloadEndpoints()
        {
            var current = typeof(GlobalSettings).GetTypeInfo().Assembly;
            var fileSystemService = DependencyService.Instance.Get<IFileSystemService>(enDependencyFetchTarget.GlobalInstance);
            // The build settings resource is named by joining this class's namespace and
            // csBuildSettingsFile with a dot.
            BuildSettingsInformation = fileSystemService.GetModelFromEmbeddedResourceFile<BuildSettings>(current, $"{typeof(GlobalSettings).Namespace}.{csBuildSettingsFile}");

            // On an APPCENTER build with an application settings service registered, that
            // service's lower-cased EnvironmentName picks appsettings.<name>.json. Otherwise the
            // build settings Environment picks the file, so PROD loads appsettings.prod.json. The
            // invariant culture keeps the lower-casing the same on every device locale.
            var fileName = (BuildSettingsInformation.Destination == enDestinationType.APPCENTER && DependencyService.Instance.Get<IApplicationSettingsService>(enDependencyFetchTarget.GlobalInstance) != null) ? $"appsettings.{DependencyService.Instance.Get<IApplicationSettingsService>(enDependencyFetchTarget.GlobalInstance).EnvironmentName.ToLower(CultureInfo.InvariantCulture)}.json" : $"appsettings.{BuildSettingsInformation.Environment.ToString().ToLower(CultureInfo.InvariantCulture)}.json";
            var resourceName = $"{typeof(GlobalSettings).Namespace}.{fileName}";

            // GetManifestResourceStream returns null for an unknown name, and the StreamReader
            // constructor then throws ArgumentNullException. Nothing here catches it, so a missing
            // file stops the reload before _secrets or any endpoint changes, although
            // BuildSettingsInformation has already been replaced.
            using (var stream = new StreamReader(current.GetManifestResourceStream(resourceName)))
                _secrets = JObject.Parse(stream.ReadToEnd());

            // This must come after _secrets is replaced, since every GetSetting call in
            // InitEndPoints reads it.
            InitEndPoints();
        }

        private static void InitEndPoints()
        {
            // Uses the same condition as the file name choice, so Environment matches the file
            // just loaded. Enum.Parse is case-sensitive here, unlike the lower-cased file name.
            // EnvironmentName must therefore spell an enEnvironmentType member exactly, or an
            // ArgumentException escapes.
            Environment = (BuildSettingsInformation.Destination == enDestinationType.APPCENTER && DependencyService.Instance.Get<IApplicationSettingsService>(enDependencyFetchTarget.GlobalInstance) != null)
                ? (enEnvironmentType)Enum.Parse(typeof(enEnvironmentType), DependencyService.Instance.Get<IApplicationSettingsService>(enDependencyFetchTarget.GlobalInstance).EnvironmentName)
                : BuildSettingsInformation.Environment;

            // Chooses between two key strings solely on whether Environment is PROD, and writes
            // the choice into CommonConstants on each reload.
            CommonConstants.Credentials.csAppCenterKey = Environment == enEnvironmentType.PROD ? "android=<PROD_ANDROID_APP_SECRET>;ios=<PROD_IOS_APP_SECRET>" : "android=<DEV_ANDROID_APP_SECRET>;ios=<DEV_IOS_APP_SECRET>";

            // These three base addresses are read first because the URLs below are built from
            // them.
            ApiGatewayRoot = GetSetting("ApiGatewayRoot");
            CloudSSO = GetSetting("CloudSSO");
            BaseEndpoint = GetSetting("BaseEndpoint");

            FSMicroApp = $"{BaseEndpoint}/microap/firestop";
            // In an interpolated string {{0}} produces a literal {0}, which string.Format fills
            // later. Here it fills the file name before .json.
            GetFSSelectorTranslations = $"{BaseEndpoint}/assets/fs-selector/translations/{{0}}.json";

            // Assets - i18n files
            GetFSSelectori18nTranslations = $"{BaseEndpoint}/assets/i18n/{{0}}.json";
            GetFSSelectorPSi18nTranslations = $"{BaseEndpoint}/assets/ps/i18n/{{0}}.json";
            GetFSSelectorCDi18nTranslations = $"{BaseEndpoint}/assets/carina-document/i18n/{{0}}.json";
            GetFSSelectorPSQuestionsi18nTranslations = $"{BaseEndpoint}/assets/ps/i18n/services/questions/{{0}}.json";
            GetFSSelectorPSEJi18nTranslations = $"{BaseEndpoint}/assets/ps/i18n/services/ej/{{0}}.json";
            GetFSSelectorPSRevisioni18nTranslations = $"{BaseEndpoint}/assets/ps/i18n/services/revision/{{0}}.json";
            FSEULADocument = $"{BaseEndpoint}/assets/eula/{{0}}";
            FSGuidedSearchImages = $"{BaseEndpoint}/assets/component-selector/images/guided-search/";

            // Read before the OAuth block because AuthorizeAPI and LogoutAPI embed ClientID and
            // RedirectURI.
            ClientID = GetSetting("ClientID");
            RedirectURI = GetSetting("RedirectURI");
            GlobalITAuthGateWay = GetSetting("GlobalITAuthGateWay");
            OauthEndpoint = CloudSSO + "/hc";

            // Uses the S256 PKCE method, so the {0} slot takes the code challenge derived from the
            // caller's verifier.
            AuthorizeAPI = $"{OauthEndpoint}/authorize?client_id={ClientID}&redirect_uri={RedirectURI}&response_type=code&state=12345&lang=&code_challenge_method=S256&code_challenge={{0}}";
            // Extends AuthorizeAPI, so it keeps that {0} slot and adds {1} for customer_id.
            // Callers must pass both arguments to string.Format, or it throws FormatException.
            AuthorizeSilentAPI = $"{AuthorizeAPI}&prompt=none&customer_id={{1}}";
            GetToken = $"{OauthEndpoint}/token";
            // A fixed value that no setting can change. LogoutAPI embeds it, so it must be
            // assigned first.
            LogoutRedirectURI = "https://elteza.local/logout";
            LogoutAPI = $"{OauthEndpoint}/logout?ssotoken=invalidate&client_id={ClientID}&lang=en-US&logout_uri={LogoutRedirectURI}";
            RevokeTokenAPI = $"{OauthEndpoint}/revoke";
            LoginRedirectionPart = "login?nonce";

            // The slash is appended unconditionally, so a missing setting leaves PdfURI as "/".
            // MediaEndpoint below behaves the same way.
            PdfURI = GetSetting("PdfURI") + "/";
            
            MediaEndpoint = GetSetting("MediaEndpoint") + "/";
            RootEndpoint = $"{ApiGatewayRoot}/asws";

            // The prod environment doesn't need to be distinguished via the path
            if (Environment != enEnvironmentType.PROD)
            {
                RootEndpoint += $"/{Environment.ToString().ToLower(CultureInfo.InvariantCulture)}";
            }

            FSApiEndpoint = $"{RootEndpoint}/firestop/selector/v1";
            FSSelectorEndpoint = $"{RootEndpoint}/firestop/fs-selector/v1";
            FormulaExecutionEndpoint = $"{RootEndpoint}/firestop/formula-execution/v1";
            // Built from FSSelectorEndpoint, so it must follow that assignment. The tracking URLs
            // further down extend it.
            FSSelectorTrackEndpoint = $"{FSSelectorEndpoint}/track";
            CarinaEndpoint = $"{RootEndpoint}/carina";
            CarinaGateway = $"{CarinaEndpoint}/gateway/v1";
            GetUserInfo = $"{CarinaGateway}/users/{{0}}";
            GetUserMarketOriginal = $"{CarinaGateway}/mo";
            // GetUserInfo already holds {0}, so the login and logout actions take the users path
            // segment as their only argument.
            LoginAction = $"{GetUserInfo}/actions/login";
            LogoutAction = $"{GetUserInfo}/actions/logout";
            PostUserDecision = $"{CarinaGateway}/decisions";
            GetFSSelectorTranslationsJALLALIA = $"{FSSelectorEndpoint}/translations/fsselector/{{0}}.json";

            GetProductsApi = $"{FSApiEndpoint}/v2/tree/{{0}}/products";
            // Takes {0} for the tree segment and {1} for the name query value. The value is
            // inserted as given.
            GetTypicalsIdsApi = $"{FSApiEndpoint}/v2/tree/{{0}}/typicals?name={{1}}";
            GetTreeRootOptions = $"{FSApiEndpoint}/tree/{{0}}";
            GetTreeChildOptions = $"{FSApiEndpoint}/tree/{{0}}/option/{{1}}";
            GetTreeSetting = $"{FSSelectorEndpoint}/settings/config/{{0}}";
            GetSecondaryFilters = $"{FSSelectorEndpoint}/v2/settings/{{0}}/additional-filters";
            PostSecondaryFilters = $"{FSSelectorEndpoint}/settings/{{0}}/additional-filters";
            SupportedVersionApi = $"{FSSelectorEndpoint}/settings/mobile/supportedversion";
            GetConditions = $"{FormulaExecutionEndpoint}/resources/{{0}}/conditions";
            PostResolveFormulas = $"{FormulaExecutionEndpoint}/resources/{{0}}/resolveFormulas";
            PostExecutionFormulas = $"{FormulaExecutionEndpoint}/formulas/{{0}}/execute";

            PostTrackGuidedSearch = $"{FSSelectorTrackEndpoint}/guided-search?appId=fs-mobile";
            PostTrackDirectSearch = $"{FSSelectorTrackEndpoint}/direct-search?appId=fs-mobile";
            PostTrackSaveSolution = $"{FSSelectorTrackEndpoint}/save-solution?appId=fs-mobile";
            PostTrackSelectProduct = $"{FSSelectorTrackEndpoint}/product-select?appId=fs-mobile";
            PostTrackSelectTypical = $"{FSSelectorTrackEndpoint}/typical-select?appId=fs-mobile";
            PostTrackDownloadSolutionDocuments = $"{FSSelectorTrackEndpoint}/firestop/{{0}}-file-downloaded?appId=fs-mobile";

            // FSApprovalsEndpoint holds {0}, so the four URLs built from it share that slot.
            // GetTypicalByIdId adds a second slot, {1}.
            FSApprovalsEndpoint = $"{FSSelectorEndpoint}/approvals/{{0}}";
            GetTypicalsApi = $"{FSApprovalsEndpoint}/typicals";
            GetTypicalByIdId = $"{FSApprovalsEndpoint}/typical/{{1}}";
            GetApprovalsSuggest = $"{FSApprovalsEndpoint}/suggest";
            GetTypicalsSuggest = $"{FSApprovalsEndpoint}/typicals/suggest";
            CreateUserID = $"{CarinaGateway}/users/sync-user";
            GetUserSettings = $"{CarinaGateway}/settings/{{0}}";
            PostUserSettings = $"{CarinaGateway}/settings";
            PostSolution = $"{CarinaGateway}/solutions";
            PutSolution = $"{CarinaGateway}/solutions/{{0}}";
            GetUnAssignedSolutions = $"{CarinaGateway}/solutions/query/all";
            // The appended literal is not interpolated, so its {0} and {1} stay single-braced
            // slots for limit and offset.
            GetQueryProfessionalServices = $"{CarinaGateway}/profservices/query" + "?sort=lastModifiedOn-&limit={0}&offset={1}";
            ProjectsAPI = $"{CarinaGateway}/projects";
            ProjectByIDAPI = $"{CarinaGateway}/projects/{{0}}";
            // Interpolating enSortType.lastModifiedOn writes the member's name, giving
            // sort=lastModifiedOn- to match the literal sort values used elsewhere.
            GetAllProjects = $"{ProjectsAPI}?archived=false&filter=all&sort={enSortType.lastModifiedOn}-";
            PostSolutionWithTypical = $"{CarinaGateway}/typical";
            PostSolutionInProjectHierarchy = $"{CarinaGateway}/Hierarchy/{{0}}";
            GetProfessionalServicesByProject = $"{CarinaGateway}/Hierarchy/{{0}}/children?type=profservice";
            GetSolutionsByProject = $"{CarinaGateway}/Hierarchy/{{0}}/children?type=solution";
            HierarchyChildrenByID = $"{CarinaGateway}/Hierarchy/{{0}}/children";
            GetAllSolutions = $"{CarinaGateway}/Hierarchy/00000000-0000-0000-0000-000000000000/children?flatSelection=true&type=solution";
            GetAllProfessionalServices = $"{CarinaGateway}/Hierarchy/00000000-0000-0000-0000-000000000000/children?flatSelection=true&type=profservice";
            GetUnassignedProfessionalServices = $"{CarinaGateway}/profservices?ids={{0}}&sort=lastModifiedOn-&filter=itemTypeTICKET";
            CommentsApi = $"{CarinaGateway}/Comments";
            GetComments = $"{CommentsApi}?applicationId=hcpClient&discussionId={{0}}";
            CCMSLookup = $"{CarinaGateway}/elteza-cloud/user-ccms-lookup?email={{0}}&country={{1}}";
            IDMLookup = $"{CarinaGateway}/elteza-cloud/user-idm-lookup?email={{0}}&country={{1}}";
            UserSearchAPI = $"{CarinaGateway}/users/search?emailPattern={{0}}&filter=external&moFilter={{1}}&limit=15&nonce=1663146830047";
            ProfService = $"{CarinaGateway}/profservices";
            // ProfService has no slot. Each plain appended literal supplies {0} for the path
            // segment after /profservices.
            GetUIProfService = $"{ProfService}" + "/{0}/ui";
            PostBackServiceForm = $"{ProfService}" + "/{0}/commands/Back";
            PostProfServiceForm = $"{ProfService}" + "/{0}/commands/SubmitForm";
            PostProfServiceDraft = $"{ProfService}" + "/{0}/commands/SubmitDraft";
            PostProfserviceReview = $"{ProfService}" + "/{0}/commands/StartReview";
            PostProfserviceRevise = $"{ProfService}" + "/{0}/revise";
            PostProfserviceResend = $"{ProfService}" + "/{0}/commands/Resend";
            PutProfService = $"{ProfService}" + "/{0}";
            GetProfService = $"{ProfService}" + "/{0}";
            CheckUserEmail = $"{CarinaGateway}/users/{{0}}/subscriptions?&nonce={{1}}";
            DocumentsApi = $"{CarinaGateway}/documents";
            PostDocumentContent = $"{DocumentsApi}/{{0}}/content";
            DeleteDocument = $"{DocumentsApi}/{{0}}";
            GetQueryDocuments = $"{DocumentsApi}?applicationId=hcpClient&sort=lastModifiedOn-&asList=false&ids={{0}}";
            // Also built from a plain literal: {0} fills the path segment after /documents and {1}
            // fills versionId.
            GetDocument = $"{DocumentsApi}" + "/{0}?type=Content&versionId={1}";
            GetCountries = $"{CarinaGateway}/countries?lang={{0}}";
            GetLanguages = $"{CarinaGateway}/languages";
        }

        /// <summary>
        /// ReloadEndpoints joins this with the namespace to form the embedded resource name of the
        /// build settings.
        /// </summary>
        private const string csBuildSettingsFile = "appsettings.buildsettings.json";

        /// <summary>
        /// A fixed marker that ReloadEndpoints never rebuilds, unlike the endpoint properties.
        /// </summary>
        public static readonly string RedirectCallbackParameter = "callback?code";
    }
}
