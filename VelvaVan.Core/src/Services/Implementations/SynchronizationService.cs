using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Enums;
using Pelvilix.Models.Contracts;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.Services.Implementations
{
    /// <summary>
    /// Brings the signed-in user's data down from the server, and tells the views which items are
    /// being synchronized: Refreshing when one starts, Refreshed when it ends.
    /// </summary>
    public class SynchronizationService : BaseService<enCustomCommand>, ISynchronizationService
    {
        #region Fields

        private readonly IUserService _userService;
        private readonly Lazy<IProjectService> _projectService = new Lazy<IProjectService>(() => DependencyService.Instance.Get<IProjectService>());
        private readonly Lazy<ISolutionService> _solutionService = new Lazy<ISolutionService>(() => DependencyService.Instance.Get<ISolutionService>());

        /// <summary>
        /// An entity stands here by its type and key, so another copy of it is the same item.
        /// </summary>
        private readonly HashSet<object> _itemsInSynchronization = new HashSet<object>();

        #endregion

        #region Constructors

        public SynchronizationService(IUserService userService)
        {
            _userService = userService;
        }

        #endregion

        #region Properties

        public bool IsSynchronizationExecuting { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// The user and settings (again after the workflow region changed), then the projects
        /// with their levels, professional services, comments and solutions, one project after
        /// another, then the solutions of no project; DisplayContent tells the views at the end.
        /// A run that is under way, or no connection, makes this one do nothing.
        /// </summary>
        public async Task StartSynchronization(bool isWorkflowRegionUpdated = false)
        {
            if (IsSynchronizationExecuting || !_connectivityService.IsConnected)
                return;

            IsSynchronizationExecuting = true;
            try
            {
                if (_userService.CurrentUser == null || isWorkflowRegionUpdated)
                    await _userService.FinishAuthentication(_settingsService.UserID);

                if (_userService.CurrentUser == null)
                    return;

                var projects = await _projectService.Value.GetProjects();
                if (projects.IsSuccess && projects.Model != null)
                {
                    foreach (var project in projects.Model)
                        await _projectService.Value.SyncProject(project.ID);
                }

                await _solutionService.Value.GetUnAssignedSolutions();
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(StartSynchronization));
            }
            finally
            {
                IsSynchronizationExecuting = false;
                _commandsBusService.RaiseCommand(enCommand.DisplayContent);
            }
        }

        public void RegisterForSynchronization(ISynchronizable item)
        {
            if (item == null)
                return;

            bool isAdded;
            lock (_itemsInSynchronization)
                isAdded = _itemsInSynchronization.Add(GetKey(item));

            if (isAdded)
                _commandsBusService.RaiseCommand(enCommand.Refreshing, item);
        }

        /// <summary>
        /// A professional service's end is told to its list, and to its row as ProServiceOpenApi, as well.
        /// </summary>
        public void UnRegisterFromSynchronization(ISynchronizable item)
        {
            if (item == null)
                return;

            bool isRemoved;
            lock (_itemsInSynchronization)
                isRemoved = _itemsInSynchronization.Remove(GetKey(item));

            if (!isRemoved)
                return;

            _commandsBusService.RaiseCommand(enCommand.Refreshed, item);
            if (item is ProfessionalServiceInfo)
            {
                _commandsBusService.RaiseCommand(enCustomCommand.SynchronizeProfessionalServices, item);
                _commandsBusService.RaiseCommand(enCommand.ProServiceOpenApi, item);
            }
        }

        public bool IsItemBeingInSynchronization(ISynchronizable item)
        {
            if (item == null)
                return false;

            lock (_itemsInSynchronization)
                return _itemsInSynchronization.Contains(GetKey(item));
        }

        private static object GetKey(ISynchronizable item)
        {
            return item is ICacheable cacheable ? (item.GetType(), cacheable.Key) : item;
        }

        #endregion
    }
}
