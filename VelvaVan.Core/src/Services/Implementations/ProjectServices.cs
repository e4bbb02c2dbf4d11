/*
 * Keeps locally stored projects in step with a web API: it fetches the project list or one
 * project, saves the server copies while keeping each local unread flag, and deletes local
 * projects and solutions the server no longer returns. SyncProject loads a cached project in
 * stages: first its levels and professional-service IDs, then its solutions and, for IsJALLALIA
 * users, its professional services and their comments. Progress is recorded in the project's sync
 * flags. Cancellation tokens from CancelExistedTasksBySequenceID are checked between steps so a
 * run can stop early. It also creates and deletes projects and opens the project selection dialog.
 */
namespace VelvaVan.Services.Implementations
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;
    using VelvaVan.Services.Contracts;
    using VelvaVan.Standard.Models.App.Entities;
    using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
    using VelvaVan.Standard.Models.App.Enums;
    using VelvaVan.Standard.Models.Web.Bases;
    using VelvaVan.Standard.Models.Web.Responses;
    using VelvaVan.Core.Models.App.Enums;
    using VelvaVan.Core.Models.Web.Requests.Projects;
    using Pelvilix.Data.Extensions;
    using Pelvilix.Data.Models;
    using Pelvilix.Enums;
    using Pelvilix.Extensions;
    using Pelvilix.Services;

    /// <summary>
    /// Project service.
    /// </summary>
    public class ProjectServices : BaseService<enCustomCommand>, IProjectService
    {
        /// <summary>
        /// Its CurrentUser decides whether the full sync runs at all and whether professional
        /// services and comments are loaded.
        /// </summary>
        private readonly IUserService _userService;
        /// <summary>
        /// Lazy defers the DependencyService lookup until Value is first read, so this service is
        /// resolved only when a professional-service sync actually needs it; the two fields below
        /// work the same way.
        /// </summary>
        private readonly Lazy<IProfessionalService> _professionalService = new Lazy<IProfessionalService>(() => DependencyService.Instance.Get<IProfessionalService>());
        private readonly Lazy<ISolutionService> _solutionService = new Lazy<ISolutionService>(() => DependencyService.Instance.Get<ISolutionService>());
        private readonly Lazy<ICommentsService> _commentsService = new Lazy<ICommentsService>(() => DependencyService.Instance.Get<ICommentsService>());
        /// <summary>
        /// Guid.NewGuid gives each instance its own sequence key, passed to
        /// CancelExistedTasksBySequenceID by GetProjectsWithLevels to obtain the token its
        /// background loop checks.
        /// </summary>
        private readonly Guid _GetProjectsWithLevelsOperationID = Guid.NewGuid();

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectServices"/> class.
        /// </summary>
        /// <param name="userService">User service.</param>
        public ProjectServices(IUserService userService)
        {
            _userService = userService;
        }

        /// <inheritdoc />
        public async Task<Tuple<List<ProjectLevel>, List<Guid>>> GetProjectLevelsAndProfessionalServicesIDs(Guid idProject)
        {
            // The request is keyed by the project ID; the answer is a flat list of hierarchy
            // entries of mixed entity types.
            var response = await _webService.SendGetRequest<IList<ProjectHierarchyResponse>>(idProject, HttpStatusCode.Forbidden);
            // Null is returned for any failed request or empty model, and SyncProjectInternal
            // treats that null as a project that cannot be synced.
            if (response.IsSuccess && response.Model != null)
            {
                // Entries are split by EntityType: Level entries become ProjectLevel objects,
                // ProfService entries give only their Id, and entries of other types are dropped.
                // For entries Level, ProfService, Level the tuple holds two levels and one ID.
                return new Tuple<List<ProjectLevel>, List<Guid>>(
                    response.Model.Where(x => x.EntityType == enEntityType.Level).Select(x => new ProjectLevel(x)).ToList(),
                    response.Model.Where(x => x.EntityType == enEntityType.ProfService).Select(x => x.Id).ToList());
            }
            else
            {
                return null;
            }
        }

        /// <inheritdoc />
        public async Task<Response<Project>> GetSingleProjectByID(Guid projectID)
        {
            var result = new Response<Project>();

            // The local read and the server request are started together and awaited with WhenAll,
            // so the two run concurrently.
            var taskExistedLocallyProject = _domainEntitiesService.GetItemAsync<Project>(projectID);
            // The request type names the route; the answer is read and stored as the project it is.
            var taskRequest = _webService.SendGetRequest<Core.Models.Web.Requests.Projects.ProjectByIdRequest, Project>(true, projectID);
            await Task.WhenAll(taskExistedLocallyProject, taskRequest);
            // Both tasks have completed by now, so these awaits only read their results.
            var projectResponse = await taskRequest;
            var existedLocallyProject = await taskExistedLocallyProject;

            // The server copy, when it exists, replaces the stored one; a project the server no
            // longer finds (NotFound) is gone and its local row is removed, while a request that
            // failed otherwise keeps it.
            if (projectResponse.Model != null)
            {
                // keep unreaded flag
                projectResponse.Model.HasUnread = existedLocallyProject?.HasUnread ?? false;

                // The server copy, with the carried-over unread flag, overwrites the stored row.
                await _domainEntitiesService.AddOrUpdateItem(projectResponse.Model);
            }
            else
            {
                if (projectResponse.Exception?.StatusCode == HttpStatusCode.NotFound)
                    await _domainEntitiesService.DeleteItemAsync(existedLocallyProject);
                // Every failure, whatever its status code, gives IsSuccess false and a null Model.
                result.IsSuccess = false;
                result.Model = null;
                return result;
            }

            result.IsSuccess = true;
            result.Model = projectResponse.Model;
            return result;
        }

        /// <inheritdoc />
        public async Task<Response<IEnumerable<Project>>> GetProjects()
        {
            var result = new Response<IEnumerable<Project>>();
            // As in GetSingleProjectByID, the stored projects and the server list are loaded
            // concurrently.
            var taskExistedLocallyProjects = _domainEntitiesService.GetItemsWithoutChildrenAsync<Project>();
            var taskRequest = _webService.SendGetRequest<WebDataItems<Project>>();
            await Task.WhenAll(taskExistedLocallyProjects, taskRequest);
            var projectsResponse = await taskRequest;
            var locallProjects = await taskExistedLocallyProjects;

            // An empty server list skips the save, but the deletion step below still runs and then
            // removes every local project; a failed request deletes nothing.
            if (projectsResponse.Model != null && projectsResponse.Model.Data.Any())
            {
                // Each server project takes HasUnread from the local project with the same ID, or
                // false when the project is new. A linear search is made per project, so the cost
                // grows with both list sizes.
                projectsResponse.Model.Data.ForEach(x => x.HasUnread = locallProjects.FirstOrDefault(y => y.ID == x.ID)?.HasUnread ?? false);
                await _domainEntitiesService.AddOrUpdateItems(projectsResponse.Model.Data);
            }

            // With no model or no data the ID set is empty, so every local project is treated as
            // removed on the server; the deletion below therefore runs only for a listed answer.
            var actualProjectIds = projectsResponse.Model == null || projectsResponse.Model.Data == null ? new List<Guid>() : projectsResponse.Model.Data.Select(x => x.ID);
            // This query is deferred: it is evaluated inside the condition below and again when
            // the projects are deleted. A local list {A, B} against server IDs {A} yields B.
            var projectsToDelete = locallProjects.Where(x => !actualProjectIds.Contains(x.ID));
            // Deletion needs IsValid and a non-null Data list as well as at least one project to
            // remove.
            if (projectsResponse.IsValid() && projectsResponse.Model.Data != null && projectsToDelete != null && projectsToDelete.Any())
            {
                await DeleteProjectsLocally(projectsToDelete);
            }

            // IsSuccess is copied from the web response even when its Model is null.
            result.IsSuccess = projectsResponse.IsSuccess;
            // The list is sorted newest first by CreatedAt. A null Model gives a null result.
            result.Model = projectsResponse.Model == null ? null : projectsResponse.Model.Data.OrderByDescending(x => x.CreatedAt);
            return result;
        }

        /// <inheritdoc/>
        public async Task<Response<IEnumerable<Project>>> GetProjectsWithLevels()
        {
            // The project list is refreshed and saved first; its projects then drive the
            // background level sync.
            var response = await GetProjects();
            // The token is taken before the list check, so it is obtained on every call even when
            // nothing is synced.
            var cancellationToken = _GetProjectsWithLevelsOperationID.CancelExistedTasksBySequenceID();
            if (response.IsSuccess && response.Model != null && response.Model.Any())
            {
                // StartNew with an async lambda returns a task of a task; awaiting the outer task
                // waits only until the lambda reaches its first incomplete await, so the
                // per-project syncs go on after this method returns.
                await Task.Factory.StartNew(
                                        async (x) =>
                                        {
                                            // Projects are synced one after another, not
                                            // concurrently, and the token is checked before each
                                            // one.
                                            foreach (var project in response.Model)
                                            {
                                                if (cancellationToken.IsCancellationRequested)
                                                {
                                                    return;
                                                }

                                                project.MarkSolutionsUnsynced();
                                                // isLightObject is true, so each SyncProject run
                                                // stops after levels and professional-service IDs
                                                // are loaded; the shared token replaces the
                                                // per-project one SyncProject would otherwise
                                                // derive.
                                                await SyncProject(project.ID, true, false, true, false, false, cancellationToken);
                                            }
                                        },
                                        TaskCreationOptions.LongRunning,
                                        cancellationToken);
            }

            return response;
        }

        private Task DeleteProjectsLocally(IEnumerable<Project> projects)
        {
            // Each project is deleted concurrently; DeleteProjectLocally catches its own
            // exceptions and returns false, and these results are not read here.
            return Task.WhenAll(projects.Select(DeleteProjectLocally));
        }

        private async Task<bool> DeleteProjectLocally(Project project)
        {
            try
            {
                // Only the passed project's ID is used: the stored row is reloaded so its current
                // state is what gets deleted.
                project = await _domainEntitiesService.GetItemWithoutChildrenAsync<Project>(project.ID);

                if (project == null)
                {
                    // A missing row throws here and is caught below, so the method returns false.
                    throw new ArgumentNullException("Project can not be null");
                }

                // All three child queries start at once, before it is known which are needed.
                var taskGetProfessionalServices = _domainEntitiesService.GetItemsAsync<ProfessionalServiceInfo>(x => x.ProjectIdColumn == project.ID);
                var taskGetSolutions = _domainEntitiesService.GetItemsAsync<Solution>(x => x.ProjectID == project.ID);
                var taskGetLevels = _domainEntitiesService.GetItemsAsync<ProjectLevel>(x => x.ProjectId == project.ID);

                var tasks = new List<Task>();
                // Professional services and solutions are awaited only when the reloaded project
                // lacks them; otherwise their queries still run but are neither awaited nor used.
                if (project.ProfessionalServices == null)
                {
                    tasks.Add(taskGetProfessionalServices);
                }

                if (project.Solutions == null)
                {
                    tasks.Add(taskGetSolutions);
                }

                // Levels are always awaited and assigned, replacing whatever the reloaded project
                // held.
                tasks.Add(taskGetLevels);
                await Task.WhenAll(tasks);

                if (project.ProfessionalServices == null)
                {
                    project.ProfessionalServices = await taskGetProfessionalServices;
                }

                if (project.Solutions == null)
                {
                    project.Solutions = await taskGetSolutions;
                }

                project.Levels = await taskGetLevels;

                // The project is deleted with its child collections attached, and the result of
                // that call becomes this method's result.
                return await _domainEntitiesService.DeleteItemAsync(project);
            }
            catch (Exception ex)
            {
                // Any exception, including the one for a missing row, is logged under this
                // operation name and reported as false.
                LogService.Log(ex, string.Empty, "DeleteProjectLocally");
                return false;
            }
        }

        /// <inheritdoc/>
        public async Task ShowProjectSelectionDialog(
                                Func<object, Task> okAction,
                                string title = "",
                                string okText = "",
                                enOpeningProjectDialogMode mode = enOpeningProjectDialogMode.FilterByProject,
                                Project selectedProject = null,
                                ProjectLevel selectedProjectLevel = null,
                                Func<object, Task> cancelAction = null,
                                bool isSelectSaveUnassigned = false,
                                bool isShowRedDotIndicator = false)
        {
            // Offline, no dialog opens; a CustomCommandRaised command carries the translated
            // network-issue text instead.
            if (_connectivityService.IsConnected)
            {
                Standard.Models.App.UserDialogs.SelectProjectPopupInfo result;
                // The busy scope is disposed before navigation, so the busy state ends once the
                // data is gathered and before the dialog opens.
                using (new ExecuteWithIsBusyOnTheCurrentPage(nameof(ShowProjectSelectionDialog)))
                {
                    // Projects come from the cache only; no server request is made here.
                    var locallProjects = await _domainEntitiesService.GetItemsFromCacheAsync<Project>();

                    // For any mode other than the enum's default value only projects with Editing
                    // set are offered; in each case the list is sorted newest first by CreatedAt.
                    result = new Standard.Models.App.UserDialogs.SelectProjectPopupInfo
                    {
                        OkText = okText,
                        Title = title,

                        Projects = (mode != default(enOpeningProjectDialogMode)
                                    ? locallProjects.Where(x => x.Editing)
                                    : locallProjects).OrderByDescending(x => x.CreatedAt),
                        OkAction = okAction,
                        CancelAction = cancelAction,
                        SelectedProject = selectedProject,
                        SelectedProjectLevel = selectedProjectLevel,
                        OpeningProjectDialogMode = mode,
                        IsSelectSaveUnassigned = isSelectSaveUnassigned,
                        IsShowRedDotIndicator = isShowRedDotIndicator
                    };
                }

                // The assembled popup info travels with the navigation to the select-project
                // dialog route.
                await _navigationService.Navigate(Core.Constants.NavigationRoutes.csSelectProjectUserDialog, result);
            }
            else
            {
                _commandsBusService.RaiseCommand(
                                        enCommand.CustomCommandRaised,
                                        this._translateExtensionService.Translate("fs_mobile.network_issue"));
            }
        }

        /// <inheritdoc/>
        public async Task<Project> CreateProject(ProjectRequest projectRequest)
        {
            // A null request and an invalid request both fail with ArgumentException before any
            // network call.
            if (projectRequest == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} can not be null", nameof(ProjectRequest)));
            }

            if (!projectRequest.IsValid())
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} is not valid", nameof(ProjectRequest)));
            }

            // The server request and local save run inside this connectivity scope.
            using (new ExecuteWithInternetOrThrowAnExceptionAndOpenConnectionPage(nameof(CreateProject)))
            {
                var projectResponse = await _webService.SendPostRequest(projectRequest);
                if (projectResponse.IsSuccess)
                {
                    // The local project is built from the request data, not from the response,
                    // with Editing, Deleting and Reading set to true.
                    var project = new Project(projectRequest) { Editing = true, Deleting = true, Reading = true };
                    if (await _domainEntitiesService.AddItem(project))
                    {
                        return project;
                    }
                    else
                    {
                        // A failed local insert is reported as OperationCanceledException, even
                        // though the server already created the project.
                        throw new OperationCanceledException(string.Format(CultureInfo.InvariantCulture, "Saving {0} to local database finished with no success", nameof(project)));
                    }
                }
                else
                {
                    // A server failure is rethrown as the response's own exception, so callers see
                    // the web error.
                    throw projectResponse.Exception;
                }
            }
        }

        /// <inheritdoc/>
        public async Task<bool> DeleteProject(DeleteProjectRequest projectRequest)
        {
            if (projectRequest == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} can not be null", nameof(DeleteProjectRequest)));
            }

            if (!projectRequest.IsValid())
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} is not valid", nameof(DeleteProjectRequest)));
            }

            using (new ExecuteWithInternetOrThrowAnExceptionAndOpenConnectionPage(nameof(DeleteProject)))
            {
                // The server deletion is keyed only by the request ID; the local deletion below
                // uses the request's Model.
                var projectResponse = await _webService.SendDeleteRequest<DeleteProjectRequest>(projectRequest.ID);
                if (projectResponse.IsSuccess)
                {
                    // DeleteProjectLocally reloads the project by Model.ID and returns false on
                    // any error, which becomes the exception below.
                    if (await DeleteProjectLocally(projectRequest.Model))
                    {
                        return true;
                    }
                    else
                    {
                        throw new OperationCanceledException(string.Format(CultureInfo.InvariantCulture, "Saving {0} to local database finished with no success", projectRequest.Model.Name));
                    }
                }
                else
                {
                    throw projectResponse.Exception;
                }
            }
        }

        /// <inheritdoc/>
        public bool AreLevelsTheSame(IEnumerable<ProjectLevel> input1, IEnumerable<ProjectLevel> input2)
        {
            // One side null and the other with items is unequal. A null side against an empty side
            // passes every check and returns true, so null and empty count as the same.
            if ((input2 == null && input1 != null && input1.Any()) || (input2 != null && input2.Any() && input1 == null))
            {
                return false;
            }

            if (input2 == null && input1 == null)
            {
                return true;
            }

            if (input2 != null && input1 != null)
            {
                var count2 = input2.Count();
                var count1 = input1.Count();
                // Differing counts end the check early. Once counts are equal, count2 > count1 is
                // false, so input1 is always the side iterated.
                if (count2 != count1)
                {
                    return false;
                }

                var fromInput = count2 > count1 ? input2 : input1;
                var onInput = count2 > count1 ? input1 : input2;
                // Each level of input1 needs a level with the same ID and Name in input2; order is
                // ignored. Duplicate IDs are not counted: [A, A] against [A, B] with equal names
                // returns true.
                foreach (var item in fromInput)
                {
                    ProjectLevel level;
                    var isMatch = (level = onInput.FirstOrDefault(x => x.ID == item.ID)) != null && level.Name == item.Name;
                    if (!isMatch)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <inheritdoc/>
        public Task<Project> GetProjectWithProfessionalServicesByIDFromCache(Guid projectID)
        {
            // Syncs the full project but only professional services, registering it and skipping
            // comment sync if the project already has unread data.
            return SyncProject(projectID, isLightObject: false, isOnlyProfessionalServices: true);
        }

        /// <inheritdoc />
        public Task<Project> GetProjectWithSolutionsByIDFromCache(Guid projectID)
        {
            // Syncs solutions only; the professional-service load, when needed, is started but not
            // awaited.
            return SyncProject(projectID, isLightObject: false, isOnlyProfessionalServices: false, isShouldRegisterForSynchronization: true, isSyncEvenIfProjectHasUnRead: false, isOnlySolutions: true);
        }

        /// <inheritdoc/>
        public Task<Project> ReloadProjectWithProfessionalServices(Guid projectID)
        {
            // Same as GetProjectWithProfessionalServicesByIDFromCache, but comments are loaded
            // even when the project already has unread data.
            return SyncProject(projectID, isLightObject: false, isOnlyProfessionalServices: true, isShouldRegisterForSynchronization: true, isSyncEvenIfProjectHasUnRead: true);
        }

        /// <inheritdoc />
        public Task<Project> ReloadProjectWithSolutions(Guid projectID)
        {
            // Same as GetProjectWithSolutionsByIDFromCache, but comments are loaded even when the
            // project is already flagged unread.
            return SyncProject(projectID, isLightObject: false, isOnlyProfessionalServices: false, isShouldRegisterForSynchronization: true, isSyncEvenIfProjectHasUnRead: true, isOnlySolutions: true);
        }

        /// <inheritdoc/>
        public Task<Project> SyncProject(Guid id, bool isLightObject = false, bool isOnlyProfessionalServices = false, bool isShouldRegisterForSynchronization = true, bool isSyncEvenIfProjectHasUnRead = false, bool isOnlySolutions = false, CancellationToken cancellationToken = default)
        {
            // Without a caller token, one keyed by the project ID is obtained;
            // GetProjectsWithLevels passes its own token instead.
            cancellationToken = cancellationToken == default ? id.CancelExistedTasksBySequenceID() : cancellationToken;
            return SyncProjectInternal(id, cancellationToken, isLightObject, isOnlyProfessionalServices, isShouldRegisterForSynchronization, isSyncEvenIfProjectHasUnRead, isOnlySolutions);
        }

        private async Task<Project> SyncProjectInternal(Guid id, CancellationToken cancellationToken, bool isLightObject = false, bool isOnlyProfessionalServices = false, bool isShouldRegisterForSynchronization = true, bool isSyncEvenIfProjectHasUnRead = false, bool isOnlySolutions = false)
        {
            // Declared outside the try so the catch can unregister whatever project was found.
            Project project = null;
            try
            {
                if (id == Guid.Empty)
                {
                    return null;
                }

                // The project must already be cached: a project absent from the cache returns null
                // and nothing is fetched from the server.
                if (_cacheService.Exists<Project>(id))
                {
                    project = _cacheService.GetItem<Project>(id);
                }

                if (project == null)
                {
                    return null;
                }

                // Offline, the cached project is returned as it is.
                if (!_connectivityService.IsConnected)
                {
                    _synchronizationService.UnRegisterFromSynchronization(project);
                    return project;
                }

                // A project already fully synced, or earlier marked as not syncable, returns at
                // once; after a null hierarchy answer below, every later call stops here.
                if (project.IsSynced || project.IsCanNotBeSynced)
                {
                    _synchronizationService.UnRegisterFromSynchronization(project);
                    return project;
                }

                // A caller wanting only the light object gets it once levels and IDs are loaded.
                if (project.IsLightSynced && isLightObject && project != null)
                {
                    _synchronizationService.UnRegisterFromSynchronization(project);
                    return project;
                }

                if (isShouldRegisterForSynchronization)
                {
                    _synchronizationService.RegisterForSynchronization(project);
                }

                // The light pass loads levels and professional-service IDs once; later calls skip
                // it because IsLightSynced stays true.
                if (!project.IsLightSynced)
                {
                    var levelsIDs = await GetProjectLevelsAndProfessionalServicesIDs(id);
                    // A cancelled run leaves the project unchanged and not light-synced, so the
                    // next run repeats this pass.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        _synchronizationService.UnRegisterFromSynchronization(project);
                        return project;
                    }

                    if (levelsIDs == null)
                    {
                        // A failed hierarchy request sets IsCanNotBeSynced, which sends later
                        // calls out at the early return above.
                        project.IsCanNotBeSynced = true;
                        _synchronizationService.UnRegisterFromSynchronization(project);
                        return project;
                    }

                    project.Levels = levelsIDs.Item1;
                    project.ProfessionalServicesIds = levelsIDs.Item2;
                    project.IsLightSynced = true;

                    // A project with no professional services counts them as synced, so only
                    // solutions decide IsSynced for it.
                    if (project.ProfessionalServicesIds != null && project.ProfessionalServicesIds.Count == 0)
                    {
                        project.IsProfessionalServicesSynced = true;
                    }

                    // The light data is written to both the cache and the database.
                    _cacheService.AddOrUpdate(project);
                    await _domainEntitiesService.AddOrUpdateItem(project);
                }

                if (isLightObject)
                {
                    _synchronizationService.UnRegisterFromSynchronization(project);
                    return project;
                }

                // The check for the current user must come before the IsJALLALIA branch, which reads
                // CurrentUser.
                if (_userService.CurrentUser == null)
                {
                    _synchronizationService.UnRegisterFromSynchronization(project);
                    return project;
                }

                // The token is checked again after the light pass and before the heavier solution
                // and professional-service loads.
                if (cancellationToken.IsCancellationRequested)
                {
                    _synchronizationService.UnRegisterFromSynchronization(project);
                    return project;
                }

                // IsJALLALIA users sync professional services as well as solutions; other users sync
                // solutions only.
                if (_userService.CurrentUser.IsJALLALIA)
                {
                    // Professional services are loaded only when IDs exist and they are not yet
                    // synced; otherwise only solutions may be synced.
                    if (project.ProfessionalServicesIds != null && project.ProfessionalServicesIds.Any() && !project.IsProfessionalServicesSynced)
                    {
                        // ContinueWith with an async lambda gives a task that completes once
                        // SyncComments has started, not when it finishes, so comments may still be
                        // loading after this method returns. The services count as synced only
                        // when they loaded.
                        var isProfessionalServicesLoaded = false;
                        // The continuation sets the captured flag before its first await, so the
                        // flag is already set whenever professionalServicesTask completes.
                        var professionalServicesTask = _professionalService.Value.GetAndSaveProfessionalServicesByProjectID(project, project.ProfessionalServicesIds).ContinueWith(async x =>
                        {
                            isProfessionalServicesLoaded = x.Result.IsSuccess;
                            await SyncComments(project, isShouldRegisterForSynchronization, cancellationToken, isSyncEvenIfProjectHasUnRead);
                        });

                        // Services-only callers wait for the load, record its success and return
                        // without touching solutions.
                        if (isOnlyProfessionalServices)
                        {
                            await professionalServicesTask;
                            project.IsProfessionalServicesSynced = isProfessionalServicesLoaded;
                            _cacheService.AddOrUpdate(project);
                            _synchronizationService.UnRegisterFromSynchronization(project);
                            return project;
                        }

                        // fix for GetSolutionsByProject on each first call
                        if (isOnlySolutions)
                        {
                            // Here professionalServicesTask is not awaited and
                            // IsProfessionalServicesSynced stays false, so IsSynced is not set on
                            // this run.
                            await SyncSolutions(project);
                        }
                        else if (project.IsSolutionsSynced)
                        {
                            // Solutions are already synced, so only the professional-service load
                            // is awaited.
                            await professionalServicesTask;
                            project.IsProfessionalServicesSynced = isProfessionalServicesLoaded;
                        }
                        else
                        {
                            // Both loads run concurrently and the services flag is set after both
                            // finish.
                            await Task.WhenAll(professionalServicesTask, SyncSolutions(project));
                            project.IsProfessionalServicesSynced = isProfessionalServicesLoaded;
                        }
                    }
                    else if (project.IsLightSynced && !project.IsSolutionsSynced && !isOnlyProfessionalServices)
                    {
                        await SyncSolutions(project);
                    }

                    // IsSynced needs both parts; a project that later reports IsSynced returns at
                    // the early exit on every later call.
                    if (project.IsSolutionsSynced && project.IsProfessionalServicesSynced)
                    {
                        project.IsSynced = true;
                    }
                }
                else
                {
                    // Non-IsJALLALIA users ignore isOnlyProfessionalServices and isOnlySolutions:
                    // solutions are synced if needed and IsSynced follows their flag.
                    if (!project.IsSolutionsSynced)
                    {
                        await SyncSolutions(project);
                        project.IsSynced = project.IsSolutionsSynced;
                    }
                }

                // Only the cache is updated here; database writes happen in the light pass and in
                // SyncSolutions and SyncComments.
                _cacheService.AddOrUpdate(project);
                _synchronizationService.UnRegisterFromSynchronization(project);
            }
            catch (Exception ex)
            {
                // Errors are logged and the project is returned in whatever partly synced state it
                // reached.
                LogService.Log(ex, string.Empty, nameof(SyncProjectInternal));
                _synchronizationService.UnRegisterFromSynchronization(project);
            }

            return project;
        }

        private async Task SyncComments(Project project, bool isShouldRegisterForSynchronization, CancellationToken cancellationToken, bool isSyncEvenIfProjectHasUnRead = false)
        {
            // The comment sync is skipped with no user, no project, no connection or a cancelled
            // token, and for a project already flagged unread unless forced.
            if (_userService.CurrentUser == null
                || project == null
                || (!isSyncEvenIfProjectHasUnRead && project.HasUnread)
                || !_connectivityService.IsConnected
                || cancellationToken.IsCancellationRequested)
            {
                return;
            }

            IEnumerable<ProfessionalServiceInfo> professionalServices = null;

            try
            {
                if (isShouldRegisterForSynchronization)
                {
                    _synchronizationService.RegisterForSynchronization(project);
                }

                // This query is deferred, so each later Any, ForEach, ordering and enumeration
                // re-reads the project's loaded professional services.
                professionalServices = project.GetLoadedProfessionalServices().Where(x => x.IsCommentsAndDocumentsCanBeWatch());

                if (professionalServices != null && professionalServices.Any())
                {
                    professionalServices.ForEach(x => _synchronizationService.RegisterForSynchronization(x));
                }

                // Services are checked newest first by CreatedAt.
                professionalServices = professionalServices.OrderByDescending(x => x.CreatedAt);
                Tuple<IList<Comment>, int, ProfessionalServiceInfo> commentsPair = null;
                foreach (var professionalServiceInfo in professionalServices)
                {
                    // Comments are fetched one service at a time; the token is checked after each
                    // fetch.
                    commentsPair = await _commentsService.Value.GetCommentsByDiscussionID(professionalServiceInfo, false);
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    // A positive second item marks the project unread and saves it; the write
                    // happens at most once per run because HasUnread is then true.
                    if (commentsPair.Item2 > 0 && !project.HasUnread)
                    {
                        project.HasUnread = true;
                        await _domainEntitiesService.AddOrUpdateItem(project);
                        _synchronizationService.UnRegisterFromSynchronization(project);
                    }

                    // Each service is unregistered as soon as its comments are checked; the
                    // finally block repeats this for all of them.
                    _synchronizationService.UnRegisterFromSynchronization(professionalServiceInfo);
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(SyncComments));
            }
            finally
            {
                // Runs on every exit, including cancellation and errors, so the project and its
                // services are always unregistered.
                _synchronizationService.UnRegisterFromSynchronization(project);

                if (professionalServices != null && professionalServices.Any())
                {
                    professionalServices.ForEach(x => _synchronizationService.UnRegisterFromSynchronization(x));
                }
            }
        }

        private async Task SyncSolutions(Project project)
        {
            // Stored solutions of this project and the server's solutions are loaded concurrently.
            var existedLocallySolutionsTask = _domainEntitiesService.GetItemsWithoutChildrenAsync<Solution>(x => x.ProjectID == project.ID);
            var getSolutionsByProjectIDTask = _solutionService.Value.GetSolutionsByProject(project);
            await Task.WhenAll(existedLocallySolutionsTask, getSolutionsByProjectIDTask);

            // IDs returned by the server; any stored solution not among them is deleted at the
            // end.
            IList<Guid> actualSolutionIds = new List<Guid>();
            var solutionsResponse = await getSolutionsByProjectIDTask;
            // On a failed or empty-model response nothing changes and IsSolutionsSynced stays
            // false, so the caller does not set IsSynced.
            if (solutionsResponse.IsSuccess && solutionsResponse.Model != null)
            {
                // The solution list is rebuilt from the server answer alone, so a match in the
                // lookup further down can only come from a duplicate ID within that answer, and
                // the last copy wins.
                if (project.Solutions == null)
                {
                    project.Solutions = new List<Solution>();
                }
                else
                {
                    project.Solutions.Clear();
                }

                foreach (var solution in solutionsResponse.Model)
                {
                    // Each server solution is tied to this project before it is saved.
                    solution.ProjectID = project.ID;

                    // When the solution belongs to a level, it is placed in that level's list,
                    // replacing any entry with the same ID.
                    var projectLevel = project.GetProjectLevelIDForSolutionIfExists(solution);
                    if (projectLevel != null)
                    {
                        solution.ProjectLevelID = projectLevel.ID;
                        if (projectLevel.Solutions == null)
                        {
                            projectLevel.Solutions = new List<Solution> { solution };
                        }
                        else
                        {
                            var existingSolutionDataInProjectLevel = projectLevel.Solutions.FirstOrDefault(x => x.ID == solution.ID);
                            if (existingSolutionDataInProjectLevel == null)
                            {
                                projectLevel.Solutions.Add(solution);
                            }
                            else
                            {
                                // remove existingSolutionDataInProjectLevel and add solution, because equals function is not overridden
                                projectLevel.Solutions.Remove(existingSolutionDataInProjectLevel);
                                projectLevel.Solutions.Add(solution);
                            }
                        }
                    }

                    // data are not marked as read, if is here existing solution, because equals function is not overridden
                    var existingSolutionData = project.Solutions.FirstOrDefault(x => x.ID == solution.ID);
                    if (existingSolutionData != null)
                    {
                        project.Solutions.Remove(existingSolutionData);
                    }

                    project.Solutions.Add(solution);
                    // IDs are collected after each solution is placed in the project's list.
                    actualSolutionIds.Add(solution.ID);
                }

                // always update data completely, because right now is not possible to update single solution attribute because of complexity of relations
                await _domainEntitiesService.AddOrUpdateItems(solutionsResponse.Model);
                // The flag is set only after the server solutions are saved.
                project.IsSolutionsSynced = true;

                var locallySolutions = await existedLocallySolutionsTask;
                if (locallySolutions != null && locallySolutions.Any())
                {
                    // Deferred query: stored solutions absent from the server answer. Local {A, B,
                    // C} against server {A, C} deletes B; an empty server list deletes all stored
                    // solutions of the project.
                    var localySolutionsToDelete = locallySolutions.Where(x => !actualSolutionIds.Contains(x.ID));
                    if (localySolutionsToDelete != null && localySolutionsToDelete.Any())
                    {
                        await _domainEntitiesService.DeleteItemsAsync(localySolutionsToDelete);
                    }
                }
            }
        }
    }
}
