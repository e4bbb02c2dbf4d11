/*
 * Manages firestop solutions built from typical search results. It downloads each typical's PDF
 * documents, saves typicals as unassigned solutions both locally and on the server, assigns
 * solutions to projects or project levels, deletes them, and syncs the unassigned list. The
 * UI-facing methods drive waiting dialogs, snackbars and navigation through the shared command
 * bus, then hand the work to the private helpers. Document names are resolved once by
 * GetSavedDocumentPathByTypical and cached on the Typical, so later downloads and existence checks
 * reuse them. Saving runs in a fixed order: PDFs first when online, then a local insert, then
 * server posts; the local row is deleted again if the server steps fail.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using VelvaVan.Core.Models.App.Arguments;
using VelvaVan.Core.Models.App.SnackBars;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Core.Services.Contracts;
using VelvaVan.Core.Settings;
using VelvaVan.Data.Services.Contracts;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Arguments;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.Search;
using VelvaVan.Standard.Models.Web.Bases;
using VelvaVan.Standard.Models.Web.Requests;
using VelvaVan.Standard.Models.Web.Requests.Solutions;
using VelvaVan.Standard.Models.Web.Responses;
using Newtonsoft.Json;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Extensions;
using Pelvilix.Models.Contracts;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Pelvilix.Data.Models.Exceptions;
using System.IO;
using VelvaVan.Data.Models.Web.Requests.Solutions;
using VelvaVan.Data.Models.Web.Responses;
using VelvaVan.Data.Models.Web.Responses.Solutions;
using VelvaVan.Data.Models.Web.Requests;

namespace VelvaVan.Services.Implementations
{
    /// <summary>
    /// The connectivity, command bus, translation, entity cache, web, navigation, settings and
    /// image services used below come from the base class. Only the six collaborators in the
    /// constructor are injected here.
    /// </summary>
    public class SolutionService : BaseService<enCustomCommand>, ISolutionService, IDisposable
    {
        /// <summary>
        /// File store checked by name in DownloadAndSavePDF. It is separate from the public root
        /// folder that the progress-indicator downloads and IsTypicalDocumentDownloaded use.
        /// </summary>
        private readonly IFileSystemService _localFileProvider;
        private readonly IDocumentService _documentService;
        private readonly ISearchService _searchService;
        private readonly ITrackService _trackService;
        private readonly IProjectService _projectService;
        private readonly IFileBrowserService _fileBrowserService;
        /// <summary>
        /// Binary semaphore (initial 1, max 1) that lets only one DeleteSolutions run at a time.
        /// Concurrent callers wait asynchronously instead of blocking a thread.
        /// </summary>
        private readonly SemaphoreSlim _deleteSolutionSemaphoreSlim = new SemaphoreSlim(1, 1);

        public SolutionService(IFileSystemService localFileProvider,
                               IDocumentService documentService,
                               ISearchService searchService,
                               ITrackService trackService,
                               IProjectService projectService,
                               IFileBrowserService fileBrowserService)
        {
            _localFileProvider = localFileProvider;
            _documentService = documentService;
            _searchService = searchService;
            _trackService = trackService;
            _projectService = projectService;
            _fileBrowserService = fileBrowserService;
        }

        /// <summary>
        /// Returns (isOK, localPath). A file already in the store counts as success and returns its
        /// full path. When offline, or when a download fails for any reason but 403, it shows the
        /// network-issue snackbar and returns false. If no document of the requested kind exists,
        /// it returns (false, "") silently. Exceptions are logged and reported with the same
        /// snackbar.
        /// </summary>
        public async Task<Tuple<bool, string>> DownloadAndSavePDF(Typical typical, bool isTypicalSystemUL)
        {
            string savedFilePath = string.Empty;
            string localPath = string.Empty;
            bool isOK = false;
            try
            {
                // GetDocument also caches the chosen document on the typical, so later calls for
                // the same kind get the same instance.
                var document = GetDocument(typical, isTypicalSystemUL);
                if (document == null)
                {
                    return new Tuple<bool, string>(isOK, localPath);
                }

                // When the name is not cached yet, resolving it may also rewrite
                // document.ExternalUrl (default PDF URI, forced .pdf extension), and the download
                // below uses that rewritten URL.
                savedFilePath = GetSavedDocumentPathByTypical(typical, isTypicalSystemUL);
                if (_localFileProvider.IsFileExists(savedFilePath))
                {
                    localPath = _localFileProvider.GetFullPathByName(savedFilePath);
                    isOK = true;
                }
                else if (_connectivityService.IsConnected)
                {
                    if (document != null)
                    {
                        (bool isSuccess, string filePath, ServerException serverException) = await _documentService.DownloadAndSaveFile(document.ExternalUrl, savedFilePath);

                        if (isSuccess)
                        {
                            localPath = filePath;
                            isOK = true;
                        }
                        else if (serverException != null && serverException.StatusCode == HttpStatusCode.Forbidden)
                        {
                            isOK = true;
                        }
                        else
                        {
                            _commandsBusService.RaiseCommand(enCommand.ShowSnackBarCommand, _translateExtensionService.Translate("fs_mobile.network_issue", false, false));
                        }
                    }
                }
                else
                {
                    _commandsBusService.RaiseCommand(enCommand.ShowSnackBarCommand, _translateExtensionService.Translate("fs_mobile.network_issue", false, false));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", nameof(DownloadAndSavePDF));
                _commandsBusService.RaiseCommand(enCommand.ShowSnackBarCommand, _translateExtensionService.Translate("fs_mobile.network_issue", false, false));
            }

            return new Tuple<bool, string>(isOK, localPath);
        }

        /// <summary>
        /// The waiting dialog covers only the download. PDFOpened is raised before the outcome is
        /// known, and the file is opened only when the download reports success.
        /// </summary>
        public async Task OpenPDF(Typical typical, bool isTypicalSystemUL)
        {
            _commandsBusService.RaiseCommand(enCommand.ShowWaitingDialog, null);
            _commandsBusService.RaiseCommand(enCustomCommand.PDFOpened, null);
            var (isOk, localPath) = await DownloadAndSavePDF(typical, isTypicalSystemUL);
            _commandsBusService.RaiseCommand(enCommand.HideWaitingDialog, null);
            if (isOk)
            {
                await _documentService.OpenFile(localPath);
            }
        }

        /// <summary>
        /// One cancellation source is shared by the snackbar element and the download, so the
        /// snackbar can cancel the transfer. On success the PDF opens before the snackbar closes.
        /// On failure the snackbar stays visible for two seconds before CloseSnackBarCommand.
        /// </summary>
        public async Task<bool> DownloadPDFDocumentWithProgressIndicatorAndOpen(Typical typical, bool isTypicalSystemUL)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            var downloadSnackbarElement = DependencyService.Instance.Get<IDownloadSnackbarElement>(enDependencyFetchTarget.NewInstance, cancellationTokenSource);
            _commandsBusService.RaiseCommand(enCommand.ShowSnackBarCommand, downloadSnackbarElement);

            // No snackbar element is passed on, so the inner method does not raise
            // ShowSnackBarCommand a second time.
            var (localPath, isOk) = await DownloadPDFDocumentWithProgressIndicator(typical, isTypicalSystemUL, cancellationTokenSource: cancellationTokenSource);

            if (isOk && !string.IsNullOrEmpty(localPath))
            {
                await _fileBrowserService.OpenPDF(localPath);
            }
            else
            {
                await Task.Delay(TimeSpan.FromSeconds(2));
            }

            _commandsBusService.RaiseCommand(enCommand.CloseSnackBarCommand, null);

            return isOk;
        }

        /// <summary>
        /// Progress-reporting download used for single and batch downloads. currentIndex and
        /// totalCount are forwarded so progress can show, for example, 2 of 5. It returns ("",
        /// false) when storage permission is denied or no document matches. It checks the public
        /// root folder rather than the app file store, and raises no snackbar when offline; in that
        /// case it returns the combined path with false.
        /// </summary>
        public async Task<(string localFilePath, bool isOk)> DownloadPDFDocumentWithProgressIndicator(Typical typical, bool isTypicalSystemUL, int currentIndex = 1, int totalCount = 1, IDownloadSnackbarElement downloadSnackbarElement = null, CancellationTokenSource cancellationTokenSource = null)
        {
            string localPath = string.Empty;
            bool isOK = false;

            var isAvailable = await _documentService.CheckSoragePermissions();

            if (!isAvailable)
            {
                return (localPath, isOK);
            }

            var savedFilePath = GetSavedDocumentPathByTypical(typical, isTypicalSystemUL);
            var document = GetDocument(typical, isTypicalSystemUL);
            if (document == null)
            {
                return (localPath, isOK);
            }

            // Tracking is fired without awaiting. It runs even when the file turns out to be
            // present already.
            _trackService.TrackDownloadSolutionDocuments(document.Type, document.Name).SafeFireAndForget();

            // For a public root R and a saved name X.pdf this gives R/X.pdf, which is also the
            // path returned when the file already exists.
            localPath = Path.Combine(_fileBrowserService.GetPublicRootFolderPath(), savedFilePath);

            if (File.Exists(localPath))
            {
                isOK = true;
            }
            else if (_connectivityService.IsConnected)
            {
                // A fresh source is created when the caller passed none, so the download always
                // receives a token.
                cancellationTokenSource ??= new CancellationTokenSource();

                if (downloadSnackbarElement != null)
                {
                    _commandsBusService.RaiseCommand(enCommand.ShowSnackBarCommand, downloadSnackbarElement);
                    // Short pause after showing the batch snackbar, before the download starts.
                    await Task.Delay(TimeSpan.FromMilliseconds(500));
                }

                if (document != null)
                {
                    // The document service's path replaces the combined path, so callers receive
                    // whatever location the file was saved to.
                    var downloadResult = await _documentService.DownloadWithProgressAndSaveFile(download_url: document.ExternalUrl, local_file_path: savedFilePath, currentIndex: currentIndex, totalCount: totalCount, cancellationTokenSource.Token);
                    isOK = downloadResult.isSuccess;
                    localPath = downloadResult.localFilePath;
                }

                cancellationTokenSource = null;
            }

            return (localPath, isOK);
        }

        /// <summary>
        /// A typical with an empty SolutionId, plus args carrying a generated Solution, is first
        /// saved as an unassigned solution (locally and on the server). Otherwise the solution is
        /// read from the entity cache by SolutionId. A PUT then links it to its parent. On success
        /// the solution's project fields are updated locally and it is appended to the cached level
        /// and project collections. Returns false if the save, the PUT or the local update fails.
        /// </summary>
        private async Task<bool> AssignSolutionToProject(Typical typicals, Project project, bool isJALLALIAVersion, List<int> optionIds = null, AssignSolutionToProjectArgs assignSolutionToProjectArgs = null, ProjectLevel projectLevel = null)
        {
            bool isOK = true;
            Solution solutionsModel;
            if (typicals.SolutionId == Guid.Empty && assignSolutionToProjectArgs != null && assignSolutionToProjectArgs.SolutionsModel != null)
            {
                solutionsModel = assignSolutionToProjectArgs.SolutionsModel;
                isOK = await SaveUnAssignedSolution(solutionsModel, typicals, isJALLALIAVersion, optionIds);
            }
            else
            {
                solutionsModel = await _domainEntitiesService.GetItemFromCacheAsync<Solution>(typicals.SolutionId);
            }

            if (isOK)
            {
                var request = new ProjectSolutionRequest()
                {
                    id = solutionsModel.ID.ToString(),
                    entityName = solutionsModel.name,
                    entityType = enEntityType.Solution.ToString().ToLower(CultureInfo.InvariantCulture)
                };

                // The project level wins over the project: a level L under project P sends the PUT
                // to L's ID. An empty chosen ID throws ArgumentException.
                var parentId = projectLevel?.ID ?? project.ID;

                if (parentId == Guid.Empty)
                {
                    throw new ArgumentException("Project or projectLevel should be passed to save solution to Parent ID");
                }
                var response = await _webService.SendPutRequest(request, parentId);

                if (response.IsSuccess)
                {
                    // ProjectID prefers the passed project and falls back to the level's
                    // ProjectId. ProjectLevelID stays null when assigning directly to a project.
                    solutionsModel.ProjectID = project?.ID ?? projectLevel.ProjectId;
                    solutionsModel.ProjectLevelID = projectLevel?.ID;
                    isOK = await _domainEntitiesService.UpdateItemAsync(solutionsModel);

                    if (isOK)
                    {
                        if (projectLevel != null)
                        {
                            projectLevel.Solutions ??= new List<Solution>();
                            projectLevel.Solutions.Add(solutionsModel);
                            await _domainEntitiesService.AddOrUpdateItem(projectLevel);

                            // For a level, the owning project is reloaded with its solutions from
                            // cache and replaces the project argument. This way both the level and
                            // its project list the new solution.
                            var projectFromProjectId = await _projectService.GetProjectWithSolutionsByIDFromCache(projectLevel.ProjectId.Value);
                            project = projectFromProjectId;
                            projectFromProjectId.Solutions ??= new List<Solution>();
                            project.Solutions.Add(solutionsModel);

                            await _domainEntitiesService.AddOrUpdateItem(project);
                        }
                        else if (project != null)
                        {
                            project.Solutions ??= new List<Solution>(0);
                            project.Solutions.Add(solutionsModel);

                            await _domainEntitiesService.AddOrUpdateItem(project);
                        }
                    }
                }
                else
                {
                    isOK = false;
                }
            }

            return isOK;
        }

        /// <summary>
        /// Keeps only typicals with at least one document, then builds the distinct saved file
        /// names over both document kinds; their count is the progress total. Each name is
        /// downloaded the first time it is met and then removed, so typicals sharing a PDF download
        /// it once. index rises only on actual downloads, giving 1..countOfFiles. Cancellation is
        /// checked before each document. Returns overall success, the planned file count and the
        /// failure entries.
        /// </summary>
        public async Task<(bool result, int downloadedCount, IEnumerable<string> failedDownloadList)> DownloadPDFDocumentsWithProgressIndicatorByTypicals(IEnumerable<Typical> selectedSolutions, IDownloadSnackbarElement downloadSnackbarElement, CancellationTokenSource cancellationTokenSource)
        {
            var index = 0;
            IEnumerable<string> failedDownloadedFiles = new string[] { };
            var isOK = true;
            // The reassigned sequence is a lazy filter, evaluated again by each enumeration below.
            selectedSolutions = selectedSolutions.Where(x => x.IsContainsSystemTradeOrApprovalDocument || x.IsContainsSystemULOrTypicalDocument);
            var distinctedFileNames = selectedSolutions.Where(x => x.IsContainsSystemULOrTypicalDocument)
                                                       .Select(x => GetSavedDocumentPathByTypical(x, true))
                                                       .Union(selectedSolutions.Where(x => x.IsContainsSystemTradeOrApprovalDocument)
                                                                               .Select(x => GetSavedDocumentPathByTypical(x, false))).ToList();
            // Example: typicals A and B share one trade PDF and each has its own UL PDF. Union
            // yields 3 names, so progress runs from 1 of 3 to 3 of 3.
            var countOfFiles = distinctedFileNames.Count;

            foreach (var item in selectedSolutions)
            {
                if (cancellationTokenSource.IsCancellationRequested)
                {
                    break;
                }

                if (item.IsContainsSystemTradeOrApprovalDocument)
                {
                    var fileName = GetSavedDocumentPathByTypical(item, false);

                    if (distinctedFileNames.Contains(fileName))
                    {
                        (string _, bool isSuccess) downloadedResult = await DownloadPDFDocumentWithProgressIndicator(item, false, ++index, countOfFiles, cancellationTokenSource: cancellationTokenSource);
                        // Removing the name marks it done, so a later typical that resolves to the
                        // same name skips the download.
                        distinctedFileNames.Remove(fileName);

                        // isOK stays false once any download fails; skipped duplicates leave it
                        // unchanged. Failure entries are prepended, so the list ends up newest
                        // first.
                        isOK = isOK && downloadedResult.isSuccess;
                        if (!downloadedResult.isSuccess)
                        {
                            failedDownloadedFiles = failedDownloadedFiles.Prepend(fileName);
                        }
                    }
                }

                if (cancellationTokenSource.IsCancellationRequested)
                {
                    break;
                }

                if (item.IsContainsSystemULOrTypicalDocument)
                {
                    var fileName = GetSavedDocumentPathByTypical(item, true);

                    if (distinctedFileNames.Contains(fileName))
                    {
                        (string _, bool isSuccess) downloadedResult = await DownloadPDFDocumentWithProgressIndicator(item, true, ++index, countOfFiles, cancellationTokenSource: cancellationTokenSource);
                        distinctedFileNames.Remove(fileName);

                        isOK = isOK && downloadedResult.isSuccess;
                        if (!downloadedResult.isSuccess)
                        {
                            failedDownloadedFiles = failedDownloadedFiles.Prepend(item.ApprovalNoText);
                        }
                    }
                }
            }

            return (isOK, countOfFiles, failedDownloadedFiles);
        }

        /// <summary>
        /// The semaphore is awaited first and then handed to the busy-page scope, which is disposed
        /// when the method exits. IDs missing from the cache are dropped; if none remain, the
        /// method returns false without sending requests. DELETE requests go out in parallel. On
        /// success, one solution raises SolutionDeleted with its ID; several raise SolutionsDeleted
        /// with the IDs of every solution found in the cache. Exceptions are logged and the current
        /// result is returned.
        /// </summary>
        public async Task<bool> DeleteSolutions(params Guid[] solutiondIds)
        {

            await _deleteSolutionSemaphoreSlim.WaitAsync();
            using var _ = new ExecuteWithIsBusyOnTheCurrentPage(nameof(DeleteSolutions), "", _deleteSolutionSemaphoreSlim);
            var result = false;

            try
            {
                var existedSolutions = await Task.WhenAll(solutiondIds.Select(x => _domainEntitiesService.GetItemFromCacheAsync<Solution>(x)));
                var existedNotNullSolutions = existedSolutions.Where(x => x != null);

                if (existedNotNullSolutions.Any())
                {
                    var deletedListTasks = await Task.WhenAll(existedNotNullSolutions.Select(x => _webService.SendDeleteRequest<DeleteSolutionRequest>(x.ID)));

                    // Pairs each response with its solution by index, which works because
                    // Task.WhenAll keeps input order. A failed response still counts when its
                    // exception carries 404 NotFound.
                    var isSuccess = deletedListTasks.Select((k, i) => (k, existedNotNullSolutions.ElementAt(i)))
                                                    .Where(x => x.k.IsSuccess ? x.k.IsSuccess : x.k.Exception.StatusCode == HttpStatusCode.NotFound);

                    // Only solutions the server confirmed, or no longer knows, are removed from
                    // the local store. result is true only if at least one was removed and every
                    // one of those local deletions succeeded.
                    var results = await Task.WhenAll(isSuccess.Select(x => _domainEntitiesService.DeleteItemAsync(x.Item2)));

                    result = results.Any() && results.All(x => x);

                    if (result)
                    {
                        if (existedNotNullSolutions.IsSingle())
                        {
                            _commandsBusService.RaiseCommand(enCustomCommand.SolutionDeleted, existedNotNullSolutions.First().ID);
                        }
                        else
                        {
                            _commandsBusService.RaiseCommand(enCustomCommand.SolutionsDeleted, existedNotNullSolutions.Select(x => x.ID));
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", nameof(DeleteSolutions));
            }
            return result;
        }

        /// <summary>
        /// Shows a confirmation popup and turns its callbacks into an awaitable result through a
        /// TaskCompletionSource. OK runs DeleteSolutions and completes with its result; Cancel
        /// completes with false. The returned task stays pending until one of the actions fires,
        /// and TrySetResult ignores any second completion.
        /// </summary>
        public async Task<bool> DeleteSolutionsUI(params Guid[] solutionIds)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();

            var data = new MessagePopupInfo()
            {
                Title = _translateExtensionService.Translate("solution_details.delete", false, false),
                CancelText = _translateExtensionService.Translate("dashboard.projects-navigation.modals.cancel", false, false),
                OkText = _translateExtensionService.Translate("solution_details.delete", false, false),
                Message = _translateExtensionService.Translate("DoyouwanttodeleteSolutionLabel", false, false),
                OkAction = async (x) =>
                {
                    var result = await DeleteSolutions(solutionIds);
                    _ = taskCompletionSource?.TrySetResult(result);
                },
                CancelAction = (obj) =>
                {
                    _ = taskCompletionSource?.TrySetResult(false);
                    return Task.CompletedTask;
                }
            };

            var content = DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, data);

            _commandsBusService.RaiseCommand(enCommand.RequestModalPopupOpen, content);

            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Sends no delete request itself. It shows an undo snackbar element built for the ID with
        /// its own cancellation source, raises SolutionDeleted at once, and returns a completed
        /// true.
        /// </summary>
        public Task<bool> DeleteSolutionsViaUndo(Guid solutionID)
        {
            var con = DependencyService.Instance.Get<IDeleteSolutionSnackBarElement>(enDependencyFetchTarget.NewInstance, new DeleteSolutionSnackBarInfoArgs(solutionID, new CancellationTokenSource()));
            _commandsBusService.RaiseCommand(enCommand.ShowSnackBarCommand, con);
            _commandsBusService.RaiseCommand(enCustomCommand.SolutionDeleted, solutionID);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs two things in parallel: the server fetch over all hierarchy entities, filtered to
        /// the current user, and the local query for solutions without a project. On success the
        /// server list is upserted, and local solutions that are not assigned and absent from the
        /// server list are deleted. The server response is returned either way.
        /// </summary>
        public async Task<Response<IList<Solution>>> GetUnAssignedSolutions()
        {
            var solutionsTask = GetSolutions(null, false);
            var localSolutionsTask = _domainEntitiesService.GetItemsAsync<Solution>(x => x.ProjectID == null || x.ProjectID == Guid.Empty);

            await Task.WhenAll(solutionsTask, localSolutionsTask);

            // Both tasks have completed at this point; awaiting them only reads the results.
            var solutionResult = await solutionsTask;
            var localSolutions = await localSolutionsTask;

            if (solutionResult.IsSuccess && solutionResult.Model != null)
            {
                var actualSolutionIds = new List<Guid>();
                var addResult = await _domainEntitiesService.AddOrUpdateItems(solutionResult.Model);

                if (addResult)
                {
                    solutionResult.Model.ForEach(x => actualSolutionIds.Add(x.ID));
                }

                if (localSolutions is not null && localSolutions.Any())
                {
                    var solutionsToRemove = localSolutions.Where(x => !x.IsAssigned)
                                                          .Where(x => !actualSolutionIds.Contains(x.ID));

                    if (solutionsToRemove is not null && solutionsToRemove.Any())
                    {
                        await _domainEntitiesService.DeleteItemsAsync(solutionsToRemove);
                    }
                }
            }

            return solutionResult;
        }

        /// <summary>
        /// Throws for a null project. Fetches the project's hierarchy entries and loads their
        /// solutions. On a failed fetch, an empty Response is returned.
        /// </summary>
        public async Task<Response<IList<Solution>>> GetSolutionsByProject(Project project)
        {
            var res = new Response<IList<Solution>>();
            if (project == null)
            {
                throw new ArgumentNullException("project can not be null");
            }

            var result = await _webService.SendGetRequest<IList<SolutionsByProjectHierarchy>>(project.ID);

            if (result.IsSuccess)
            {
                var isFilterByCurrentUser = true;
                // The creator filter applies only when the current user created the project; for
                // another user's project, solutions by all creators are kept.
                if (!(project.CreatedBy == _settingsService.UserID))
                {
                    isFilterByCurrentUser = false;
                }

                // Cast throws InvalidCastException for any element that is not a HierarchyEntity.
                res = await GetSolutions(result.Model.Cast<HierarchyEntity>().ToList(), isFilterByCurrentUser);
            }

            return res;
        }

        /// <summary>
        /// Saves every typical in parallel. Online, each typical first downloads its PDFs and is
        /// then saved locally and to the server; offline, it is saved only to the local store. Only
        /// when all succeed are the typicals removed from the search selection and the
        /// manage-assets page opened on unassigned solutions. Otherwise it returns false, and
        /// typicals saved before the failure keep their saved state.
        /// </summary>
        public async Task<bool> SaveUnAssignedSolutionUI(bool isJALLALIARegion, List<int> optionIds = null, params Typical[] typicals)
        {
            _commandsBusService.RaiseCommand(enCommand.ShowWaitingDialog, null);

            Tuple<bool, string>[] tasks;
            if (_connectivityService.IsConnected)
            {
                tasks = await Task.WhenAll(typicals.Select(x => SavePdfFilesAndSolutionToDatabase(x, isJALLALIARegion, optionIds)));
            }
            else
            {
                tasks = await Task.WhenAll(typicals.Select(x => SaveSolutionToDatabase(x, isJALLALIARegion, optionIds, isSaveToWeb: false)));
            }

            _commandsBusService.RaiseCommand(enCommand.HideWaitingDialog, null);

            if (tasks.All(x => x.Item1))
            {
                typicals.ForEach(x => _searchService.RemoveSelectedSolution(x));

                // When the route is not registered yet, it is pushed once without arguments and
                // given half a second. The page is then navigated to again with the arguments.
                if (!_navigationService.IsRouteRegistered("csManageAssets"))
                {
                    await _navigationService.Navigate("csManageAssets", null); // push LIFO
                    await Task.Delay(TimeSpan.FromSeconds(0.5));
                }

                await _navigationService.Navigate("csManageAssets", new ManageAssetsNavigationArgs(isUnassignedSolutionsSelected: true));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Processes typicals one at a time. A typical without SolutionId first downloads its PDFs
        /// and gets a generated Solution. The loop stops with false at the first failed download or
        /// assignment, hiding the loading indicator in the assignment case, and earlier assignments
        /// stay in place. After all succeed, the typicals leave the search selection and
        /// manage-assets opens for the project, or for the level tuple when project is null.
        /// </summary>
        public async Task<bool> AssignSolutionToProjectUI(List<Typical> typicals, Project project, bool isJALLALIARegion, List<int> optionIds = null, Tuple<Project, ProjectLevel> projectLevel = null)
        {
            using var _ = new ExecuteWithIsBusyOnTheCurrentPage(nameof(AssignSolutionToProjectUI), "", null);
            try
            {

                foreach (var item in typicals)
                {
                    AssignSolutionToProjectArgs assignSolutionToProjectArgs = null;
                    if (item.SolutionId == Guid.Empty)
                    {
                        var isOnline = await DownloadTypicalAndApprovalPDFS(item);
                        if (!isOnline) return false;

                        assignSolutionToProjectArgs = new AssignSolutionToProjectArgs()
                        {
                            Typicals = new List<Typical>() { item },
                            SolutionsModel = GenerateSolutionFromTypical(item)
                        };
                    }
                    // Only the level part of the tuple is passed here; the whole tuple is used for
                    // the navigation args below.
                    var isOk = await AssignSolutionToProject(item, project, isJALLALIARegion, optionIds, assignSolutionToProjectArgs, projectLevel?.Item2);

                    if (!isOk)
                    {
                        _commandsBusService.RaiseCommand(enCommand.HideLoadingIndicator, null);
                        return false;
                    }

                }
                typicals.ForEach(x => _searchService.RemoveSelectedSolution(x));

                if (!_navigationService.IsRouteRegistered("csManageAssets"))
                {
                    await _navigationService.Navigate("csManageAssets", null);     // push LIFO
                    await Task.Delay(TimeSpan.FromSeconds(0.5));
                }

                await _navigationService.Navigate("csManageAssets", new ManageAssetsNavigationArgs(isUnassignedSolutionsSelected: false, projectOrProjectLevel: project ?? (object)projectLevel));
            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", nameof(AssignSolutionToProjectUI));
            }
            return true;
        }

        /// <summary>
        /// Returns the name cached on the typical when one is set. Otherwise it takes the
        /// document's Name, removes slashes, appends .pdf if missing, and caches the result on the
        /// typical. Along the way it may rewrite the document's ExternalUrl. Returns "" when no
        /// document matches. On an exception it logs and returns the name as far as computed,
        /// without caching it.
        /// </summary>
        public string GetSavedDocumentPathByTypical(Typical typical, bool isTypicalSystemUL)
        {
            var name = isTypicalSystemUL ? typical.SavedSystemULOrTypicalDocumentName : typical.SavedSystemTradeOrApprovalDocumentName;

            if (name.IsNotNullOrEmpty())
            {
                return name;
            }

            try
            {
                var document = GetDocument(typical, isTypicalSystemUL);
                if (document == null)
                {
                    return string.Empty;
                }

                name = document.Name;
                // Example: a document named X.pdf with an empty ExternalUrl gets
                // GlobalSettings.PdfURI followed by X.pdf.
                document.ExternalUrl = string.IsNullOrEmpty(document.ExternalUrl) ? GlobalSettings.PdfURI + document.Name : document.ExternalUrl;

                // Only trade/approval URLs are forced to .pdf; ChangeExtension replaces an
                // existing extension or appends one when there is none. A UL/typical URL keeps its
                // own extension.
                if (!isTypicalSystemUL && Path.GetExtension(document.ExternalUrl) != ".pdf")
                {
                    document.ExternalUrl = Path.ChangeExtension(document.ExternalUrl, ".pdf");
                }

                // Example: sys/123 becomes sys123, then sys123.pdf. The extension check is
                // case-sensitive, so a name ending in .PDF also gets .pdf appended.
                name = name.Replace("/", string.Empty);
                if (Path.GetExtension(name) != ".pdf")
                {
                    name += ".pdf";
                }

                if (isTypicalSystemUL)
                {
                    typical.SavedSystemULOrTypicalDocumentName = name;
                }
                else
                {
                    typical.SavedSystemTradeOrApprovalDocumentName = name;
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", nameof(GetSavedDocumentPathByTypical));
            }

            return name;
        }

        /// <summary>
        /// Looks in the public root folder, like DownloadPDFDocumentWithProgressIndicator, not the
        /// app file store used by DownloadAndSavePDF.
        /// </summary>
        public bool IsTypicalDocumentDownloaded(Typical typical, bool isTypicalSystemUL)
        {
            var filePath = Path.Combine(_fileBrowserService.GetPublicRootFolderPath(), GetSavedDocumentPathByTypical(typical, isTypicalSystemUL));
            return File.Exists(filePath);
        }

        /// <summary>
        /// Builds a guided-search image URL from the two names. Spaces become underscores, the
        /// characters &gt; = &lt; / and double quote are replaced by fixed tokens, and .jpg is
        /// appended. The .svg variant is returned only when the image disk cache holds a file for
        /// the .svg key and none for the .jpg key. In every other case the .jpg URL is returned,
        /// including when no cache path is set.
        /// </summary>
        public string GetImageByCommonSearchOption(string uiName, CommonSearchOption model)
        {
            // Example: uiName A and option name x>1 give A x>1, then A_x>1, then A_x+1, and
            // finally A_x+1.jpg.
            var name = string.Join(" ", uiName, model.UIName).Replace(" ", "_");

            name = name.Replace(">", "+")
                       .Replace("=", "--")
                       .Replace("<", "!!")
                       .Replace("/", "!")
                       .Replace("\"", "__");

            if (Path.GetExtension(name) != ".jpg")
            {
                name += ".jpg";
            }

            var imageUrl = GlobalSettings.FSGuidedSearchImages + name;

            var key = _imageService.MD5(imageUrl);
            if (_imageService.DiskCachePath != null)
            {
                // Lists the whole cache directory on every call and matches any file whose name
                // contains the MD5 key, not only exact names.
                var fileInfos = new DirectoryInfo(_imageService.DiskCachePath).GetFiles();
                if(!fileInfos.Any(x => x.Name.Contains(key)))
                {
                    name = Path.ChangeExtension(name, ".svg");
                    var svgImageUrl = GlobalSettings.FSGuidedSearchImages + name;
                    key = _imageService.MD5(svgImageUrl);

                    if (fileInfos.Any(x => x.Name.Contains(key)))
                    {
                        imageUrl = svgImageUrl;
                    }
                }
            }

            return imageUrl;
        }

        /// <summary>
        /// Expands instanceIds into Instance items and stamps each cloned typical with the source
        /// typical's IdJson before inserting locally. If the local insert fails, no server call is
        /// made. When isSaveToWeb is set and the server save fails, the local row is deleted again
        /// and false is returned.
        /// </summary>
        private async Task<bool> SaveUnAssignedSolution(Solution solutionsModel, Typical typicals, bool isJALLALIAVersion, List<int> optionIds = null, bool isSaveToWeb = true)
        {
            var isOK = false;
            for (var i = 0; i < solutionsModel.instanceIds.Count; i++)
            {
                var instance = new Instance() {ID = solutionsModel.instanceIds[i]};
                solutionsModel.InstancesItems.Add(instance);
            }

            foreach (var item in solutionsModel.TypicalsItems)
            {
                item.IdJson = typicals.IdJson;
            }

            isOK = await _domainEntitiesService.AddItem(solutionsModel);

            if (isOK && isSaveToWeb && !await SaveUnAssignedSolutionToWeb(solutionsModel, typicals, isJALLALIAVersion, optionIds))
            {
                await _domainEntitiesService.DeleteItemAsync(solutionsModel);
                isOK = false;
            }

            return isOK;
        }

        /// <summary>
        /// Posts the solution, then its typical link, both tagged with the market ID from the tree
        /// setting. The market ID is 0 if the lookup fails, and int.Parse throws on a non-numeric
        /// TreeID. Products, and formula data when applicable, are first filled into both the
        /// typical and its clone so the requests carry them. A failed first post returns false
        /// before the second is sent; otherwise the second post's outcome is returned.
        /// </summary>
        private async Task<bool> SaveUnAssignedSolutionToWeb(Solution solutionsModel, Typical typicals, bool isJALLALIAVersion, List<int> optionIds = null)
        {
            var res = await _searchService.GetTreeSetting();
            int marketId = 0;
            if (res.IsSuccess)
            {
                marketId = int.Parse(res.Model.TreeID, CultureInfo.InvariantCulture);
            }

            await FillProductsForTypical(solutionsModel, typicals);

            // Formula resolution runs only outside JALLALIA. For JALLALIA the tracked quantity is fixed at
            // 1.
            if (!isJALLALIAVersion)
            {
                await GetFormulaAndFillTypical(solutionsModel, typicals, optionIds);
            }

            var response = await _webService.SendPostRequest<UnAssignedSolutionRequest, string>(
                new UnAssignedSolutionRequest(solutionsModel, marketId, typicals.SelectedPdpId));

            if (!response.IsSuccess)
            {
                return false;
            }

            response = await _webService.SendPostRequest<IList<PostSolutionTypicalsRequest>, string>(new List<PostSolutionTypicalsRequest> { new PostSolutionTypicalsRequest(typicals, solutionsModel, marketId) });

            // Primary product for the selected PDP. When none matches, the name is null and
            // nothing is tracked.
            var productName = typicals.Products.FirstOrDefault(x => x.PDP_ID == typicals.SelectedPdpId && x.RoleEnum == enProductRole.Primary)?.GetName();

            if (response.IsSuccess)
            {
                var quantity = string.Empty;

                if (isJALLALIAVersion)
                {
                    quantity = "1";
                }
                else
                {
                    // Runs the resolved formula with the typical's parameters to get the quantity;
                    // if the request fails, quantity stays empty.
                    var formulaExecutionRequest = new FormulaExecutionRequest(typicals.Parameters);

                    var rs = await _webService.SendPostRequest<FormulaExecutionRequest, FormulaExecutionResponse>(formulaExecutionRequest, typicals.FormulaID);

                    if (rs.IsSuccess)
                    {
                        quantity = rs.Model.Result;
                    }
                }

                if (!string.IsNullOrEmpty(productName))
                {
                    // Tracking runs on the thread pool and is not awaited, so it never affects the
                    // returned value.
                    Task.Run(async () => await _trackService.TrackSaveSolution(productName, Convert.ToDouble(quantity, CultureInfo.InvariantCulture)));
                }
            }

            return response.IsSuccess;
        }

        /// <summary>
        /// Looks up the typical by IdJson and assigns the returned products to both the source
        /// typical and the first clone, so both hold the same list. On a failed lookup, both keep
        /// their current products.
        /// </summary>
        private async Task FillProductsForTypical(Solution solutionsModel, Typical typicals)
        {
            var resolutionTypicalResult = await _searchService.GetTypicalById(typicals.IdJson);

            if (resolutionTypicalResult.IsSuccess)
            {
                solutionsModel.TypicalsItems.FirstOrDefault().Products = typicals.Products = resolutionTypicalResult.Model.Products;
            }
        }

        /// <summary>
        /// Fetches the conditions for the selected PDP and builds a formula resolution request.
        /// With OneOf groups, it sends one OneOf GUID and stores the matching group as
        /// SelectedParameters. Without them, it sends the typical's numeric IdJson instead. Options
        /// are sent only when both the caller's list and the conditions' list are non-empty, as
        /// their intersection. The resolved formula with the first name in order supplies
        /// FormulaID, unit, parameters and the selected product.
        /// </summary>
        private async Task GetFormulaAndFillTypical(Solution solutionsModel, Typical typicals, List<int> optionIds)
        {
            var conditions = await _webService.SendGetRequest<ConditionResponse>(typicals.SelectedPdpId);

            if (conditions.IsSuccess)
            {
                var solutionConditions = conditions.Model;

                var formulasRequest = new ResolveFormulaRequest();

                if (solutionConditions.OneOf is { } && solutionConditions.OneOf.Any())
                {
                    formulasRequest.OneOf = new List<string>();
                    var defaultOneOfCondition = solutionConditions.OneOf.FirstOrDefault(x => x.Value.Any(c => c.Default))?.Value.FirstOrDefault(x => x.Default);
                    // Example: group G1 has no default and G2 has default c2, so c2's Guid is
                    // sent. With no default anywhere, the first condition of G1 is used.
                    formulasRequest.OneOf.Add(defaultOneOfCondition is not null ? defaultOneOfCondition.Guid : solutionConditions.OneOf.FirstOrDefault().Value.FirstOrDefault().Guid);
                    solutionsModel.TypicalsItems.FirstOrDefault().SelectedParameters = typicals.SelectedParameters = (solutionConditions.OneOf.FirstOrDefault(x => x.Value.Any(c => c.Default)) ?? solutionConditions.OneOf.FirstOrDefault()).ConvertToOneOfCondition();
                    // The stored group's Guid is overwritten with the chosen condition's Guid, so
                    // typical and clone record which option was picked.
                    typicals.SelectedParameters.Guid = solutionsModel.TypicalsItems.FirstOrDefault().SelectedParameters.Guid = formulasRequest.OneOf.FirstOrDefault();
                }
                else
                {
                    formulasRequest.TypicalIds = new List<int>();
                    // int.Parse throws when IdJson is not an integer.
                    formulasRequest.TypicalIds.Add(int.Parse(typicals.IdJson, CultureInfo.InvariantCulture));
                }

                formulasRequest.Params = solutionConditions.Params;

                if (optionIds != null && optionIds.Any() && solutionConditions.OptionsIds != null && solutionConditions.OptionsIds.Any())
                {
                    formulasRequest.OptionsIds = solutionConditions.OptionsIds.Intersect(optionIds).ToList();
                }

                var formulasResponse = await _webService.SendPostRequest<ResolveFormulaRequest, List<ResolveFormulaResponse>>(formulasRequest, typicals.SelectedPdpId);

                if (formulasResponse.IsSuccess)
                {
                    // Ordering by Name makes the choice among several returned formulas
                    // deterministic.
                    var resolveFormula = formulasResponse.Model.OrderBy(x => x.Name).FirstOrDefault();

                    if (resolveFormula != null)
                    {
                        if (solutionsModel.TypicalsItems.Any())
                        {
                            solutionsModel.TypicalsItems.FirstOrDefault().FormulaID = typicals.FormulaID = resolveFormula.Id;
                            solutionsModel.TypicalsItems.FirstOrDefault().FormulaUnit = typicals.FormulaUnit = resolveFormula?.Unit;
                            solutionsModel.TypicalsItems.FirstOrDefault().Parameters = typicals.Parameters = resolveFormula?.Parameters;

                            // The clone and the source were just given the same parameter list, so
                            // each reset sets that list's Value and MaskedValue to the parameter's
                            // Default.
                            solutionsModel.TypicalsItems.FirstOrDefault().Parameters.ForEach(x => x.Value = x.Default);
                            typicals.Parameters.ForEach(x => x.Value = x.Default);

                            solutionsModel.TypicalsItems.FirstOrDefault().Parameters.ForEach(x => x.MaskedValue = x.Default);
                            typicals.Parameters.ForEach(x => x.MaskedValue = x.Default);

                            if (typicals.SelectedParameters == null)
                            {
                                solutionsModel.TypicalsItems.FirstOrDefault().SelectedParameters = new OneOfCondition();
                                typicals.SelectedParameters = new OneOfCondition();
                            }
                        }

                        // SelectedProduct is the product whose IdJson, as an invariant string,
                        // equals the formula's RelatedTo; it is null when none matches.
                        solutionsModel.TypicalsItems.FirstOrDefault().SelectedProduct = typicals.SelectedProduct = typicals.Products.FirstOrDefault(x => x.IdJson.ToString(CultureInfo.InvariantCulture) == resolveFormula.RelatedTo);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only if every required document was obtained. A JALLALIA typical that
        /// declares no documents returns true without downloading.
        /// </summary>
        private async Task<bool> DownloadTypicalAndApprovalPDFS(Typical typical)
        {
            var isOnline = true;
            // JALLALIA typicals fetch only the documents they declare, one after another. The
            // non-short-circuit & still awaits the second download after the first one fails.
            if (typical.IsJALLALIATypical)
            {
                if (typical.IsContainsULDocument)
                {
                    isOnline = isOnline & (await DownloadAndSavePDF(typical, isTypicalSystemUL: true)).Item1;
                }

                if (typical.IsContainsTradeDocument)
                {
                    isOnline = isOnline & (await DownloadAndSavePDF(typical, isTypicalSystemUL: false)).Item1;
                }
            }
            else
            {
                // Other typicals download both kinds in parallel, and each must succeed with a
                // non-empty path. A 403 result (OK with an empty path) therefore fails here.
                isOnline = (await Task.WhenAll(DownloadAndSavePDF(typical, isTypicalSystemUL: true), DownloadAndSavePDF(typical, isTypicalSystemUL: false))).All(x => x.Item1 && !string.IsNullOrEmpty(x.Item2));
            }

            return isOnline;
        }

        /// <summary>
        /// Saves only after the downloads succeed; a failed download returns (false, "") without
        /// touching the store. On an exception it pops the current navigation page, logs, and
        /// returns (false, "").
        /// </summary>
        private async Task<Tuple<bool, string>> SavePdfFilesAndSolutionToDatabase(Typical typical, bool isJALLALIAVersion, List<int> optionIds = null)
        {
            var result = new Tuple<bool, string>(false, string.Empty);
            try
            {
                var isOnline = await DownloadTypicalAndApprovalPDFS(typical);
                if (!isOnline) return result;

                result = await SaveSolutionToDatabase(typical, isJALLALIAVersion, optionIds);
            }
            catch (Exception ex)
            {
                await _navigationService.PopAsync();
                LogService.Log(ex, "", nameof(SavePdfFilesAndSolutionToDatabase));
            }

            return result;
        }

        /// <summary>
        /// Pairs the save outcome with the generated solution's upper-cased name.
        /// </summary>
        private async Task<Tuple<bool, string>> SaveSolutionToDatabase(Typical typical, bool isJALLALIAVersion, List<int> optionIds = null, bool isSaveToWeb = true)
        {
            var solutionsModelObj = GenerateSolutionFromTypical(typical);
            var state = await SaveUnAssignedSolution(solutionsModelObj, typical, isJALLALIAVersion, optionIds, isSaveToWeb);

            return new Tuple<bool, string>(state, solutionsModelObj.name);
        }

        /// <summary>
        /// Builds a new local firestop solution named after the typical in upper case (invariant
        /// culture), with one fresh instance ID. FillParameters runs on the source before Clone(),
        /// so the stored typical includes what it set.
        /// </summary>
        private static Solution GenerateSolutionFromTypical(Typical typical)
        {
            var solutionsModel = new Solution()
            {
                name = typical.Name.ToUpper(CultureInfo.InvariantCulture),
                SolutionType = enSolutionType.firestop,
                HasDeletePermission = true
            };
            solutionsModel.instanceIds = new List<Guid>() { Guid.NewGuid() };
            typical.FillParameters();
            solutionsModel.TypicalsItems = new List<Typical>();
            var clonedTypical = (Typical)typical.Clone();
            solutionsModel.TypicalsItems.Add(clonedTypical);
            return solutionsModel;
        }

        /// <summary>
        /// Picks the first document of the requested kind and caches it on the typical with ??=.
        /// Trade side: SystemTrade, ApprovalPDF or AttachmentPDF. UL side: SystemUL or TypicalPDF.
        /// Returns null when Documents is null or nothing matches, and then the search repeats on
        /// the next call.
        /// </summary>
        private static Document GetDocument(Typical typical, bool isTypicalSystemUL)
        {
            if (!isTypicalSystemUL)
            {
                return typical.SavedSystemTradeOrApprovalDocument ??=
                    typical.Documents?.FirstOrDefault(x => x.Type == enTypicalDocumentType.SystemTrade ||
                                                           x.Type == enTypicalDocumentType.ApprovalPDF ||
                                                           x.Type == enTypicalDocumentType.AttachmentPDF);
            }

            return typical.SavedSystemULOrTypicalDocument ??=
                typical.Documents?.FirstOrDefault(x => x.Type == enTypicalDocumentType.SystemUL || x.Type == enTypicalDocumentType.TypicalPDF);
        }

        /// <summary>
        /// Loads the entity list from the server when none is given, returning an unsuccessful
        /// empty Response if that fails. It then requests solutions in steps of 100. Any failed
        /// step returns the empty Response and discards earlier ones. The result keeps only
        /// firestop solutions, optionally only the current user's, whose typical lists are
        /// non-empty and contain no nulls, mapped to Solution entities.
        /// </summary>
        private async Task<Response<IList<Solution>>> GetSolutions(IList<HierarchyEntity> hierarchyEntities = null, bool isFilterByCurrentUser = true)
        {
            var result = new Response<IList<Solution>>();

            if (hierarchyEntities == null)
            {
                var hierarchyEntitiesResult = await _webService.SendGetRequest<IList<HierarchyEntity>>();

                if (!hierarchyEntitiesResult.IsSuccess)
                {
                    return result;
                }

                hierarchyEntities = hierarchyEntitiesResult.Model;
            }

            var hierarchyEntitiesCount = hierarchyEntities.Count;
            var offsetStep = hierarchyEntitiesCount / 100;

            // Ceiling of count/100. Example: 250 entities give offsetStep 2 with remainder 50, so
            // 3 requests at offsets 0, 100 and 200. Exactly 200 give 2 requests, and 0 give none,
            // leaving a successful empty list.
            var countOfRequests = hierarchyEntitiesCount - (offsetStep * 100) > 0 ? offsetStep + 1 : offsetStep;
            var offset = 0;

            var allSolutions = new List<SolutionResponse<SolutionTypicalsResponse>>();
            for (int i = 0; i < countOfRequests; i++)
            {
                offset = i * 100;

                // Each request carries every ID from offset to the end, along with Offset itself.
                var request = new PostAllSolutionsRequest(hierarchyEntities.Skip(offset).Select(x => x.Id))
                {
                    Offset = offset
                };

                var solutionResults = await _webService.SendPostRequest<PostAllSolutionsRequest, WebDataItems<SolutionResponse<SolutionTypicalsResponse>>>(request);
                if (!solutionResults.IsSuccess || solutionResults.Model == null)
                {
                    return result;
                }

                solutionResults.Model.Data.ForEach(x => allSolutions.Add(x));
            }

            result.IsSuccess = true;
            result.Model = allSolutions
                                        .Where(x => x.Type == enSolutionType.firestop
                                                    && (!isFilterByCurrentUser || x.CreatedBy == _settingsService.UserID)
                                                    && x.Typicals != null && x.Typicals.Any() && x.Typicals.All(i => i != null))
                                        .Select(x => new Solution()
                                        {
                                            ID = x.IdJson,
                                            name = x.Name,
                                            SolutionType = x.Type,
                                            state = x.State,
                                            IsArchived = x.IsArchived,
                                            CreatedBy = x.CreatedBy,
                                            ModifiedBy = x.ModifiedBy,
                                            CreatedAt = x.CreatedAt,
                                            ModifiedAt = x.ModifiedAt,
                                            DeletedAt = x.DeletedAt,
                                            CustomerId = x.CustomerId,
                                            instanceIds = x.InstanceIDs,
                                            Description = x.Description,
                                            HasDeletePermission = x.permissions.Deleting,
                                            TypicalsItems = new List<Typical>(x.Typicals.Select(b => b.Details))
                                        })
                                        .Where(x => x.TypicalsItems.Any() && x.TypicalsItems.All(b => b != null))
                                        .ToList();

            return result;
        }
        #region IDisposable

        /// <summary>
        /// Disposes the delete semaphore owned by this instance. A DeleteSolutions call made
        /// afterwards throws ObjectDisposedException from WaitAsync.
        /// </summary>
        public void Dispose()
        {
            _deleteSolutionSemaphoreSlim?.Dispose();
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
