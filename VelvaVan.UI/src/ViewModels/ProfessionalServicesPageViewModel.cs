/*
 * Shows the professional services of the selected project as a filtered, sorted list that grows in
 * portions as the user scrolls. FillItems clears the list and adds the first portion through
 * SortAndAddProfessionalItems. The scroll threshold handler adds later portions, starting from the
 * running count in _loadedItems. The status filter defaults are rebuilt from the statuses found in
 * the loaded services. The type and status selections set by the filter popup persist until
 * ResetFilter runs when another project is applied. Messages from the command bus refresh single
 * statuses, the whole list or the unread flag, without being awaited.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models.App.Arguments;
using VelvaVan.Core.Models.App.Enums;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.UserDialogs;
using VelvaVan.Standard.Models.Web.Responses;
using Xamarin.CommunityToolkit.ObjectModel;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Extensions;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// Reads SelectedProject, the portion index and the busy and operation-unit helpers from the
    /// generic home-page base, and fills them in through its protected overrides.
    /// </summary>
    public class ProfessionalServicesPageViewModel : BaseHomePageViewModel<ManageAssetsNavigationArgs>
    {
        /// <summary>
        /// Statuses treated as "all statuses", learned from the loaded services rather than fixed.
        /// It starts empty and is replaced or widened by SortAndAddProfessionalItems. It may be the
        /// same list instance as _selectedStatus.
        /// </summary>
        private IList<enProfessionalServiceStatus> _selectedStatusDefault = new List<enProfessionalServiceStatus>();

        /// <summary>
        /// Fixed default type selection. _selectedTypes points at this instance until the filter
        /// popup or ResetFilter assigns it, and it is never modified.
        /// </summary>
        private readonly IList<enProfessionalServicesType> _selectedTypesDefault = new List<enProfessionalServicesType>()
        {
            enProfessionalServicesType.EJ,
            enProfessionalServicesType.RevisionEJ,
            enProfessionalServicesType.Question,
        };

        /// <summary>
        /// Created sorts newest first by CreatedAt (see the switch in SortAndAddProfessionalItems).
        /// </summary>
        protected readonly enSortType _SortByDefault = enSortType.Created;

        /// <summary>
        /// Rows shown on the page. Items are appended in portions, so the count can be smaller than
        /// the project's service list.
        /// </summary>
        public ObservableRangeCollection<ProfessionalServiceViewModelItem> Items { get; set; } =
            new ObservableRangeCollection<ProfessionalServiceViewModelItem>();

        #region Properties

        /// <summary>
        /// A null status selection means no filter has been chosen yet. The first load replaces it
        /// with the learned default.
        /// </summary>
        private IList<enProfessionalServiceStatus> _selectedStatus;
        private IList<enProfessionalServicesType> _selectedTypes;

        /// <summary>
        /// Number of rows added to Items since the last fill. It is the skip for the next scroll
        /// portion, e.g. 20 after one portion of 20.
        /// </summary>
        private int _loadedItems;
        private bool _IsMenuOpened;
        private enSortType _SortBy;
        private bool _HasUnread;
        private bool _IsAnyItemsOnProfServicesTab;

        public bool IsMenuOpened
        {
            get => _IsMenuOpened;
            set => SetProperty(ref _IsMenuOpened, value);
        }

        public enSortType SortBy
        {
            get => _SortBy;
            set => SetProperty(ref _SortBy, value);
        }

        public bool IsSortByDefault
        {
            get => _IsSortByDefault;
            set => SetProperty(ref _IsSortByDefault, value);
        }

        public bool IsFilterByDefault
        {
            get => _IsFilterByDefault;
            set => SetProperty(ref _IsFilterByDefault, value);
        }

        public bool HasUnread
        {
            get => _HasUnread;
            set => SetProperty(ref _HasUnread, value);
        }

        public bool IsAnyItemsOnProfServicesTab
        {
            get => _IsAnyItemsOnProfServicesTab;
            set => SetProperty(ref _IsAnyItemsOnProfServicesTab, value);
        }

        /// <summary>
        /// Puts the translated add-project label into the translated hint template's first
        /// placeholder.
        /// </summary>
        public string TapOnAddProjectButton => string.Format(_translateExtensionService.Translate(TranslationsConstants.csTapOnAddButtonToCreateProject),
            $"{_translateExtensionService.Translate(TranslationsConstants.assignment_modal_add_project)}");

        #endregion Properties

        private bool _IsSortByDefault = true;
        private bool _IsFilterByDefault = true;

        /// <summary>
        /// The type selection shares the default list instance, so a fresh page starts with the
        /// default filter and Created sort.
        /// </summary>
        public ProfessionalServicesPageViewModel()
        {
            _selectedTypes = _selectedTypesDefault;
            _SortBy = _SortByDefault;
        }

        #region Commands

        /// <summary>
        /// The getter builds a new AsyncCommand on each read.
        /// </summary>
        public ICommand FilterByCommand
        {
            get => new AsyncCommand(nameof(FilterByCommand), OnFilterByCommand);
        }

        public ICommand OpenCreateProjectPageCommand
        {
            get => new AsyncCommand(nameof(OpenCreateProjectPageCommand), OnOpenCreateProjectPageCommand);
        }
        #endregion Commands

        #region Command Implementations

        /// <summary>
        /// Passes the popup three int lists: selected types, selected statuses (empty while none
        /// are chosen) and the learned default statuses. The popup answers through
        /// OnOkSelectFilterByPopUp.
        /// </summary>
        private Task OnFilterByCommand()
        {
            FilterPopupInfo popupInfo = new FilterPopupInfo()
            {
                InputFilters = new Tuple<List<int>, List<int>, List<int>>(_selectedTypes.Cast<int>().ToList(), _selectedStatus == null ? new List<int>() : _selectedStatus.Cast<int>().ToList(),
                    _selectedStatusDefault.Cast<int>().ToList()),
                CancelText = _translateExtensionService.Translate(TranslationsConstants.dashboard_projects_navigation_modals_cancel),
                OkAction = OnOkSelectFilterByPopUp,
                Title = _translateExtensionService.Translate(TranslationsConstants.fs_s_additional_filters_filter)
            };

            return _navigationService.NavigateModal(NavigationRoutes.csFilterUserDialog, popupInfo);
        }

        /// <summary>
        /// Handles the popup's OK. The argument is expected to be a tuple of type values and status
        /// values. When it has another shape, the stored filter is kept, but the list is still
        /// refilled.
        /// </summary>
        private Task OnOkSelectFilterByPopUp(object arg)
        {
            if (arg is Tuple<List<int>, List<int>> tuple)
            {
                var newProfSelectedTypes =
                    tuple.Item1.Cast<enProfessionalServicesType>().ToList();

                // The check is order-sensitive, like SequenceEqual. Returning early when neither
                // list changed skips a reload and keeps the current scroll position.
                if (tuple.Item2.Cast<enProfessionalServiceStatus>().ToList()
                        .SequenceEqual(_selectedStatus ?? new List<enProfessionalServiceStatus>()) &&
                    newProfSelectedTypes.SequenceEqual(_selectedTypes))
                {
                    return Task.CompletedTask;
                }

                _selectedTypes = tuple.Item1.Cast<enProfessionalServicesType>().ToList();
                _selectedStatus = tuple.Item2.Cast<enProfessionalServiceStatus>().ToList();

                // Compares statuses by the sum of their numeric values, so the same statuses in a
                // different order still count as the default.
                IsFilterByDefault = _selectedTypes.SequenceEqual(_selectedTypesDefault) && _selectedStatus.Sum(x => (int)x) ==
                    _selectedStatusDefault.Sum(x => (int)x);
            }

            // Paging starts over because the filtered result differs from what was loaded before.
            ResetPortionIndex();
            return FillItems();
        }

        /// <summary>
        /// Filters, sorts and pages the full service list, then appends at most one portion,
        /// starting at skip, to Items. An empty or null list adds nothing and leaves the status
        /// defaults untouched.
        /// </summary>
        private void SortAndAddProfessionalItems(IEnumerable<ProfessionalServiceInfo> professionalServices, int skip = 0)
        {
            if (professionalServices != null && professionalServices.Any())
            {
                // While the selection still equals the learned default, statuses new in this list
                // are merged into the default. The selection follows, so newly seen statuses stay
                // visible.
                if (_selectedStatus != null && _selectedStatus.SequenceEqual(_selectedStatusDefault))
                {
                    _selectedStatusDefault = _selectedStatusDefault.Union(professionalServices.Select(x => x.Status).Distinct()).ToList();
                    _selectedStatus = _selectedStatusDefault;
                }
                else
                {
                    // Otherwise the default becomes exactly the statuses present now. A chosen
                    // selection is kept, and a missing one adopts this default.
                    _selectedStatusDefault = professionalServices.Select(x => x.Status).Distinct().ToList();

                    if (_selectedStatus == null)
                    {
                        _selectedStatus = _selectedStatusDefault;
                    }
                }

                // Filtering happens before Skip, so skip counts filtered rows, matching how
                // _loadedItems is increased.
                professionalServices = professionalServices.Where(x => _selectedStatus.Contains(x.Status) && _selectedTypes.Contains(x.ProfessionalServiceType)).ToList();

                // Name sorts use TicketName. Status sorts by descending enum value. Any other sort
                // value keeps the list's own order.
                professionalServices = SortBy switch
                {
                    enSortType.NameDesc => professionalServices.OrderByDescending(x => x.TicketName).ToList(),
                    enSortType.NameAsc => professionalServices.OrderBy(x => x.TicketName).ToList(),
                    enSortType.Created => professionalServices.OrderByDescending(x => x.CreatedAt).ToList(),
                    enSortType.lastModifiedOn => professionalServices.OrderByDescending(x => x.ModifiedAt).ToList(),
                    enSortType.Status => professionalServices.OrderByDescending(x => x.Status).ToList(),
                    _ => professionalServices,
                };

                // The portion size comes from CommonConstants. Services without a ProjectInstance
                // are given the selected project on the model object itself before they are
                // wrapped.
                var items = professionalServices.Skip(skip).Take(CommonConstants.API.csProfServicesPortionSize).Select(x =>
                {
                    if (x.ProjectInstance == null)
                    {
                        x.ProjectInstance = SelectedProject;
                    }

                    return new ProfessionalServiceViewModelItem(x);
                }).ToList();

                // One range add raises a single Add notification for the whole portion instead of
                // one per row.
                Items.AddRange(items, NotifyCollectionChangedAction.Add);

                _loadedItems += items.Count();
            }
        }

        /// <summary>
        /// Without a project list, the cached projects are read. HasUnread is true when any project
        /// has unread content, and false for an empty or null list.
        /// </summary>
        private async Task UpdateHasUnRead(IEnumerable<Project> projects = null)
        {
            if (projects == null)
            {
                projects = await _domainEntitiesService.GetItemsFromCacheAsync<Project>();
            }

            HasUnread = projects?.Any(x => x.HasUnread) ?? false;
        }

        /// <summary>
        /// Used when another project is applied. The status selection is nulled before the default
        /// list is cleared, so a shared list instance does not leave an empty selection behind.
        /// </summary>
        protected void ResetFilter()
        {
            _selectedStatus = null;
            _selectedStatusDefault.Clear();
            _selectedTypes = _selectedTypesDefault;
            IsFilterByDefault = true;
            _loadedItems = 0;
            ResetPortionIndex();
        }

        /// <summary>
        /// Gets the service's current status from the cache or, failing that, from the service
        /// layer, and copies it into the cached project copy. The list is then rebuilt. Unknown ids
        /// end quietly.
        /// </summary>
        private async Task UpdateStatusProfessionalService(Guid id)
        {
            var profService = await _domainEntitiesService.GetItemFromCacheAsync<ProfessionalServiceInfo>(id);

            if (profService == null)
            {
                profService = await _domainEntitiesService.GetItemAsync<ProfessionalServiceInfo>(id);

                if (profService == null) return;
            }

            var service = SelectedProject?.ProfessionalServices.FirstOrDefault(x => x.ID == id);

            // The list's copy shows this status already: nothing to fill again (each row's own
            // comments fetch ends a synchronization too, and filling the rows fetches them anew).
            if (service != null && service.Status == profService.Status) return;

            // Status and colour are copied together so a row never shows one status with another's
            // colour.
            if (service != null)
            {
                service.Status = profService.Status;
                service.StatusColor = profService.StatusColor;
            }
            else
            {
                // The service is not in the selected project, so the cached project whose id list
                // contains it is updated instead.
                var projects = await _domainEntitiesService.GetItemsFromCacheAsync<Project>();

                var selectedProject = projects.FirstOrDefault(p => p.ProfessionalServicesIds.Contains(id));

                if (selectedProject == null) return;

                var pService = selectedProject.ProfessionalServices?.FirstOrDefault(x => x.ID == id);

                if (pService != null)
                {
                    pService.Status = profService.Status;
                    pService.StatusColor = profService.StatusColor;
                }
            }

            // Rebuilding reads the project again from the cache, so the changed status shows up
            // with the current filter and sort.
            await FillItems();
        }

        private async Task OnOpenCreateProjectPageCommand()
        {
            await _navigationService.Navigate(string.Format(NavigationRoutes.csCreateProjectView), null, true);
        }

        /// <summary>
        /// Callback of the Duplicate project picker. The tuple's second item is the target project,
        /// and the row comes from BottomSheetParameter. Without a row, nothing happens.
        /// </summary>
        private Task OnSelectProject(object arg)
        {
            if (BottomSheetParameter is ProfessionalServiceViewModelItem item)
            {
                return _navigationService.Navigate(NavigationRoutes.csProfessionalServiceView,
                    new CreateProfessionalServiceArgs(enAction.Duplicate, item.Model.ProfessionalServiceType,
                        (arg as Tuple<bool, object>).Item2 as Project, item.Model), true);
            }

            return Task.CompletedTask;
        }

        #endregion Command Implementations

        /// <summary>
        /// Rebuilds the list from the first portion. isExecuteWithOperationUnit wraps the work in
        /// an operation unit and busy state. Refresh passes false. Exceptions are logged and sent
        /// on the command bus as OnError rather than thrown.
        /// </summary>
        protected async Task FillItems(bool isExecuteWithOperationUnit = true)
        {
            try
            {
                if (isExecuteWithOperationUnit)
                {
                    await StartOperationUnit();
                    GoToBusyState();
                }

                // Reset before the rebuild, so a later scroll portion skips only the rows added
                // here.
                _loadedItems = 0;

                // Without a project, the newest-first cached projects decide the no-projects state
                // (not in unassigned mode) and the unread flag.
                if (SelectedProject == null)
                {
                    var projects = (await _domainEntitiesService.GetItemsFromCacheAsync<Project>())?.OrderByDescending(x => x.CreatedAt);
                    IsShowNoProjects = !projects.Any() && !IsUnassignedMode;

                    await UpdateHasUnRead(projects);
                }
                else
                {
                    IsShowNoProjects = SelectedProject == null;
                }

                Items.Clear();

                if (SelectedProject != null)
                {
                    // The project is reloaded from the cache with its services, so statuses
                    // updated in the cache since the last load are used.
                    SelectedProject =
                        await _projectServices.GetProjectWithProfessionalServicesByIDFromCache(SelectedProject.ID);

                    SortAndAddProfessionalItems(SelectedProject.GetLoadedProfessionalServices());
                }
                else if (_selectedStatus == null)
                {
                    // Without a project, the status selection still gets the learned default, so
                    // the selection is never left null here.
                    _selectedStatus = _selectedStatusDefault;
                }

                IsAnyItemsOnProfServicesTab = Items.Any();
            }
            catch (Exception ex)
            {
                // The error is logged and sent to the command bus instead of being thrown, and
                // finally still ends the busy state.
                LogService.Log(ex);

                _commandsBus.RaiseCommand(enCommand.OnError, ex.Message);
            }
            finally
            {
                if (isExecuteWithOperationUnit)
                {
                    FinishOperationUnit();
                    GoOutFromBusyState();
                }
            }
        }

        /// <summary>
        /// Both switches are evaluated, so a call can act on its custom command and on its plain
        /// command. Every action is started without being awaited.
        /// </summary>
        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object param)
        {
            base.CommandExecutedProtected(command, customCommand, param);

            // A list refresh runs only when the named project is the one on screen.
            switch (customCommand)
            {
                case enCustomCommand.UpdateProfessionalServiceStatus:
                    if (param is Guid id)
                    {
                        UpdateStatusProfessionalService(id).SafeFireAndForget();
                    }
                    break;
                case enCustomCommand.SynchronizeProfessionalServices:
                    if (param is ProfessionalServiceInfo service)
                    {
                        UpdateStatusProfessionalService(service.ID).SafeFireAndForget();
                    }
                    break;
                case enCustomCommand.RefreshProfessionalServicesList:
                    if (param is Project project && project.ID == SelectedProject?.ID)
                    {
                        FillItems().SafeFireAndForget();
                    }
                    break;
            }

            switch (command)
            {
                case enCommand.UpdateUser:
                    UpdateHasUnRead().SafeFireAndForget();
                    break;
                case enCommand.DisplayContent:
                    FillItems().SafeFireAndForget();
                    break;
            }
        }

        protected override Task OnAppearingProtected()
        {
            IsMenuOpened = false;

            return base.OnAppearingProtected();
        }

        /// <summary>
        /// Pull to refresh: marks the project unsynced and asks the server for it again. If that
        /// fails, it falls back to the first project of a fresh project list. Without a selected
        /// project, nothing happens.
        /// </summary>
        protected async override Task RefreshProtectedAsync()
        {
            if (SelectedProject == null)
            {
                return;
            }

            ResetPortionIndex();

            // Marking the project unsynced comes before GetSingleProjectByID is called.
            SelectedProject.MarkUnSynced();

            var result = await _projectServices.GetSingleProjectByID(SelectedProject.ID);

            if (result.IsSuccess)
            {
                await FillItems(false);
            }
            else
            {
                // The selected project could not be fetched, so the first project from the
                // server's project list replaces it.
                var response = await _projectServices.GetProjects();

                if (response.IsSuccess)
                {
                    if (response.Model.Count() > 0)
                    {
                        SelectedProject = response.Model.FirstOrDefault();

                        SelectedProject = await _projectServices.ReloadProjectWithProfessionalServices(SelectedProject.ID);

                        await FillItems(false);
                    }
                    else
                    {
                        IsShowNoProjects = true;
                    }
                }
                else
                {
                    IsShowNoProjects = true;

                    // After the no-projects state is shown, the failure is rethrown to the caller.
                    throw response.Exception;
                }
            }
        }

        /// <summary>
        /// Loads the next portion after a short pause. It stops when there is no project or when
        /// _loadedItems equals the count of all loaded services.
        /// </summary>
        protected async override Task OnRemainingItemsThresholdReachedCommandProtected(int portionIndex)
        {
            await base.OnRemainingItemsThresholdReachedCommandProtected(portionIndex);

            if (SelectedProject == null) return;

            var allItems = SelectedProject.GetLoadedProfessionalServices();

            if (allItems == null || allItems.Count() == _loadedItems)
            {
                return;
            }

            // Half a second passes before the next portion is added.
            await Task.Delay(TimeSpan.FromSeconds(0.5));

            // Skip is _loadedItems, e.g. the third portion of 20 starts at 40.
            SortAndAddProfessionalItems(allItems, _loadedItems);
        }

        /// <summary>
        /// Reports the row count to the base paging logic, or zero when Items is null.
        /// </summary>
        protected override int GetCurrentItemsCount()
        {
            return Items?.Count() ?? 0;
        }

        /// <summary>
        /// A newly applied project starts with the default filter and paging, then builds its list.
        /// </summary>
        protected override Task OnApplySelectedProjectProtected(object args)
        {
            ResetFilter();

            return FillItems();
        }

        /// <summary>
        /// The first tuple item names the chosen menu entry, and the second is the row it was
        /// opened for. Taps on anything other than a service row are ignored.
        /// </summary>
        protected async override Task OnHideBottomSheetCommandProtected(Tuple<object, object> tuple)
        {
            if (tuple.Item2 is ProfessionalServiceViewModelItem item)
            {
                // Enum.Parse takes the entry's text form and throws if it is not an
                // enMenuItemCommand name or value.
                var selectedCommandItem = (enMenuItemCommand) Enum.Parse(typeof(enMenuItemCommand), tuple.Item1.ToString());

                switch (selectedCommandItem)
                {
                    // Opens a project picker. The duplicate is created in OnSelectProject once the
                    // user picks a project.
                    case enMenuItemCommand.Duplicate:
                        await _projectServices.ShowProjectSelectionDialog(OnSelectProject, "",
                            _translateExtensionService.Translate(TranslationsConstants.assignment_modal_assign),
                            enOpeningProjectDialogMode.CreateProfessionalService, SelectedProject);
                        break;

                    // Asks the server for a revision and opens the result for editing. Nothing
                    // happens on failure.
                    case enMenuItemCommand.Revise:

                        var response = await _professionalService.ReviseProfService(item.Model.ID.ToString());

                        if (response.IsSuccess)
                        {
                            await _navigationService.Navigate(NavigationRoutes.csProfessionalServiceView,
                                new CreateProfessionalServiceArgs(enAction.Edit, response.Model.ProfessionalServicesType,
                                    SelectedProject, response.Model.ProfessionalServiceBaseObject.ProfessionalServiceInfo), true);
                        }

                        break;

                    // Runs a full refresh after a successful resend.
                    case enMenuItemCommand.Resend:
                        var result = await _professionalService.ResendProfService(item.Model.ID.ToString());

                        if (result.IsSuccess)
                        {
                            RefreshCommand.Execute();
                        }
                        break;

                    case enMenuItemCommand.Documents:
                        await item.OpenDocumenstCommand.ExecuteAsync();
                        break;

                    case enMenuItemCommand.Comments:
                        await item.OpenCommentsCommand.ExecuteAsync();
                        break;
                }
            }
        }

        /// <summary>
        /// True when no status is selected yet. Otherwise both the types and the status sum must
        /// match the defaults: &amp;&amp; binds tighter than ||.
        /// </summary>
        protected void CalculateIsDefaultFilter()
        {
            IsFilterByDefault = _selectedStatus == null || _selectedTypes.SequenceEqual(_selectedTypesDefault) && _selectedStatus.Sum(x => (int)x) ==
                _selectedStatusDefault.Sum(x => (int)x);
        }
    }
}
