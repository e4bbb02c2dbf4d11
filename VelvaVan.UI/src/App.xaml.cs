/*
 * Hooks the app into a shared application base: it registers services, views and navigation
 * routes, translates some framework commands into messages, and handles deep links and version or
 * storage checks. A deep link to a professional service is parsed in OnAppLinkRequestReceived,
 * which stores the service ID in the application settings service and restarts initialization.
 * OpenAppLinksIfExists later reads that stored ID, loads the service and navigates to the review
 * page. On start a CheckAppVersion command is raised on the commands bus; App_CommandExecuted
 * reacts to it by running the version check in the background. That check can block the app with a
 * dialog that ends in an exit command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models.App.SnackBars;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Core.Models.Web.Responses.Settings;
using VelvaVan.Core.Services.Contracts;
using VelvaVan.Core.Services.Implementations;
using VelvaVan.Core.Settings;
using VelvaVan.Data.Services.Contracts;
using VelvaVan.Services.Contracts;
using VelvaVan.Services.Implementations;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.UI.Views;
using VelvaVan.UI.Views.Styles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.MVVM.Views.Pages;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using DependencyService = Pelvilix.Services.DependencyService;

namespace VelvaVan.UI;

public partial class App : BaseApplication<enCustomCommand>
{
    #region Life Cycle

    /// <summary>
    /// Runs as async void, so every failure must be caught and logged here; nothing can observe an
    /// exception thrown from this method.
    /// </summary>
    protected override async void OnAppLinkRequestReceived(Uri uri)
    {
        base.OnAppLinkRequestReceived(uri);

        try
        {
            LogService.Log(string.Format("APP links:{0}", uri), nameof(OnAppLinkRequestReceived));

            string strPricFormId = null;
            // Only links whose host matches both the prefix and the suffix are handled; all other
            // links are logged and ignored.
            if (uri.Host.StartsWith("constructionplatform", StringComparison.OrdinalIgnoreCase) &&
                uri.Host.EndsWith("vendor.example", StringComparison.OrdinalIgnoreCase))
            {
                var segments = uri.Segments;
                // Uri.Segments keeps the leading slash as its own entry, so a path like /callback
                // yields two segments ("/" and "callback").
                if (segments.Length == 2)
                {
                    if (segments.Any(x => x.Contains("callback")))
                    {
                        // Strips percent-encoded quote, backslash, open and close brace, colon and
                        // slash sequences from the query, so that a JSON-like value inside it
                        // becomes a flat string where the ID directly follows the word details.
                        var strValue = uri.Query.Replace("%22", string.Empty);
                        strValue = strValue.Replace("%5C", string.Empty);
                        strValue = strValue.Replace("%7B", string.Empty);
                        strValue = strValue.Replace("%3A", string.Empty);
                        strValue = strValue.Replace("%7D", string.Empty);
                        strValue = strValue.Replace("%2F", string.Empty);

                        // The ID is taken only when the query carries a non-empty code parameter.
                        if (!string.IsNullOrEmpty(GetQueryParameterValue("code", uri.PathAndQuery, "[?&]")))
                        {
                            // Takes exactly 36 characters after the word details, which is the
                            // length of a GUID in its hyphenated string form. If the string is
                            // shorter, Substring throws and the outer catch logs the error.
                            strPricFormId = strValue.Substring(strValue.IndexOf("details") + "details".Length,
                                Guid.Empty.ToString().Length);
                        }
                    }
                }

                // Handles the direct path form: /microapp/profservice/details/{id} splits into
                // five segments, "/", "microapp/", "profservice/", "details/" and the ID. Only one
                // of the two branches can match, because they need different segment counts.
                if (segments.Length == 5 && segments[1].Equals("microapp/", StringComparison.OrdinalIgnoreCase) &&
                    segments[2].Equals("profservice/", StringComparison.OrdinalIgnoreCase) &&
                    segments[3].Equals("details/", StringComparison.OrdinalIgnoreCase))
                {
                    strPricFormId = segments[4];
                }

                // If neither branch set a value, strPricFormId is still null and TryParse returns
                // false, so no ID is stored.
                if (Guid.TryParse(strPricFormId, out Guid profServiceID))
                {
                    try
                    {
                        // The ID must be stored before InitializeApp runs, because
                        // OpenAppLinksIfExists reads it from the settings service.
                        DependencyService.Instance.Get<IApplicationSettingsService>().AppLinksProfServiceID = profServiceID;
                        await InitializeApp();
                    }
                    catch(Exception ex) 
                    {
                        LogService.Log(ex, string.Empty, nameof(OnAppLinkRequestReceived));
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogService.Log(ex, string.Empty, nameof(OnAppLinkRequestReceived));
        }
    }

    /// <summary>
    /// Opens the professional service that a deep link stored in the settings service. Guid.Empty
    /// means no link is pending, and in that case the method does nothing.
    /// </summary>
    protected override async Task OpenAppLinksIfExists()
    {
        IApplicationSettingsService settingsService = DependencyService.Instance.Get<IApplicationSettingsService>();
        IEssentialsService essentialsService = DependencyService.Instance.Get<IEssentialsService>();

        try
        {
            if (settingsService.AppLinksProfServiceID != Guid.Empty)
            {
                // Refreshes the service from the backend first, so the local read on the next line
                // can find a record that was not yet stored on the device.
                await DependencyService.Instance.Get<IProfessionalService>().RefreshProfessionalServiceByID(settingsService.AppLinksProfServiceID);
                ProfessionalServiceInfo profInfo = await DependencyService.Instance.Get<IDomainEntitiesService>().GetItemAsync<ProfessionalServiceInfo>(settingsService.AppLinksProfServiceID);
                // A missing record means the link cannot be opened. The user gets a translated
                // toast, and the stored ID is reset to Guid.Empty so the same link is not tried
                // again.
                if (profInfo == null)
                {
                    essentialsService.ExecuteInMainThread(() => DependencyService.Instance.Get<ICommandsBus<enCustomCommand>>()
                        .RaiseCommand(enCommand.ShowToast,
                            DependencyService.Instance.Get<ITranslateExtensionService>()
                                .Translate("csProfessionalServiceCanNotBeOpened")));                        

                    settingsService.AppLinksProfServiceID = Guid.Empty;
                    return;
                }

                // Raises the custom event on the main thread before navigating, passing the same
                // service ID.
                essentialsService.ExecuteInMainThread(() => DependencyService.Instance.Get<ICommandsBus<enCustomCommand>>().RaiseCommand(enCustomCommand.SendProfessionalServiceEvent, settingsService.AppLinksProfServiceID));

                // Opens the review route registered in RegisterRoutes. The tuple passes the
                // service and whether its comments and documents may be viewed.
                await essentialsService.ExecuteInMainThread(async () => await DependencyService.Instance.Get<INavigationService>().Navigate("csReviewPage", new Tuple<ProfessionalServiceInfo, bool>(profInfo, profInfo.IsCommentsAndDocumentsCanBeWatch())));
            }
        }
        catch (Exception ex)
        {
            LogService.Log(ex, string.Empty, nameof(OpenAppLinksIfExists));
        }
    }

    /// <summary>
    /// Configures startup in this order: bootstrapper providers through the fluent startup
    /// collection, then application services, log filtering, endpoints, analytics and cookies, and
    /// finally popup and snackbar views. Each view interface maps to its concrete class so it can
    /// be resolved by interface.
    /// </summary>
    protected override void ConfigureDependencies(IStartUpServicesCollection startUpServicesCollection, IDependencyService dependencyService)
    {
        // configure the bootstrapper
        startUpServicesCollection.RegisterMappingProvider<HttpApiMappingProvider>()
            .RegisterCustomCommand<enCustomCommand>()
            .RegisterCommandsHandlerService<CommandsHandlerService>()
            .RegisterDataMigrationService<DataMigrationService>()
            .RegisterSettingsService<IApplicationSettingsService, ApplicationSettingsService>()
            .RegisterTranslationsService<ITranslationsService, TranslationsService>()
            .ConfigureLogUIProvider()
            .RegisterDbContextProvider<DbContextProvider, ApplicationDbContext>()
            .RegisterLocalStorageProvider<EntityFrameworkLocalStorageProvider<ApplicationDbContext>>()
            .RegisterSynchronizationService<SynchronizationService>();

        // configure services
        dependencyService.Register<IDataService, DataService>();
        // Each Register call maps a contract to the implementation that Get later resolves by that
        // contract.
        dependencyService.Register<ISearchService, SearchService>();        
        dependencyService.Register<IPermissionsService, PermissionsService>();
        dependencyService.Register<IUserService, UserService>();        
        dependencyService.Register<IProjectService, ProjectServices>();
        dependencyService.Register<IProfessionalService, ProfessionalService>();
        dependencyService.Register<ISolutionService, SolutionService>();
        dependencyService.Register<ICommentsService, CommentsService>();
        dependencyService.Register<IDocumentService, DocumentService>();
        dependencyService.Register<ITrackService, TrackService>();
        dependencyService.Register<IMobileSettingsService, MobileSettingsService>();

        // configure commands ignored in log
        dependencyService.Get<ICommandsBus>().AddIgnoredCommandToLog(enCommand.EditorTextChanged)
            .AddIgnoredCommandToLog(enCommand.SearchTextChanged)
            .AddIgnoredCommandToLog(enCommand.HttpApiRawAttemptFinished);

        // Called after the bus configuration and before the analytics provider is added.
        GlobalSettings.ReloadEndpoints();

        // configure the AppCenter ios, android
        startUpServicesCollection
            .AddAppCenterAnalyticsServiceProvider(CommonConstants.Credentials.csAppCenterKey)
            .RegisterCookiesServicesProvider<CookiesServiceProvider>();

        // configure views
        dependencyService.Register<IDeleteSolutionSnackBarElement, DeleteSolutionSnackBarElement>();
        // The popup views registered here are resolved elsewhere in this class;
        // ITextContentPopupView is fetched as a new instance for each dialog.
        dependencyService.Register<IDownloadSnackbarElement, DownloadSnackBarElement>();
        dependencyService.Register<ITextContentPopupView, TextContentPopupView>();
        dependencyService.Register<IRestrictedUserPopupView, RestrictedAccessUserPopupView>();
        dependencyService.Register<IShowInputValueUserDialog, InputTextUserDialog>();
        dependencyService.Register<IListedPopupView, ListedPopupView>();
    }

    /// <summary>
    /// Yields each route as a name, a page type and whether the navigation bar is hidden. Names
    /// such as csReviewPage are the keys that Navigate calls use.
    /// </summary>
    protected override IEnumerable<(string name, Type type, bool hideNavigationBar)> RegisterRoutes()
    {
        // csManageAssets is the only route that keeps the navigation bar visible.
        yield return (name: "csManageAssets", type: typeof(ManageAssetsPage), hideNavigationBar: false);
        yield return (name: "csUsersLoginView", type: typeof(UsersLoginView), hideNavigationBar: true);
        yield return (name: "csDropDownPopupView", type: typeof(SelectDropDownOptionView), hideNavigationBar: true);
        yield return (name: "csLoginCarouselView", type: typeof(LoginCarousalView), hideNavigationBar: true);
        yield return (name: "csDirectSearchView", type: typeof(DirectSearchView), hideNavigationBar: true);
        yield return (name: "csGSView", type: typeof(GSView), hideNavigationBar: true);
        yield return (name: "csSearchResultView", type: typeof(SearchResultView), hideNavigationBar: true);
        yield return (name: "csSolutionDetailsView", type: typeof(SolutionDetailsView), hideNavigationBar: true);
        yield return (name: "csUserSettingsView", type: typeof(UserSettingsView), hideNavigationBar: true);        
        yield return (name: "csFirstView", type: typeof(SearchPage), hideNavigationBar: true);
        yield return (name: "csProfessionalServiceView", type: typeof(CreateProfessionalServicePage), hideNavigationBar: true);
        yield return (name: "csSummaryProfessionalServiceView", type: typeof(SummaryProfessionalServicePage), hideNavigationBar: true);
        yield return (name: "csSelectProjectUserDialog", type: typeof(SelectProjectUserDialog), hideNavigationBar: true);
        yield return (name: "csSelectActionUserDialog", type: typeof(SelectActionUserDialog), hideNavigationBar: true);
        yield return (name: "csFilterUserDialog", type: typeof(FilterUserDialog), hideNavigationBar: true);
        yield return (name: "csBeforeStartSettingsPage", type: typeof(BeforeStartSettingsPage), hideNavigationBar: true);
        yield return (name: "csNoConnectionPage", type: typeof(NoConnectionPage), hideNavigationBar: true);
        yield return (name: "csCommentsPage", type: typeof(CommentsPage), hideNavigationBar: true);
        yield return (name: "csReviewPage", type: typeof(ReviewPage), hideNavigationBar: true);
        yield return (name: "csLoadingPage", type: typeof(LoadingPage), hideNavigationBar: true);
        // The page type is chosen from Device.Idiom each time the routes are enumerated: tablets
        // get the tablet variant and all other idioms get the phone page.
        yield return (name: "csSelectWorkflowRegionPage", type: Device.Idiom == TargetIdiom.Tablet ? typeof(SelectWorkflowRegionPageTablet) : typeof(SelectWorkflowRegionPage), hideNavigationBar: true);
        yield return (name: "csEULAPage", type: typeof(AcceptEULAPage), hideNavigationBar: true);
        yield return (name: "csSecondaryFiltersUserDialog", type: typeof(SecondaryFiltersUserDialog), hideNavigationBar: true);
        yield return (name: "csProductInfoPopUp", type: typeof(ProductInfoPopUp), hideNavigationBar: true);
        yield return (name: "csHomeView", type: typeof(HomePage), hideNavigationBar: true);
        yield return (name: "csDocumentsCommentsView", type: typeof(DocumentsCommentsPage), hideNavigationBar: true);
        yield return (name: "csCreateProjectView", type: typeof(CreateProjectPage), hideNavigationBar: true);
        yield return (name: "csApplicationInitializationErrorPage", type: typeof(ApplicationInitializationErrorPage), hideNavigationBar: true);
        yield return (name: "csCCMSContactDetailsView", type: typeof(Views.JALLALIA.CCMSContactDetailsView), hideNavigationBar: true);
        yield return (name: "csDeleteUserDataView", type: typeof(DeleteUserDataPage), hideNavigationBar: true);
    }

    /// <summary>
    /// Supplies the page shown while the app initializes.
    /// </summary>
    protected override Page GetLoadingPage()
    {
        return new LoadingPage();
    }

    /// <summary>
    /// Supplies the shell that hosts the registered routes.
    /// </summary>
    protected override Page GetAppShell()
    {
        return new AppShell();
    }

    /// <summary>
    /// Builds a user message for three framework commands and returns an empty string for all
    /// others. For example, HttpApiNetworkIssue with stringParam "timeout" gives the translated
    /// text, then ".", then "timeout", trimmed. A null stringParam concatenates as an empty string.
    /// </summary>
    protected override string GetTranslationByCommand(enCommand command, string stringParam)
    {
        return command switch
        {
            enCommand.HttpApiNetworkIssue => (_translateExtensionService.Translate("csOperationWasNotCompleted") + "." + stringParam).Trim(),
            enCommand.EntityDeletingFailed => (_translateExtensionService.Translate("error_moving") + ": " + stringParam).Trim(),
            enCommand.HttpApiUnavailable => _translateExtensionService.Translate("fs_mobile.network_issue"),
            _ => string.Empty
        };
    }

    /// <summary>
    /// Replaces the main page with the error page unless it is already shown, then blocks until the
    /// user confirms a storage-full dialog.
    /// </summary>
    protected override async Task OnStorageIsFullCommand()
    {
        if (MainPage is not ApplicationInitializationErrorPage)
        {
            MainPage = new ApplicationInitializationErrorPage();
        }
        // Gives the newly set error page two seconds on screen before the dialog is raised over
        // it.
        await Task.Delay(TimeSpan.FromSeconds(2));

        // The task completes only from OkAction, so the returned Task stays pending until the user
        // taps OK.
        var taskCompletionSource = new TaskCompletionSource<bool>();
        _commandsBus.RaiseCommand(enCommand.ShowDialogWithCommands,
            DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, new MessagePopupInfo
            {
                Title = _translateExtensionService.Translate("csNotEnoughStorageLocal"),
                OkText = _translateExtensionService.Translate("csOK", true),
                Message = _translateExtensionService.Translate("csClearSomeSpaceInStorageLocal"),
                OkAction = _ =>
                {
                    taskCompletionSource.TrySetResult(true);
                    // After confirmation the app is asked to exit through the back command.
                    _commandsBus.RaiseCommand(enCommand.ExitByBack);
                    return Task.CompletedTask;
                }
            }));

        await taskCompletionSource.Task;
    }

    /// <summary>
    /// The tablet and phone methods each return their own shared style dictionary.
    /// </summary>
    protected override ResourceDictionary GetTabletGeneralStylesResourceDictionary()
    {
        return TabletGeneralStyles.SharedInstance;
    }

    protected override ResourceDictionary GetPhoneGeneralStylesResourceDictionary()
    {
        return PhoneGeneralStyles.SharedInstance;
    }

    /// <summary>
    /// Delegates authentication completion to the user service. The tuple reports success and
    /// whether the user must be logged out.
    /// </summary>
    protected override Task<(bool isOk, bool isLogout)> FinishAuthentication(Guid userID)
    {
        return DependencyService.Instance.Get<IUserService>().FinishAuthentication(userID);
    }

    /// <summary>
    /// Loads the XAML markup of this application class.
    /// </summary>
    protected override void InitializeComponentProtected()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Returns true when the app may keep running. A null response from the mobile settings service
    /// counts as supported, so a failed check does not block the app.
    /// </summary>
    private async Task<bool> CheckSupportedCurrentApplicationVersionAsync()
    {
        SupportedVersionResponseModel result = await DependencyService.Instance.Get<IMobileSettingsService>().CheckSupportedApplicationVersionAsync();

        if (result == null)
        {
            return true;
        }

        if (result.IsUpdateRequired)
        {
            // The two-second delay applies only when the error page is newly set, giving it time
            // to appear before the dialog.
            if (MainPage is not ApplicationInitializationErrorPage)
            {
                MainPage = new ApplicationInitializationErrorPage();
                await Task.Delay(TimeSpan.FromSeconds(2));
            }

            TaskCompletionSource<bool> taskCompletionSource = new();

            // The dialog is raised on the main thread. Its title, text and button captions are
            // translation keys supplied by the backend response.
            await _essentialsService.ExecuteInMainThreadAsync(() =>
            {
                _commandsBus.RaiseCommand(enCommand.ShowDialogWithCommands,
                    DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, new MessagePopupInfo
                    {
                        Title = _translateExtensionService.Translate(result.SupportedVersionMetaDataResponseModel.Header),
                        Message = _translateExtensionService.Translate(result.SupportedVersionMetaDataResponseModel.Body),
                        OkText = _translateExtensionService.Translate(result.SupportedVersionMetaDataResponseModel.OkButton),
                        CancelText = _translateExtensionService.Translate(result.SupportedVersionMetaDataResponseModel.CancelButton),
                        CancelAction = x =>
                        {
                            // Cancel completes the wait and asks the app to exit.
                            taskCompletionSource.TrySetResult(true);
                            _commandsBus.RaiseCommand(enCommand.ExitByBack);
                            return Task.CompletedTask;
                        },
                        OkAction = x =>
                        {
                            // OK completes the wait and opens the store link from the response in
                            // the browser.
                            taskCompletionSource.TrySetResult(true);
                            _essentialsService.OpenLinkOnWebBrowser(result.MarketUrl, true);
                            return Task.CompletedTask;
                        }
                    }));
            });

            // Either button resumes execution here. After two more seconds ExitByBack is raised
            // whichever button was chosen, so the app never continues once an update is required.
            await taskCompletionSource.Task;
            await Task.Delay(TimeSpan.FromSeconds(2));
            _commandsBus.RaiseCommand(enCommand.ExitByBack);
        }

        // Reached with false only after the exit command has been raised; with true only when no
        // update is required.
        return !result.IsUpdateRequired;
    }

    /// <summary>
    /// The app checks at its start that the backend still supports its version.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        // The null-conditional skips the version check when the commands bus is not yet available.
        _commandsBus?.RaiseCommand(enCustomCommand.CheckAppVersion);
    }

    protected override void App_CommandExecuted(enCommand command, enCustomCommand customCommand, object param = null)
    {
        // The base handler runs first, then this override adds the version-check reaction.
        base.App_CommandExecuted(command, customCommand, param);

        if (customCommand == enCustomCommand.CheckAppVersion)
        {
            // Started without being awaited, so command handling is not blocked while the backend
            // is queried and the dialog waits for the user.
            CheckSupportedCurrentApplicationVersionAsync().SafeFireAndForget();
        }
    }

    /// <summary>
    /// Returns the value of parameter name from originalString, or an empty string when there is no
    /// match. regexKey is the regex that must precede the name; for example "[?&amp;]" with "code"
    /// on "/cb?code=abc&amp;x=1" captures "abc", because the value stops at the next ampersand.
    /// </summary>
    internal static string GetQueryParameterValue(string name, string originalString, string regexKey)
    {
        Regex regex = new Regex(regexKey + name + "=([^&]+).*$");
        Match match = regex.Match(originalString);
        if (match.Success)
        {
            return match.Groups[1].Value;
        }

        return string.Empty;
    }

    #endregion
}
