/*
 * Contract for projects: loading one by ID from the server or the cache with its professional
 * services or its solutions, listing projects with or without levels, syncing, creating and
 * deleting, and showing a project selection dialog. Only one method here is synchronous, a
 * comparison of level lists.
 */
using VelvaVan.Core.Models.App.Enums;
using VelvaVan.Core.Models.Web.Requests.Projects;
using VelvaVan.Standard.Models.App.Entities;
using Pelvilix.Data.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace VelvaVan.Services.Contracts
{
    public interface IProjectService
    {
        Task<Project> ReloadProjectWithProfessionalServices(Guid projectID);
        Task<Project> ReloadProjectWithSolutions(Guid projectID);
        Task<Response<Project>> GetSingleProjectByID(Guid projectID);
        Task<Project> GetProjectWithProfessionalServicesByIDFromCache(Guid projectID);
        Task<Project> GetProjectWithSolutionsByIDFromCache(Guid projectID);
        Task<Response<IEnumerable<Project>>> GetProjects();
        Task<Response<IEnumerable<Project>>> GetProjectsWithLevels();
        /// <summary>
        /// Every flag has a default: full object, registration for synchronization on, unread
        /// override off, no narrowing to services or solutions, and no cancellation. Callers name
        /// only what they change.
        /// </summary>
        Task<Project> SyncProject(Guid id, bool isLightObject = false, bool isOnlyProfessionalServices = false, bool isShouldRegisterForSynchronization = true, bool isSyncEvenIfProjectHasUnRead = false, bool isOnlySolutions = false, CancellationToken cancellationToken = default);        
        Task<Tuple<List<ProjectLevel>, List<Guid>>> GetProjectLevelsAndProfessionalServicesIDs(Guid idProject);
        /// <summary>
        /// okAction and cancelAction take an object argument; mode defaults to FilterByProject, and
        /// the other options default to empty, null or false.
        /// </summary>
        Task ShowProjectSelectionDialog(Func<object, Task> okAction, string title = "", string okText = "", enOpeningProjectDialogMode mode = enOpeningProjectDialogMode.FilterByProject, Project selectedProject = null, ProjectLevel selectedProjectLevel = null, Func<object, Task> cancelAction = null, bool isSelectSaveUnassigned = false, bool isShowRedDotIndicator = false); 
        Task<Project> CreateProject(ProjectRequest projectRequest);
        Task<bool> DeleteProject(DeleteProjectRequest projectRequest);
        bool AreLevelsTheSame(IEnumerable<ProjectLevel> input1, IEnumerable<ProjectLevel> input2);
    }
}
