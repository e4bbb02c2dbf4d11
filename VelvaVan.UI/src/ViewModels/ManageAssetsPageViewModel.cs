/*
 * View model for a page with two tabs. The professional-services tab uses the base class members
 * (FillItems, SortBy, Items). The solutions tab keeps its rows in SolutionItems, built from cached
 * Solution entities, either for the selected project or level or, in unassigned mode, for
 * solutions that have no project. FillSolutions, RefreshProtectedAsync,
 * OnApplySolutionsBySelectedProject and the command-bus handlers rebuild or patch SolutionItems,
 * and every row is made by CreateTypicalViewModelItem, so checkbox changes flow through
 * SolutionPropertyChanged into HandleCheckBoxChecked. The checked models collect in
 * SelectedSolutions, which drives the bottom menu, the floating button and the bulk assign, delete
 * and download commands. Assignment spans a dialog: the handlers store models in _dataToAssignList
 * before opening it, and OnSelectProject reads that list when the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models.App.Arguments;
using VelvaVan.Core.Models.App.Enums;
using VelvaVan.Core.Models.App.PopupsInfo;
using VelvaVan.Core.Models.App.SnackBars;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.UserDialogs;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Models.Exceptions;
using Pelvilix.MVVM;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using DependencyService = Pelvilix.Services.DependencyService;

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// Adds the solutions tab on top of the base page; the members SelectedProject,
    /// SelectedProjectLevel, IsUnassignedMode and IsShowNoProjects are not declared here and are
    /// shared by both tabs, and they decide which solutions are listed.
    /// </summary>
    public class ManageAssetsPageViewModel : ProfessionalServicesPageViewModel
    {
        /// <summary>
        /// Initial and maximum count of one, so only one UpdateIsAnySelected runs at a time even
        /// when several are started fire-and-forget; a later call waits for the earlier one,
        /// including its 0.2 second pause.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreUpdateIsAnySelected = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Sort order the solutions tab starts with; when IsSortByDefault is computed on that tab,
        /// this value, and on tab switch also None, counts as the default.
        /// </summary>
        protected readonly enSortType _SortSolutionsByDefault = enSortType.lastModifiedOn;

        /// <summary>
        /// Models waiting for the project dialog: HandleAssingToProject and
        /// HandleAssignedAllSelected fill it before opening the dialog, and OnSelectProject passes
        /// it to AssignSolutionToProjectUI when the dialog returns, so it must be set before
        /// AssignToProject runs.
        /// </summary>
        private List<Typical> _dataToAssignList;

        /// <summary>
        /// Callback for the page, invoked in the finally of RefreshProtectedAsync after every
        /// refresh on either tab, whether it succeeded, returned early or threw.
        /// </summary>
        public Action UpdateTopPanelUI;

        public IAsyncCommand SelectProfessionalServiceTabCommand { get; }
        public IAsyncCommand SelectFirestopSolutionsTabCommand { get; }

        public ManageAssetsPageViewModel()
        {
            SelectProfessionalServiceTabCommand = new AsyncCommand(nameof(SelectProfessionalServiceTabCommand), OnSelectProfessionalServiceTabCommand);
            SelectFirestopSolutionsTabCommand = new AsyncCommand(nameof(SelectFirestopSolutionsTabCommand), OnSelectFirestopSolutionsTabCommand);

            // Per-row assign and the bulk commands act on the solutions tab; clearing uses a
            // DelegateCommand because ResetSelectedSolutionsAndHideBottomMenu is synchronous and
            // only starts the menu hide.
            AssingToProjectCommand = new AsyncCommand<TypicalViewModelItem>(nameof(AssingToProjectCommand), HandleAssingToProject);
            AssignedAllSelectedCommand = new AsyncCommand(nameof(AssignedAllSelectedCommand), HandleAssignedAllSelected);
            DeleteSelectedSolutionsCommand = new AsyncCommand(nameof(DeleteSelectedSolutionsCommand), OnDeleteSelectedSolutions);
            ClearSelectedSolutionsCommand = new DelegateCommand(nameof(ClearSelectedSolutionsCommand), ResetSelectedSolutionsAndHideBottomMenu);
            DownloadDocumentsForSelectedSolutionsCommand = new AsyncCommand(nameof(DownloadDocumentsForSelectedSolutionsCommand), OnDownloadDocumentsForSelectedSolutionsCommand);

            // Started without awaiting, so the constructor goes on while the cache is read; the
            // list appears once the main-thread part of FillSolutions runs.
            FillSolutions().SafeFireAndForget();

            // Non-JALLALIA builds open on the solutions tab. JALLALIA builds stay on the
            // professional-services tab, which is what _IsProfessionalServicesTab starts as.
            if (!IsJALLALIAVersion)
            {
                SelectFirestopSolutionsTabCommand.Execute(null);
            }

            // GetSortedSolutions reads SortSolutionsBy when the list is built, not when the load
            // starts.
            SortSolutionsBy = _SortSolutionsByDefault;

            // Relays changes of IsShowNoProjects and IsJALLALIAVersion to IsSortingEnabled. It is
            // detached again in UnsubscribeEventsProtected.
            PropertyChanged += VmPropertyChanged;
        }

        /// <summary>
        /// Plain auto-property with no change notification, so every place that replaces the
        /// collection raises PropertyChanged for SolutionItems itself; in-place Insert and Remove
        /// are seen through the ObservableCollection events.
        /// </summary>
        public ObservableCollection<TypicalViewModelItem> SolutionItems { get; set; } = new ObservableCollection<TypicalViewModelItem>();

        /// <summary>
        /// Expression body, so each read returns a new AsyncCommand wrapping OnSortByCommand.
        /// </summary>
        public ICommand SortByCommand => new AsyncCommand("SortByCommand", OnSortByCommand);

        #region -------------- Fields and Properties  ----------------

        private bool _IsProfessionalServicesTab = true;
        public bool IsProfessionalServicesTab
        {
            get => _IsProfessionalServicesTab;
            set
            {
                // IsSortingEnabled is computed from this flag, so its change is announced together
                // with the tab change.
                SetPropertyWith(ref _IsProfessionalServicesTab, value,
                    null, nameof(IsProfessionalServicesTab))
                    .RaisePropertyChanged(nameof(IsSortingEnabled));
            }
        }

        private bool _IsAnySelected;
        public bool IsAnySelected
        {
            get => _IsAnySelected;
            set => this.SetProperty(ref _IsAnySelected, value);

        }

        private bool _IsAnyItemsInUnassignedTab;
        /// <summary>
        /// Set by UpdateIsAnySelected from whether SolutionItems has any row at all, checked or
        /// not.
        /// </summary>
        public bool IsAnyItemsInSolutionsTab
        {
            get => _IsAnyItemsInUnassignedTab;
            set => this.SetProperty(ref _IsAnyItemsInUnassignedTab, value);

        }

        private bool _IsUnAssignedSolutions;
        /// <summary>
        /// UpdateIsAnySelected sets this to true while no project is selected.
        /// </summary>
        public bool IsUnAssignedSolutions
        {
            get => _IsUnAssignedSolutions;
            set => this.SetProperty(ref _IsUnAssignedSolutions, value);

        }

        /// <summary>
        /// Models of the checked rows. HandleCheckBoxChecked adds and removes them,
        /// ResetSelectedSolutionsAndHideBottomMenu clears the set, and SolutionDeletedHandler drops
        /// deleted ones; the bulk commands read it.
        /// </summary>
        private HashSet<Typical> SelectedSolutions { get; set; } = new HashSet<Typical>();

        private bool _IsFloatingButtonVisible = true;
        /// <summary>
        /// Shown while nothing is selected; hidden whenever the bottom menu is opened for a
        /// selection.
        /// </summary>
        public bool IsFloatingButtonVisible
        {
            get => _IsFloatingButtonVisible;
            set => this.SetProperty(ref _IsFloatingButtonVisible, value);

        }

        /// <summary>
        /// Recomputed on each read; the page is told to read it again when
        /// ProjectsBulkUserActionFinished arrives.
        /// </summary>
        public string TapOnAddButtonText => _translateExtensionService.Translate(IsJALLALIAVersion ? "csTapOnAddButtonToCreateSolutionsJALLALIA" : "csTapOnAddButtonToCreateSolutionsE3");

        private enSortType _SortSolutionsBy;
        /// <summary>
        /// Sort for the solutions tab, kept apart from the base SortBy used on the
        /// professional-services tab; GetSortedSolutions reads it.
        /// </summary>
        public enSortType SortSolutionsBy
        {
            get => _SortSolutionsBy;
            set => this.SetProperty(ref _SortSolutionsBy, value);

        }

        private bool _IsSortSolutionsByDefault = true;
        public bool IsSortSolutionsByDefault
        {
            get => _IsSortSolutionsByDefault;
            set => this.SetProperty(ref _IsSortSolutionsByDefault, value);
        }

        /// <summary>
        /// Sorting is off only in the JALLALIA build, on the professional-services tab, while the
        /// no-projects state is shown.
        /// </summary>
        public bool IsSortingEnabled => !IsJALLALIAVersion || !IsProfessionalServicesTab || !IsShowNoProjects;

        private bool _IsDownloading;
        /// <summary>
        /// While true, new rows from CreateTypicalViewModelItem start disabled, matching the rows
        /// disabled at the start of a download.
        /// </summary>
        public bool IsDownloading
        {
            get => _IsDownloading;
            set => this.SetProperty(ref _IsDownloading, value);

        }

        public ICommand AssingToProjectCommand { get; }
        public ICommand AssignedAllSelectedCommand { get; }
        public ICommand DeleteSelectedSolutionsCommand { get; }
        public ICommand ClearSelectedSolutionsCommand { get; }
        public ICommand DownloadDocumentsForSelectedSolutionsCommand { get; }

        #endregion

        #region -------------- Private Helpers ----------------

        /// <summary>
        /// Leaving the professional-services tab closes an open bottom menu and marks the filter as
        /// default; the sort counts as default when it is this tab's default or None.
        /// </summary>
        private Task OnSelectFirestopSolutionsTabCommand()
        {
            IsProfessionalServicesTab = false;

            if (IsBottomMenuVisible)
            {
                _commandsBus.RaiseCommand(enCommand.HideBottomMenuCommand);
            }

            IsSortByDefault = SortSolutionsBy == _SortSolutionsByDefault || SortSolutionsBy == enSortType.None;
            IsFilterByDefault = true;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Returning to the professional-services tab raises the open-menu command when the menu is
        /// flagged visible, then judges the sort against the base default and recomputes the filter
        /// state through CalculateIsDefaultFilter.
        /// </summary>
        private Task OnSelectProfessionalServiceTabCommand()
        {
            if (IsBottomMenuVisible)
            {
                _commandsBus.RaiseCommand(enCommand.OpenBottomMenuCommand);
            }

            IsProfessionalServicesTab = true;
            IsSortByDefault = SortBy == _SortByDefault;

            CalculateIsDefaultFilter();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens the project picker in assign mode with OnSelectProject as its callback; saving as
        /// unassigned is offered unless the no-projects state is shown outside unassigned mode.
        /// </summary>
        private Task AssignToProject()
        {
            return _projectServices.ShowProjectSelectionDialog(OnSelectProject, mode: enOpeningProjectDialogMode.AssignUnAssignedSolutions, isSelectSaveUnassigned: !IsShowNoProjects || IsUnassignedMode);
        }

        /// <summary>
        /// Callback of the assign dialog. The result must be a Tuple&lt;bool, object&gt; whose
        /// second item is a Project or a ProjectLevelViewModel; anything else ends with no
        /// assignment. For a project, the tuple passed on holds two nulls; for a level, it holds
        /// the level's Project and Model, and projectSelected is null.
        /// </summary>
        private Task OnSelectProject(object result)
        {
            try
            {
                // Cleared before the result is checked, so a cancelled dialog also leaves the flag
                // false.
                IsAnySelected = false;

                var selectedItem = result as Tuple<bool, object>;

                if (selectedItem is null)
                {
                    return Task.CompletedTask;
                }

                var levelSelected = selectedItem.Item2 as ProjectLevelViewModel;
                var projectSelected = selectedItem.Item2 as Project;

                if (projectSelected != null || levelSelected != null)
                {
                    return _solutionServices.AssignSolutionToProjectUI(_dataToAssignList, projectSelected, _userService.CurrentUser.IsJALLALIA,
                        selectedItem: new Tuple<Project, ProjectLevel>(levelSelected?.Project, levelSelected?.Model));
                }
            }
            catch (Exception e)
            {
                LogService.Log(e, "", nameof(OnSelectProject));
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Single-row assign: only the tapped row's model goes into _dataToAssignList. When
        /// offline, a network snackbar is shown instead; the selection flags are recomputed in
        /// either case.
        /// </summary>
        private async Task HandleAssingToProject(TypicalViewModelItem obj)
        {
            try
            {
                if (_connectivityService.IsConnected)
                {
                    _dataToAssignList = new List<Typical>() { obj.Model };

                    await AssignToProject();
                }
                else
                {
                    _commandsBus.RaiseCommand(enCommand.ShowSnackBarCommand, _translateExtensionService.Translate("fs_mobile.network_issue"));
                }

                await UpdateIsAnySelected();
            }
            catch (Exception e)
            {
                LogService.Log(e, "", nameof(HandleAssingToProject));
            }
        }

        /// <summary>
        /// Bulk counterpart of HandleAssingToProject with three outcomes: a prompt snackbar when
        /// nothing is selected, a network snackbar when offline, otherwise the dialog. Each is
        /// followed by UpdateIsAnySelected.
        /// </summary>
        private async Task HandleAssignedAllSelected()
        {
            try
            {
                if (SelectedSolutions != null && SelectedSolutions.Any())
                {
                    if (_connectivityService.IsConnected)
                    {
                        // The list constructor copies the set, so entries added or removed after
                        // the dialog opens are not part of this assignment.
                        _dataToAssignList = new List<Typical>(SelectedSolutions);

                        await AssignToProject();
                    }
                    else
                    {
                        _commandsBus.RaiseCommand(enCommand.ShowSnackBarCommand, _translateExtensionService.Translate("fs_mobile.network_issue"));
                    }
                }
                else
                {
                    _commandsBus.RaiseCommand(enCommand.ShowSnackBarCommand, _translateExtensionService.Translate("PleaseSelectSolutionLabel"));
                }

                await UpdateIsAnySelected();
            }
            catch (Exception e)
            {
                LogService.Log(e, "", nameof(HandleAssignedAllSelected));
            }
        }

        /// <summary>
        /// Runs for every IsChecked change on a row, including those caused when
        /// ResetSelectedSolutionsAndHideBottomMenu unchecks rows. A null IsChecked leaves the set
        /// unchanged but still re-evaluates the menu.
        /// </summary>
        private void HandleCheckBoxChecked(TypicalViewModelItem obj)
        {
            try
            {
                if (obj.IsChecked.HasValue)
                {
                    if (obj.IsChecked.Value)
                    {
                        SelectedSolutions.Add(obj.Model);
                    }
                    else if (SelectedSolutions.FirstOrDefault(x => x.SolutionId == obj.Model.SolutionId) != null)
                    {
                        SelectedSolutions.Remove(obj.Model);
                    }
                }

                // Example: checking the first row makes the set non-empty, so the bottom menu
                // opens and the floating button hides; unchecking it again empties the set and
                // reverses both. The menu commands are started without awaiting.
                if (SelectedSolutions.Any())
                {
                    OpenBottomMenuCommand.ExecuteAsync();
                    IsFloatingButtonVisible = false;
                }
                else
                {
                    IsFloatingButtonVisible = true;
                    HideBottomMenuCommand.ExecuteAsync();
                }

                UpdateIsAnySelected().SafeFireAndForget();
            }
            catch (Exception e)
            {
                LogService.Log(e, "", nameof(HandleCheckBoxChecked));
            }
        }

        /// <summary>
        /// Callback of the filter dialog on the solutions tab. A null second tuple item means
        /// unassigned: the project and level are cleared and the list is rebuilt from cached
        /// solutions without a project. Otherwise SelectedProject must already hold the chosen
        /// project, since only its ID is used to reload it with its solutions.
        /// </summary>
        private async Task OnApplySolutionsBySelectedProject(object result)
        {
            try
            {
                var selectedItem = result as Tuple<bool, object>;

                if (selectedItem is null)
                {
                    return;
                }

                GoToBusyState();

                // Mode is set before the reset and the rebuild, so both see the new choice.
                IsUnassignedMode = selectedItem.Item2 is null;

                ResetSelectedSolutionsAndHideBottomMenu();

                if (selectedItem.Item2 is null)
                {
                    SelectedProject = null;
                    SelectedProjectLevel = null;

                    var solutions = await _domainEntitiesService.GetItemsFromCacheAsync<Solution>();

                    var filteredSolutions = GetSortedSolutions(solutions.Where(x => !x.IsAssigned));

                    SolutionItems = filteredSolutions != null && filteredSolutions.Any()
                        ? new ObservableCollection<TypicalViewModelItem>(filteredSolutions.Select(x => CreateTypicalViewModelItem(x)))
                        : new ObservableCollection<TypicalViewModelItem>();

                    await UpdateIsAnySelected();

                    RaisePropertyChanged(nameof(SolutionItems));
                }
                else
                {
                    await StartOperationUnit();

                    // The reload replaces the project object, so the level is looked up again by
                    // ID inside the reloaded project's tree to keep it pointing into that project.
                    SelectedProject = await _projectServices.GetProjectWithSolutionsByIDFromCache(SelectedProject.ID);

                    if (SelectedProjectLevel != null)
                    {
                        SelectedProjectLevel = GetSubLevelById(SelectedProject.GetRootLevels(), SelectedProjectLevel.ID);
                    }

                    FillAssignedSolutionsBySelectedProject();

                    await UpdateIsAnySelected();
                }
            }
            catch (Exception exception)
            {
                LogService.Log(exception, "", nameof(OnApplySolutionsBySelectedProject));
                _commandsBus.RaiseCommand(enCommand.ShowErrorCommand, exception.Message);
            }
            finally
            {
                // Runs on every exit of the try, including the early return for a result that is
                // not a tuple.
                FinishOperationUnit();

                GoOutFromBusyState();
            }
        }

        /// <summary>
        /// Deletion is all or nothing: if any listed row whose model is selected has
        /// IsDeleteEnabled false, a privilege popup is shown and nothing is deleted. Otherwise the
        /// service gets the SolutionIds; rows leave SolutionItems only in SolutionDeletedHandler,
        /// when a deletion command comes through CommandExecutedProtected.
        /// </summary>
        private Task OnDeleteSelectedSolutions()
        {
            if (SolutionItems.Where(x => SelectedSolutions.Any(y => y.SolutionId == x.Model.SolutionId) && !x.IsDeleteEnabled).ToList().Count > 0)
            {
                ShowInsufficientPriviledgePopup();
                return Task.CompletedTask;
            }

            return _solutionServices.DeleteSolutionsUI(SelectedSolutions.Select(x => x.SolutionId).ToArray());
        }

        private void ShowInsufficientPriviledgePopup()
        {
            var popupInfo = new MessagePopupInfo
            {
                Title = _translateExtensionService.Translate("fs_cs.warning_disclaimer.title"),
                Message = _translateExtensionService.Translate("fs_mobile.insufficient_delete_privilege"),
                OkText = _translateExtensionService.Translate("csOK", true)
            };

            _commandsBus.RaiseCommand(enCommand.ShowPopupCommand, popupInfo);
        }

        /// <summary>
        /// Builds the sort choices for the active tab. Status is offered only on the
        /// professional-services tab, with colons stripped from its label, and is followed by name
        /// ascending, name descending and date modified. The current sort of that tab is
        /// preselected, and the chosen action is delivered to OnOkSelectSortByPopUp through
        /// CancelAction.
        /// </summary>
        private Task OnSortByCommand()
        {
            var popUpActions = IsProfessionalServicesTab ? 
                new List<DialogAction> 
                { 
                    new DialogAction { Translation = _translateExtensionService.Translate("status").Replace(char.ToString(':'), string.Empty), Id = (int)enSortType.Status } 
                } 
                : new List<DialogAction>();
            
            popUpActions.AddRange(new List<DialogAction>
            {
                new DialogAction { Translation = _translateExtensionService.Translate("FilterNameAZ"), Id = (int)enSortType.NameAsc },
                new DialogAction { Translation = _translateExtensionService.Translate("FilterNameZA"), Id = (int)enSortType.NameDesc },
                new DialogAction
                {
                    Translation = _translateExtensionService.Translate("fs_mobile.csDateModified"), Id = (int)enSortType.lastModifiedOn,
                }
            });

            var popupInfo = new SelectActionPopupInfo
            {
                Actions = popUpActions,
                InputAction = (int)(IsProfessionalServicesTab ? SortBy : SortSolutionsBy),
                OkText = string.Empty,
                CancelText = string.Empty,
                CancelAction = OnOkSelectSortByPopUp,
                Title = _translateExtensionService.Translate("Sort")
            };

            return _navigationService.NavigateModal("csSelectActionUserDialog", popupInfo);
        }

        /// <summary>
        /// arg must be a DialogAction; its Id is cast back to enSortType, and choosing the active
        /// sort returns without reloading. On the professional-services tab ResetPortionIndex runs
        /// before that check and FillItems(true) reloads; on the solutions tab FillSolutions
        /// reloads with the new SortSolutionsBy.
        /// </summary>
        private Task OnOkSelectSortByPopUp(object arg)
        {
            if (IsProfessionalServicesTab)
            {
                ResetPortionIndex();

                var id = (arg as DialogAction).Id;

                if ((int)SortBy == id)
                {
                    return Task.CompletedTask;
                }

                SortBy = (enSortType)id;
                IsSortByDefault = SortBy == _SortByDefault;

                return FillItems(true);
            }

            var idFirestop = (arg as DialogAction).Id;

            if ((int)SortSolutionsBy == idFirestop)
            {
                return Task.CompletedTask;
            }

            SortSolutionsBy = (enSortType)idFirestop;
            IsSortByDefault = SortSolutionsBy == _SortSolutionsByDefault;

            return FillSolutions();
        }

        /// <summary>
        /// Unchecking each checked row raises its PropertyChanged, so HandleCheckBoxChecked removes
        /// that model and updates the menu row by row; Clear then empties whatever remains, and the
        /// menu hide is started without awaiting.
        /// </summary>
        private void ResetSelectedSolutionsAndHideBottomMenu()
        {
            SolutionItems.Where(x => x.IsChecked.HasValue && x.IsChecked.Value).ForEach(x => x.IsChecked = false);

            SelectedSolutions.Clear();
            IsFloatingButtonVisible = true;

            HideBottomMenuCommandIfVisible().SafeFireAndForget();
        }

        /// <summary>
        /// Download flow for the checked solutions. The selection is captured and cleared, the rows
        /// are disabled and the progress snackbar is shown. The service then downloads, reporting
        /// to that snackbar element, which shares the token source.
        /// </summary>
        private async Task OnDownloadDocumentsForSelectedSolutionsCommand()
        {
            var cts = new CancellationTokenSource();

            var downloadSnackbarElement = DependencyService.Instance.Get<IDownloadSnackbarElement>(enDependencyFetchTarget.GlobalInstance, cts);

            try
            {
                IsDownloading = true;

                // Captured before the reset, because ResetSelectedSolutionsAndHideBottomMenu
                // empties SelectedSolutions.
                var selectedSolutions = SelectedSolutions.ToList();
                ResetSelectedSolutionsAndHideBottomMenu();

                SolutionItems.ForEach(x => x.IsEnabled = false);

                _commandsBus.RaiseCommand(enCommand.ShowSnackBarCommand, downloadSnackbarElement);

                var downloadResult = await _solutionServices.DownloadPDFDocumentsWithProgressIndicatorByTypicals(selectedSolutions, downloadSnackbarElement, cts);
                // On failure, the failed entries are listed in a popup. On success, a final 100
                // percent update whose current index equals the total count (for example 4 of 4)
                // stays on screen for 3 seconds before the finally closes the snackbar.
                if (!downloadResult.result)
                {
                    _commandsBus.RaiseCommand(enCommand.ShowUserDialog, DependencyService.Instance.Get<IListedPopupView>(enDependencyFetchTarget.GlobalInstance, new ListedPopupInfo(downloadResult.failedDownloadList.ToArray()) { Title = _translateExtensionService.Translate("fs_cs.warning_disclaimer.title"), OkText = _translateExtensionService.Translate("csOK", true) }));
                }
                else
                {
                    _commandsBus.RaiseCommand(enCommand.UpdateChildPercentageCommand,
                        new ProgressInfoArgs(Progress: 100,
                                  CurrentIndex: downloadResult.downloadedCount,
                                  TotalCount: downloadResult.downloadedCount,
                                  Title: _translateExtensionService.Translate("fs_mobile.downloaded")));

                    await Task.Delay(TimeSpan.FromSeconds(3));
                }
            }
            catch (StorageException)
            {
                // Storage failures close the snackbar at once and show the free-space popup; the
                // finally sends the close command again.
                _commandsBus.RaiseCommand(enCommand.CloseSnackBarCommand, null);

                var popupInfo = new MessagePopupInfo
                {
                    Title = _translateExtensionService.Translate("fs_mobile.not_enough_space"),
                    Message = _translateExtensionService.Translate("fs_mobile.free_up_space"),
                    OkText = _translateExtensionService.Translate("csOK", true)
                };

                _commandsBus.RaiseCommand(enCommand.ShowPopupCommand, popupInfo);
            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", nameof(OnDownloadDocumentsForSelectedSolutionsCommand));
            }
            finally
            {
                // Runs on every outcome, so rows are re-enabled and IsDownloading is cleared even
                // after an exception.
                _commandsBus.RaiseCommand(enCommand.CloseSnackBarCommand, null);

                SolutionItems.ForEach(x => x.IsEnabled = true);
                IsDownloading = false;
            }
        }

        void DeletLocallySavedDocumentsBySelectedSolutions(List<Typical> selectedSolutions)
        {
            foreach (var solution in selectedSolutions)
            {
                string localLowDegirePath = _solutionServices.GetSavedDocumentPathByTypical(solution, true);
                if (localLowDegirePath.IsNotNullOrEmpty())
                {
                    var finalPath = Path.Combine(DependencyService.Instance.Get<IFileBrowserService>().GetPublicRootFolderPath(), localLowDegirePath);
                    File.Delete(finalPath);
                }
                string localHighDegirePath = _solutionServices.GetSavedDocumentPathByTypical(solution, false);
                if (localHighDegirePath.IsNotNullOrEmpty())
                {
                    var finalPath = Path.Combine(DependencyService.Instance.Get<IFileBrowserService>().GetPublicRootFolderPath(), localHighDegirePath);
                    File.Delete(finalPath);
                }
            }
        }

        /// <summary>
        /// Returns a completed task when the menu is not flagged visible, so callers can start it
        /// without checking.
        /// </summary>
        private Task HideBottomMenuCommandIfVisible()
        {
            if (!IsBottomMenuVisible)
            {
                return Task.CompletedTask;
            }

            return HideBottomMenuCommand.ExecuteAsync();
        }

        /// <summary>
        /// Depth-first search: the given level list is checked first, then each level's Levels is
        /// searched recursively in order. Returns the first level with a matching ID, or null when
        /// nothing in the tree matches.
        /// </summary>
        private ProjectLevel GetSubLevelById(IEnumerable<ProjectLevel> projectLevels, Guid levelId)
        {
            var item = projectLevels.FirstOrDefault(x => x.ID == levelId);

            if (item != null)
            {
                return item;
            }

            foreach (var projectLevel in projectLevels)
            {
                item = GetSubLevelById(projectLevel.Levels, levelId);

                if (item != null)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces SolutionItems with rows for the selected project's or level's solutions, sorted
        /// by SortSolutionsBy; an empty result gives an empty collection, never null.
        /// </summary>
        private void FillAssignedSolutionsBySelectedProject()
        {
            var filteredSolutions = GetSortedSolutions(GetAssignedSolutionsBySelectedProjectOrProjectLevel());

            SolutionItems = filteredSolutions != null && filteredSolutions.Any()
                ? new ObservableCollection<TypicalViewModelItem>(filteredSolutions.Select(x => CreateTypicalViewModelItem(x)))
                : new ObservableCollection<TypicalViewModelItem>();

            RaisePropertyChanged(nameof(SolutionItems));
        }

        /// <summary>
        /// The level wins over the project: with a level selected, its solutions and those of its
        /// sublevels are returned, otherwise the project's Solutions. Null or empty results become
        /// an empty list.
        /// </summary>
        private IEnumerable<Solution> GetAssignedSolutionsBySelectedProjectOrProjectLevel()
        {
            if (SelectedProject == null && SelectedProjectLevel == null)
            {
                return new List<Solution>();
            }

            IEnumerable<Solution> assignedItems = SelectedProjectLevel != null ? SelectedProjectLevel.GetSolutionsWithSubLevels() : SelectedProject.Solutions;
            var assignedFilteredSolutions = assignedItems != null && assignedItems.Any()
                ? assignedItems
                : new List<Solution>();

            return assignedFilteredSolutions;
        }

        /// <summary>
        /// Recomputes selection and list-state flags from a snapshot of SolutionItems.
        /// IsAnySelected is published at once, while IsAnyItemsInSolutionsTab and
        /// IsUnAssignedSolutions are published after a 0.2 second pause. A non-empty list also
        /// turns off the no-projects state, which updates IsSortingEnabled through
        /// VmPropertyChanged.
        /// </summary>
        private async Task UpdateIsAnySelected()
        {
            try
            {
                await _semaphoreUpdateIsAnySelected.WaitAsync();

                // A null collection gives false for both flags.
                var list = SolutionItems?.ToList();
                IsAnySelected = list?.Any(x => x.IsChecked.HasValue && x.IsChecked.Value) ?? false;
                var isAnyItemsInSolutionsTab = list?.Any() ?? false;

                await Task.Delay(TimeSpan.FromSeconds(0.2));

                IsAnyItemsInSolutionsTab = isAnyItemsInSolutionsTab;
                IsUnAssignedSolutions = SelectedProject == null;

                if (IsAnyItemsInSolutionsTab && IsShowNoProjects)
                {
                    IsShowNoProjects = false;
                }
            }
            catch (Exception e)
            {
                LogService.Log(e, "", nameof(UpdateIsAnySelected));
            }
            finally
            {
                _semaphoreUpdateIsAnySelected.Release();
            }
        }

        /// <summary>
        /// Reloads the solutions tab from cache. Outside unassigned mode it picks a project: with
        /// none selected, the most recently created cached project is taken and the base list
        /// reloaded through FillItems(false); otherwise the selected project and level are
        /// refreshed by ID. The list is then rebuilt on the main thread.
        /// </summary>
        private async Task FillSolutions()
        {
            IsLoading = true;

            try
            {
                await StartOperationUnit();

                var solutions = await _domainEntitiesService.GetItemsFromCacheAsync<Solution>();

                if (!IsUnassignedMode)
                {
                    var projects = await _domainEntitiesService.GetItemsFromCacheAsync<Project>();

                    if (SelectedProject == null)
                    {
                        SelectedProject = projects?.OrderByDescending(x => x.CreatedAt).FirstOrDefault();
                        await FillItems(false);
                    }
                    else
                    {
                        SelectedProject = await _projectServices.GetProjectWithSolutionsByIDFromCache(SelectedProject.ID);
                    }

                    if (SelectedProjectLevel != null)
                    {
                        SelectedProjectLevel = await _domainEntitiesService.GetItemFromCacheAsync<ProjectLevel>(SelectedProjectLevel.ID);
                    }

                    // True only when no project ended up selected while the cache holds at least
                    // one project.
                    IsUnassignedMode = SelectedProject == null && projects != null && projects.Any();
                }

                // The busy and loading flags and the operation unit are released in this block's
                // finally.
                await _essentialsService.ExecuteInMainThread(async () =>
                {
                    try
                    {
                        ResetSelectedSolutionsAndHideBottomMenu();

                        // When the cache returns null, the list is left as it was, but the flags
                        // are still recomputed.
                        if (solutions != null)
                        {
                            if (IsUnassignedMode)
                            {
                                var filteredSolutions = GetSortedSolutions(solutions.Where(x => !x.IsAssigned));

                                SolutionItems = filteredSolutions != null && filteredSolutions.Any()
                                    ? new ObservableCollection<TypicalViewModelItem>(filteredSolutions.Select(x => CreateTypicalViewModelItem(x)))
                                    : new ObservableCollection<TypicalViewModelItem>();

                                RaisePropertyChanged(nameof(SolutionItems));

                                // In unassigned mode the base Items list is emptied as well.
                                Items.Clear();
                            }
                            else
                            {
                                FillAssignedSolutionsBySelectedProject();
                            }
                        }

                        await UpdateIsAnySelected();
                    }
                    catch (Exception e)
                    {
                        LogService.Log(e, "", nameof(FillSolutions));

                        _commandsBus.RaiseCommand(enCommand.ShowErrorCommand, e.Message);
                    }
                    finally
                    {
                        IsBusy = false;
                        IsLoading = false;
                        FinishOperationUnit();
                    }
                });
            }
            catch (Exception e)
            {
                LogService.Log(e, "", nameof(FillSolutions));

                _commandsBus.RaiseCommand(enCommand.ShowErrorCommand, e.Message);
            }
        }

        /// <summary>
        /// Orders by SortSolutionsBy and materializes the result; null or empty input, and any
        /// other sort value such as None or Status, come back unchanged.
        /// </summary>
        private IEnumerable<Solution> GetSortedSolutions(IEnumerable<Solution> solutions)
        {
            if (solutions != null && solutions.Any())
            {
                switch (SortSolutionsBy)
                {
                    case enSortType.NameDesc:
                        solutions = solutions.OrderByDescending(x => x.name).ToList();
                        break;
                    case enSortType.NameAsc:
                        solutions = solutions.OrderBy(x => x.name).ToList();
                        break;
                    case enSortType.lastModifiedOn:
                        // Date sort changes the Solution objects themselves: a ModifiedAt earlier
                        // than CreatedAt is raised to CreatedAt, so a solution created at T2 with
                        // ModifiedAt T1 earlier than T2 sorts as if modified at T2. Newest comes
                        // first.
                        foreach (Solution solItem in solutions)
                        {
                            if (solItem.ModifiedAt < solItem.CreatedAt)
                            {
                                solItem.ModifiedAt = solItem.CreatedAt;
                            }
                        }
                        solutions = solutions.OrderByDescending(x => x.ModifiedAt).ToList();
                        break;
                }
            }

            return solutions;
        }

        /// <summary>
        /// Only IsChecked changes of a row are passed on; other property changes are ignored.
        /// </summary>
        private void SolutionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var viewModel = sender as TypicalViewModelItem;

            if (e.PropertyName == nameof(viewModel.IsChecked))
            {
                HandleCheckBoxChecked(viewModel);
            }
        }

        private void VmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IsShowNoProjects) || e.PropertyName == nameof(IsJALLALIAVersion))
            {
                RaisePropertyChanged(nameof(IsSortingEnabled));
            }
        }

        /// <summary>
        /// Counterpart of CreateTypicalViewModelItem: when a row raises UnSubscribeEvent, both
        /// handlers attached there are detached.
        /// </summary>
        private void TypicalViewModel_UnSubscribeEvent(object sender, EventArgs e)
        {
            if (sender is TypicalViewModelItem viewModel)
            {
                viewModel.PropertyChanged -= SolutionPropertyChanged;
                viewModel.UnSubscribeEvent -= TypicalViewModel_UnSubscribeEvent;
            }
        }

        /// <summary>
        /// param must be a Guid or an IEnumerable&lt;Guid&gt;; otherwise IDs stays null and the
        /// loop throws, which CommandExecutedProtected catches and logs. IDs with no matching row
        /// are skipped.
        /// </summary>
        private void SolutionDeletedHandler(object param)
        {
            IEnumerable<Guid> IDs = null;

            if (param is Guid id)
            {
                IDs = new[] { id };
            }

            if (param is IEnumerable<Guid> IDsList)
            {
                IDs = IDsList;
            }

            foreach (var item in IDs)
            {
                var selectedSolution = SolutionItems.FirstOrDefault(x => x.Model.SolutionId == item);

                if (selectedSolution != null)
                {
                    SolutionItems.Remove(selectedSolution);
                    selectedSolution.UnsubscribeEvents();

                    // Determines wheter delete is in progress and delete programly locations from selected items
                    // Skipps the scenario when solution deleted from its mobile view
                    if (SelectedSolutions != null && SelectedSolutions.Any())
                    {
                        var assetToDelete = SelectedSolutions.FirstOrDefault(x => x.SolutionId == item);

                        if (assetToDelete != null)
                        {
                            SelectedSolutions.Remove(assetToDelete);
                        }
                    }
                }
            }

            // When the deletion left nothing selected, the menu and floating button are reset as
            // well.
            if (SelectedSolutions.NotAny())
            {
                ResetSelectedSolutionsAndHideBottomMenu();
            }

            UpdateIsAnySelected().SafeFireAndForget();
        }

        /// <summary>
        /// Opens the solutions tab for a given project or level. A Project clears the level, a
        /// Tuple&lt;Project, ProjectLevel&gt; sets both, and any other param keeps the current
        /// selection before FillSolutions reloads. Unassigned mode is turned off first so
        /// FillSolutions takes the project branch.
        /// </summary>
        private async Task NavigateAssignSolutionsHandler(object param)
        {
            IsUnassignedMode = false;

            await SelectFirestopSolutionsTabCommand.ExecuteAsync();

            if (param is Project projectItem)
            {
                SelectedProjectLevel = null;
                SelectedProject = projectItem;
            }
            else if (param is Tuple<Project, ProjectLevel> selectedItem)
            {
                SelectedProjectLevel = selectedItem.Item2;
                SelectedProject = selectedItem.Item1;
            }

            await FillSolutions();
        }

        /// <summary>
        /// Inserts one newly cached solution when it belongs to the current view: assigned to the
        /// selected project, or unassigned while no project is selected. Nothing happens when a row
        /// with that ID already exists, when the cache has no such solution, or when param is not a
        /// Guid.
        /// </summary>
        private async Task AddSolutionItemToListHandler(object p)
        {
            if (p is Guid solutionID)
            {
                var solution = await _domainEntitiesService.GetItemFromCacheAsync<Solution>(solutionID);

                if (solution is null)
                {
                    return;
                }

                if ((solution.IsAssigned && SelectedProject != null && SelectedProject.ID == solution.ProjectID)
                    && (!SolutionItems.Any(x => x.Model.ID == solutionID)))
                {
                    var assignedItems = GetAssignedSolutionsBySelectedProjectOrProjectLevel().ToList();
                    await InsertSolutionInList(solution, assignedItems, SolutionItems);

                    return;
                }

                if ((!solution.IsAssigned && SelectedProject == null) && (!SolutionItems.Any(x => x.Model.ID == solutionID)))
                {
                    var unassignedItems = (await _domainEntitiesService.GetItemsFromCacheAsync<Solution>())
                        .Where(x => !x.IsAssigned).ToList();

                    unassignedItems = GetSortedSolutions(unassignedItems).ToList();
                    await InsertSolutionInList(solution, unassignedItems, SolutionItems);
                }
            }
        }

        /// <summary>
        /// Inserts at the solution's index in solutionsSource, clamped to the current row count:
        /// index 5 with 3 rows inserts at 3, and index 1 with 3 rows inserts at 1.
        /// </summary>
        private async Task InsertSolutionInList(Solution solution, List<Solution> solutionsSource, ObservableCollection<TypicalViewModelItem> listToInsert)
        {
            var position = solutionsSource.FindIndex(x => x.ID == solution.ID);
            var count = listToInsert.Count();
            position = position > count ? count : position;

            listToInsert.Insert(position, CreateTypicalViewModelItem(solution));

            await UpdateIsAnySelected();
        }

        /// <summary>
        /// Wraps the first entry of the solution's TypicalsItems, or null when it has none, and
        /// attaches the row handlers that TypicalViewModel_UnSubscribeEvent later detaches. Rows
        /// created during a download start disabled.
        /// </summary>
        private TypicalViewModelItem CreateTypicalViewModelItem(Solution solution)
        {
            var item = new TypicalViewModelItem(solution.TypicalsItems?.FirstOrDefault(), enItemTemplate.ListView, true)
            {
                IsEnabled = !IsDownloading,
            };

            item.PropertyChanged += SolutionPropertyChanged;
            item.UnSubscribeEvent += TypicalViewModel_UnSubscribeEvent;

            return item;
        }

        #endregion

        #region -------------- Overrides ----------------

        /// <summary>
        /// On the solutions tab, the project dialog opens in filter mode with the current project
        /// and level preselected; the professional-services tab uses the base dialog.
        /// </summary>
        protected override Task OnSelectProjectsCommandProtected()
        {
            if (!IsProfessionalServicesTab)
            {
                return _projectServices.ShowProjectSelectionDialog(ApplySelectedProject, "", "", enOpeningProjectDialogMode.FilterByProject, SelectedProject, SelectedProjectLevel, isSelectSaveUnassigned: !IsShowNoProjects || IsUnassignedMode);
            }

            return base.OnSelectProjectsCommandProtected();
        }

        /// <summary>
        /// Outside JALLALIA builds, only the solutions list follows the chosen project.
        /// </summary>
        protected override Task OnApplySelectedProjectProtected(object arg)
        {
            if (!IsJALLALIAVersion)
            {
                return OnApplySolutionsBySelectedProject(arg);
            }

            // In JALLALIA builds both tabs follow the selected project, so the base list and the
            // solutions list reload in parallel.
            return Task.WhenAll(base.OnApplySelectedProjectProtected(arg),
                                OnApplySolutionsBySelectedProject(arg));
        }

        /// <summary>
        /// Refresh per tab; the professional-services tab delegates to the base. The solutions tab
        /// clears the selection, then takes one of two paths. It may fetch unassigned solutions
        /// from the service and rebuild from cache, stopping without a rebuild when the fetch
        /// fails. Or it marks the selected project's solutions unsynced and reloads the project
        /// with them before rebuilding.
        /// </summary>
        protected override async Task RefreshProtectedAsync()
        {
            try
            {
                if (IsProfessionalServicesTab)
                {
                    await base.RefreshProtectedAsync();

                    return;
                }

                // Here the mode follows the selection: no project means unassigned.
                IsUnassignedMode = SelectedProject == null;

                ResetSelectedSolutionsAndHideBottomMenu();

                if (IsUnassignedMode)
                {
                    var response = await _solutionServices.GetUnAssignedSolutions();

                    if (!response.IsSuccess)
                    {
                        return;
                    }

                    var allSolutions = await _domainEntitiesService.GetItemsFromCacheAsync<Solution>();
                    var unassignedItems = allSolutions.Where(x => !x.IsAssigned);
                    var filteredSolutions = GetSortedSolutions(unassignedItems.Where(x => !x.IsAssigned));

                    SolutionItems = filteredSolutions != null && filteredSolutions.Any()
                        ? new ObservableCollection<TypicalViewModelItem>(filteredSolutions.Select(x => CreateTypicalViewModelItem(x)))
                        : new ObservableCollection<TypicalViewModelItem>();

                    RaisePropertyChanged(nameof(SolutionItems));

                    await UpdateIsAnySelected();
                    return;
                }

                if (SelectedProject == null)
                {
                    return;
                }

                ResetPortionIndex();

                SelectedProject.MarkSolutionsUnsynced();

                SelectedProject = await _projectServices.ReloadProjectWithSolutions(SelectedProject.ID);

                if (SelectedProjectLevel != null)
                {
                    // The level is fetched again by ID from cache after the project reload.
                    SelectedProjectLevel = await _domainEntitiesService.GetItemFromCacheAsync<ProjectLevel>(SelectedProjectLevel.ID);
                }

                FillAssignedSolutionsBySelectedProject();

                await UpdateIsAnySelected();
            }
            catch (Exception e)
            {
                LogService.Log(e, "", nameof(RefreshProtectedAsync));
            }
            finally
            {
                UpdateTopPanelUI?.Invoke();
            }
        }

        /// <summary>
        /// A null model opens the professional-services tab. Otherwise the mode comes from the
        /// model, the project is cleared and the solutions tab is opened. Unassigned mode reloads
        /// directly, while a project or level goes through NavigateAssignSolutionsHandler. The base
        /// override runs afterwards in every case, also after a logged exception.
        /// </summary>
        protected override async Task OnNavigatedProtectedWithModel(ManageAssetsNavigationArgs model)
        {
            try
            {
                if (model == null)
                {
                    await SelectProfessionalServiceTabCommand.ExecuteAsync();
                    await UpdateIsAnySelected();

                    return;
                }

                IsUnassignedMode = model.IsUnassignedSolutionsSelected.Value;
                SelectedProject = null;

                await SelectFirestopSolutionsTabCommand.ExecuteAsync();

                if (IsUnassignedMode)
                {
                    await FillSolutions();
                }
                else if (model.ProjectOrProjectLevel != null)
                {
                    await NavigateAssignSolutionsHandler(model.ProjectOrProjectLevel);
                }
            }
            catch (Exception e)
            {
                LogService.Log(e, "", nameof(OnNavigatedProtectedWithModel));
            }

            await base.OnNavigatedProtectedWithModel(model);
        }

        /// <summary>
        /// The base handles the command first. A project save or bulk assign switches to that
        /// project, resetting the filter when it differs from the current one, and reloads both
        /// lists. Deletion commands prune rows, and add or force-refresh inserts a single row.
        /// ProjectsBulkUserActionFinished is checked apart from the custom command, so both
        /// branches can run in one call.
        /// </summary>
        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object param)
        {
            try
            {
                base.CommandExecutedProtected(command, customCommand, param);

                switch (customCommand)
                {
                    case enCustomCommand.ProjectInBulkAssigned:
                    case enCustomCommand.ProjectDetailsSaved:
                        // If param is not a Project, the selection is kept but both lists are
                        // still reloaded.
                        if (param is Project vm)
                        {
                            if (SelectedProject != null && SelectedProject.ID != vm.ID)
                            {
                                ResetFilter();
                            }

                            SelectedProject = vm;
                        }

                        FillItems(true).SafeFireAndForget();
                        FillSolutions().SafeFireAndForget();
                        break;

                    case enCustomCommand.SolutionDeleted:
                    case enCustomCommand.SolutionsDeleted:
                    case enCustomCommand.ManageAssetsHelperDeletionFromMobile:
                        SolutionDeletedHandler(param);
                        break;

                    case enCustomCommand.ManageAssetsHelperAddUnASsingedHelper:
                    case enCustomCommand.FORCE_SOLUTION_REFRESH:
                        AddSolutionItemToListHandler(param).SafeFireAndForget();
                        break;
                }

                if (command == enCommand.ProjectsBulkUserActionFinished)
                {
                    FillSolutions().SafeFireAndForget();
                    RaisePropertyChanged(nameof(TapOnAddButtonText));
                }
            }
            catch (Exception e)
            {
                LogService.Log(e, "", nameof(CommandExecutedProtected));
            }
        }

        /// <summary>
        /// After the base translations, a solutions entry wired to SelectCommand is appended to
        /// MenuItems.
        /// </summary>
        protected override void UpdateTranslationsProtected()
        {
            base.UpdateTranslationsProtected();

            MenuItems.Add(new BaseViewModel()
            {
                Title = _translateExtensionService.Translate("fs_mobile.fs_solutions"),
                Image = Icons.csHOME_ICON,
                NextCommand = SelectCommand,
                IsExpandable = true
            });
        }

        /// <summary>
        /// Any selection from that menu navigates to the first view; p is not used.
        /// </summary>
        protected override Task OnSelectCommandProtected(object p)
        {
            return _navigationService.Navigate("csFirstView", null, true);
        }

        /// <summary>
        /// Detaches the handler attached in the constructor, after the base unsubscription.
        /// </summary>
        protected override void UnsubscribeEventsProtected()
        {
            base.UnsubscribeEventsProtected();

            PropertyChanged -= VmPropertyChanged;
        }

        #endregion
    }
}
