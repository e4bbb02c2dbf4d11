/*
 * Drives a modal project picker: on navigation it reads the mode in the SelectProjectPopupInfo
 * model to decide which controls show and whether rows carry levels, then builds ProjectViewModel
 * rows, preselects the caller's project or level and scrolls to it. Taps on projects and levels go
 * through OnSelectCommandProtected, which keeps SelectedItem, _selectedProjectLevel and
 * _selectedValue in step. OnNextCommand closes the dialog and passes the pair (IsSaveUnassign,
 * _selectedValue) to the model's OkAction. Sorting, refresh and project creation all rebuild or
 * extend the rows, and search filters the cached _initialProjects into the visible Projects
 * collection, so the cache must be filled before search runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Core.Models.App.Enums;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.UserDialogs;
using VelvaVan.UI.Views;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.Extensions;
using Pelvilix.MVVM.Commands;
using System.Collections.ObjectModel;
using Pelvilix.Services;

namespace VelvaVan.UI.ViewModels
{
    public class SelectProjectUserDialogViewModel : 
        BaseApplicationViewModel<SelectProjectPopupInfo, ISelectProjectUserDialogView>
    {
        #region Fields

        /// <summary>
        /// Unfiltered rows from the last fill, plus any project added through ProjectCreated;
        /// onSearchTextChanged filters this list into Projects, and SetProjects uses it to tell
        /// which old rows were dropped.
        /// </summary>
        List<ProjectViewModel> _initialProjects;
        /// <summary>
        /// Second item of the tuple given to OkAction: a Project model, a ProjectLevelViewModel
        /// row, Model.SelectedProjectLevel as passed in, or null when unassign is chosen, so
        /// receivers must check the type.
        /// </summary>
        object _selectedValue;

        /// <summary>
        /// Set by RefreshProtectedAsync when the previously selected project ID is missing from the
        /// fetched list; OnBackCommandProtected then reports the current state through OkAction. It
        /// is only recomputed when a project was selected before the refresh.
        /// </summary>
        private bool _isSelectedProjectWasDeletedDuringRefresh;
        /// <summary>
        /// Passed to every ProjectViewModel so rows include levels in AssignSolutions,
        /// FilterByProject and AssignUnAssignedSolutions modes.
        /// </summary>
        private bool _isProjectWithLevels;

		#endregion


		#region Properties

		#region public ObservableCollection<ProjectViewModel> Projects { get; set; }

		ObservableCollection<ProjectViewModel> _Projects;
        /// <summary>
        /// Visible rows, possibly narrowed by search; SetProjects replaces the whole collection,
        /// and only ProjectCreated inserts into it in place.
        /// </summary>
        public ObservableCollection<ProjectViewModel> Projects
        {
            get { return _Projects; }
            set
            {
                SetProperty(ref _Projects, value);
            }
        }

        #endregion        

        #region public ProjectViewModel SelectedItem { get; set; }

        ProjectViewModel _SelectedItem;
        /// <summary>
        /// Assigning a row through this setter is what turns the OK button on; code that writes
        /// _SelectedItem directly skips that.
        /// </summary>
        public ProjectViewModel SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                SetProperty(ref _SelectedItem, value, () =>
                {
                    IsOkButtonEnabled = true;
                });
            }
        }

        #endregion   
        #region private ProjectLevelViewModel _selectedProjectLevel { get; set; }

        /// <summary>
        /// Level row currently selected, or null when a whole project or the unassign option is
        /// chosen.
        /// </summary>
        ProjectLevelViewModel _selectedProjectLevel;        
        #endregion        

        #region public bool IsSearchPresent { get; set; }

        bool _IsSearchPresent;
        public bool IsSearchPresent
        {
            get { return _IsSearchPresent; }
            set
            {
                SetProperty(ref _IsSearchPresent, value);
            }
        }

        #endregion        

        #region public bool IsSearchBarFocused { get; set; }

        bool _IsSearchBarFocused;
        public bool IsSearchBarFocused
        {
            get { return _IsSearchBarFocused; }
            set
            {
                SetProperty(ref _IsSearchBarFocused, value);
            }
        }

        #endregion        

        #region public bool IsShowOnlyEditable { get; set; }

        bool _IsShowOnlyEditable;
        public bool IsShowOnlyEditable
        {
            get { return _IsShowOnlyEditable; }
            set
            {
                SetProperty(ref _IsShowOnlyEditable, value);
            }
        }

        #endregion        

        #region public string SearchText { get; set; }

        string _SearchText;
        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                // Every change refilters the visible rows through onSearchTextChanged.
                SetProperty(ref _SearchText, value, onSearchTextChanged);
            }
        }

        #endregion        

        #region public string OkButtonText { get; set; }

        string _OkButtonText;
        public string OkButtonText
        {
            get { return _OkButtonText; }
            set
            {
                SetProperty(ref _OkButtonText, value);
            }
        }

        #endregion        

        #region public bool IsShowSaveUnassign { get; set; }

        bool _IsShowSaveUnassign;
        public bool IsShowSaveUnassign
        {
            get { return _IsShowSaveUnassign; }
            set
            {
                SetProperty(ref _IsShowSaveUnassign, value);
            }
        }

        #endregion        

        #region public bool IsSaveUnassign { get; set; }

        /// <summary>
        /// When true, the unassign option is active and OnNextCommand sends null as the selected
        /// value; any row tap clears it.
        /// </summary>
        bool _IsSaveUnassign;
        public bool IsSaveUnassign
        {
            get { return _IsSaveUnassign; }
            set
            {
                SetProperty(ref _IsSaveUnassign, value);
            }
        }

        #endregion        
        
        #region public bool IsNoProjects { get; set; }

        bool _IsNoProjects;
        public bool IsNoProjects
        {
            get { return _IsNoProjects; }
            set
            {
                SetProperty(ref _IsNoProjects, value);
            }
        }

        #endregion        

        #region public bool IsShowOkButton { get; set; }

        bool _IsShowOkButton;
        public bool IsShowOkButton
        {
            get { return _IsShowOkButton; }
            set
            {
                SetProperty(ref _IsShowOkButton, value);
            }
        }

        #endregion        

        #region public bool IsOkButtonEnabled { get; set; }

        bool _IsOkButtonEnabled;
        public bool IsOkButtonEnabled
        {
            get { return _IsOkButtonEnabled; }
            set
            {
                SetProperty(ref _IsOkButtonEnabled, value);
            }
        }

        #endregion        

        #region public bool IsShowUntitled { get; set; }

        bool _IsShowUntitled;
        public bool IsShowUntitled
        {
            get { return _IsShowUntitled; }
            set
            {
                SetProperty(ref _IsShowUntitled, value);
            }
        }

        #endregion        

        #region public string TapOnPlusToSelectAProject { get; set; }

        /// <summary>
        /// Fills the translated empty-state text with "+" as its format argument.
        /// </summary>
        public string TapOnPlusToSelectAProject => 
            string.Format(_translateExtensionService.Translate("csTapOnAddButtonToCreateProject"), "+");
        #endregion

        #region public enSortType SortBy { get; set; }

        enSortType _SortBy;
        /// <summary>
        /// Sort applied on open; IsSortByDefault is true exactly when SortBy equals this value, and
        /// OnOkSelectSortByPopUp keeps it in step.
        /// </summary>
        private readonly enSortType _SortByDefault = enSortType.Created;
        private bool _IsSortByDefault = true;

        public enSortType SortBy
        {
            get => _SortBy;
            set => SetProperty(ref _SortBy, value);
        }

        #endregion

        #region IsSortByDefault

        public bool IsSortByDefault
        {
            get => _IsSortByDefault;
            set => SetProperty(ref _IsSortByDefault, value);
        }

        #endregion
        #endregion


        #region Constructors

        public SelectProjectUserDialogViewModel()
        {
            SaveUnassignedTapCommand = new DelegateCommand("SaveUnassignedTapCommand", onSaveUnassignedTapCommand);
            OpenCreateProjectPageCommand = new AsyncCommand("OpenCreateProjectPageCommand", onOpenCreateProjectPageCommand);


			// Set through the field, so the initial sort raises no change notification.
			_SortBy = _SortByDefault;
        }

        #endregion


        #region Commands

        public ICommand SaveUnassignedTapCommand { get; }

        /// <summary>
        /// Switches to the unassign option: clears the project and level selection and enables OK
        /// even though no row is chosen. A repeated tap while already active does nothing.
        /// </summary>
        void onSaveUnassignedTapCommand()
        {
            if (IsSaveUnassign)
            {
                return;
            }


            IsSaveUnassign = true;
            IsOkButtonEnabled = true;

            if (SelectedItem != null)
            {
                SelectedItem.IsSelected = false;
                if (_selectedProjectLevel != null)
                {
                    _selectedProjectLevel.IsSelected = false;
                }
                SelectedItem = null;
                _selectedProjectLevel = null;
            }
        }

        public ICommand OpenCreateProjectPageCommand { get; }

        Task onOpenCreateProjectPageCommand()
        {
            return _navigationService.Navigate("csCreateProjectView");   
        }
        /// <summary>
        /// The getter builds a new AsyncCommand on every read.
        /// </summary>
        public ICommand SortByCommand => new AsyncCommand("SortByCommand", onSortByCommand);

        /// <summary>
        /// Offers four sort choices whose Ids are enSortType values cast to int; InputAction marks
        /// the current one. The chosen action comes back through CancelAction, which is wired to
        /// OnOkSelectSortByPopUp, since OK and Cancel texts are empty.
        /// </summary>
        Task onSortByCommand()
        {
            List<DialogAction> actions = new List<DialogAction>()
            {
                new DialogAction()
                {
                    Translation = _translateExtensionService.Translate("fs_mobile.csRecentlyCreated"),
                    Id = (int) enSortType.Created
                },
                new DialogAction()
                {
                    Translation = _translateExtensionService.Translate("fs_mobile.csRecentlyModified"),
                    Id = (int) enSortType.lastModifiedOn
                },
                new DialogAction()
                {
                    Translation = _translateExtensionService.Translate("FilterNameAZ"),
                    Id = (int) enSortType.NameAsc
                },
                new DialogAction()
                {
                    Translation = _translateExtensionService.Translate("FilterNameZA"),
                    Id = (int) enSortType.NameDesc
                },
            };

            SelectActionPopupInfo popup = new SelectActionPopupInfo()
            {
                Actions = actions,
                InputAction = (int)SortBy,
                OkText = string.Empty,
                CancelText = string.Empty,
                CancelAction = OnOkSelectSortByPopUp,
                Title = _translateExtensionService.Translate("Sort")
            };

            return _navigationService.NavigateModal("csSelectActionUserDialog", popup);
        }

        /// <summary>
        /// Example: with SortBy at NameAsc, choosing the Created action sets SortBy to Created,
        /// sets IsSortByDefault to true and reloads through RefreshAsync, which re-sorts in
        /// GetSortedProjects; choosing the current sort returns without reloading.
        /// </summary>
        Task OnOkSelectSortByPopUp(object arg)
        {
            int id = (arg as DialogAction).Id;
            if (SortBy == (enSortType)id)
            {
                return Task.CompletedTask;
            }
            else
            {
                SortBy = (enSortType)id;
                IsSortByDefault = SortBy == _SortByDefault;
                return RefreshAsync();
            }
        }
        #endregion

        
        #region Protected

        /// <summary>
        /// The dialog is popped before OkAction runs, so the caller's handler works after the
        /// picker is closed; a missing model or OkAction just skips the callback.
        /// </summary>
        protected override async Task OnNextCommand()
        {          
            if (IsSaveUnassign)
            {                
                _selectedValue = null;                
            }


            await _navigationService.PopAsync(1, true);

            var okTask = Model?.OkAction?.Invoke(new Tuple<bool, object>(IsSaveUnassign, _selectedValue));
            if (okTask != null)
            {
                await okTask;
            }
        }
        protected override Task OnSelectCommandProtected(object p)
        {
            // Any tap on a row leaves the unassign option.
            IsSaveUnassign = false;

            if (p is ProjectLevelViewModel projectLevelViewModel)
            {
                #region DoubleTap. Just Unselect

                // A second tap on the selected level runs its own SelectCommand again, clears the
                // level and falls back to the parent project's model as the value.
                if (projectLevelViewModel == _selectedProjectLevel)
                {
                    projectLevelViewModel.SelectCommand.Execute(p);

                    _selectedProjectLevel = null;
                    _selectedValue = SelectedItem?.Model;

                    return base.OnSelectCommandProtected(p);
                }

                #endregion

                #region Unselect previous if exists

                // The previous level is cleared by flag only, without running its command.
                if (_selectedProjectLevel != null)
                {
                    _selectedProjectLevel.IsSelected = false;
                }

                #endregion


                projectLevelViewModel.SelectCommand.Execute(p);

                ////////Выбрали проект уровня. 
                _selectedProjectLevel = projectLevelViewModel;
                // The value becomes the level row view model itself, not its model.
                _selectedValue = _selectedProjectLevel;


                ////////Снимаем выделение с главного проекта, если ранее нажали на него
                if (SelectedItem != null && SelectedItem.Model.ID != projectLevelViewModel.Model.ID)
                {
                    SelectedItem.IsSelected = false;
                }


                ////////Находим родительский проект и выделяем его


                ProjectViewModel project = Projects.FirstOrDefault(p => p.Model.ID == projectLevelViewModel.Project.ID);

                // The parent is looked up among the visible Projects only; if search has hidden
                // it, SelectedItem keeps its previous value.
                if (project != null)
                {
                    project.IsSelected = true;
                    SelectedItem = project;
                }

            }


            if (p is ProjectViewModel projectViewModel)
            {
                #region DoubleTap. Just Unselect
                if (SelectedItem == projectViewModel)
                {
                    base.OnSelectCommandProtected(p);
                }
                #endregion  

                #region Unselect previous if exists

                // Any level selection is cleared through its SelectCommand with a null parameter
                // before the project is chosen.
                _selectedProjectLevel?.SelectCommand.Execute(null);
                _selectedProjectLevel = null;

                if (_SelectedItem != null)
                {
                    _SelectedItem.IsSelected = false;
                }

                #endregion               

                SelectedItem = projectViewModel;
                // The old row's flag was cleared above, so only this row stays marked.
                SelectedItem.IsSelected = true;

                // Choosing a whole project makes its Project model the value.
                _selectedValue = SelectedItem?.Model;
            }

            // Both branches end here; a parameter of any other type only reaches the base handler.
            return base.OnSelectCommandProtected(p);
        }

        protected override async Task OnNavigatedProtectedWithModel(SelectProjectPopupInfo p)
        {
            try
            {
                // Title comes from p, while the remaining settings are read from Model.
                Title = string.IsNullOrWhiteSpace(p.Title) ? _translateExtensionService.Translate("side_menu.navigation.projects") : p.Title;
                OkButtonText = string.IsNullOrEmpty(Model.OkText) ? _translateExtensionService.Translate("user_lookup_modal.select") : Model.OkText;


                // Mode table: AssignSolutions shows the unassign option, editable-only filter, OK
                // and levels; CreateProfessionalService shows editable-only and OK without levels;
                // AssignUnAssignedSolutions shows editable-only, OK and levels; FilterByProject
                // shows levels and the untitled choice.
                IsShowSaveUnassign = IsSaveUnassign = (Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.AssignSolutions);
                IsShowOnlyEditable = (Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.AssignSolutions || Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.CreateProfessionalService || Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.AssignUnAssignedSolutions);
                IsShowOkButton = (Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.CreateProfessionalService || Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.AssignSolutions || Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.AssignUnAssignedSolutions);
                _isProjectWithLevels = (Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.AssignSolutions || Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.FilterByProject || Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.AssignUnAssignedSolutions);
                IsShowUntitled = Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.FilterByProject;

                // Overrides the mode-based value set above with the caller's explicit choice.
                IsSaveUnassign = Model.IsSelectSaveUnassigned;
                // The first rows come from Model.Projects rather than the service, and the
                // editable-only filter is not applied to them; Guid.Empty means no preselected
                // project.
                await FillProjectsAndNavigateToSelectedIndex(Model.Projects, Model.SelectedProject?.ID ?? Guid.Empty);                              
            }
            catch (Exception ex)
            {
                // Setup errors are logged and shown as a toast, and InitializeProtected still runs
                // afterwards.
                LogService.Log(ex, "", $"OnNavigatedProtectedWithModel");
                _commandsBus.RaiseCommand(enCommand.ShowToast, ex.Message);
            }

            await InitializeProtected();
        }        
        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object param)
        {
            base.CommandExecutedProtected(command, customCommand, param);

            // A newly created project goes to the end of the cache but the top of the visible
            // list, regardless of sort, and is selected through SelectCommand, which runs
            // OnSelectCommandProtected.
            if (customCommand == enCustomCommand.ProjectCreated)
            {
                if (param is Project project)
                {
                    var projectViewModel = new ProjectViewModel(project, _isProjectWithLevels, Model.IsShowRedDotIndicator);
                    _initialProjects.Add(projectViewModel);
                    Projects.Insert(0, projectViewModel);
                    SelectCommand.Execute(projectViewModel);
                    UpdateNoProjectProperties();
                }
            }

        }
        protected override async Task RefreshProtectedAsync()
        {
            //Projects clear % fill
            var response = await (Model.IsShowRedDotIndicator ? _projectServices.GetProjects() : _projectServices.GetProjectsWithLevels());
            if (!response.IsValid())
            {
                // An invalid response leaves the current rows and selection untouched.
                return;
            }
            // The selected ID is captured before the selection is cleared, so the fill can select
            // the same project again by ID.
            var selectedProjectID = SelectedItem?.Model.ID ?? Guid.Empty;

            if (response.Model != null && selectedProjectID != Guid.Empty)
            {
                _isSelectedProjectWasDeletedDuringRefresh = !response.Model.Any(x => x.ID == selectedProjectID);
            }
                     
            SelectedItem = null;
            _selectedValue = null;
            // The editable-only filter is applied to refreshed data here.
            await FillProjectsAndNavigateToSelectedIndex(response.Model.Where(p => IsShowOnlyEditable ? p.Editing : true), selectedProjectID);
        }

		/// <summary>
		/// CancelAction runs first. In modes without an OK button a selection is final, so back
		/// delivers it through OnNextCommand; otherwise OkAction is called without popping only
		/// when the selected project disappeared during a refresh.
		/// </summary>
		protected override async Task OnBackCommandProtected()
		{
            if(Model == null)
            {
                return;
            }
			if (Model.CancelAction != null)
			{
				await Model.CancelAction.Invoke(null);
			}

			if (!IsShowOkButton && Model.OkAction != null)
			{
                await OnNextCommand();
                return;
			}

            if(_isSelectedProjectWasDeletedDuringRefresh && Model.OkAction != null)
            {
                await Model.OkAction.Invoke(new Tuple<bool, object>(IsSaveUnassign, _selectedValue));
            }
		}

        #endregion


        #region Private Methods

        /// <summary>
        /// Builds rows in sorted order under a busy indicator and returns the position of the row
        /// whose ID matches, or 0 if none matches. Example: sorted [A, B, C] with B selected
        /// returns 1 and marks B selected.
        /// </summary>
        private int FillProjectsItemsAndReturnScrollToIndex(IEnumerable<Project> projects, Guid selectedProjectID)
        {
            using (new ExecuteWithIsBusyOnTheCurrentPage())
            {
                int itemIndexToScroll = 0;
                try
                {
                    var projectViewModels = new List<ProjectViewModel>();
                    var isFoundSelectedProjectLevel = false;
                    ProjectViewModel selectedItem;

                    projects = GetSortedProjects(projects);

                    // If projects is null, Count throws, the catch below logs it and the index
                    // stays 0.
                    for (int i = 0; i < projects.Count(); i++)
                    {
                        //Заполняем ProjectsViewModels
                        selectedItem = new ProjectViewModel(projects.ElementAt(i), _isProjectWithLevels, Model.IsShowRedDotIndicator);
                        projectViewModels.Add(selectedItem);

                        //находим айтем, который нужно выделить
                        if (projects.ElementAt(i).ID == selectedProjectID)
                        {
                            itemIndexToScroll = i;

                            // A matching project replaces the unassign option.
                            IsSaveUnassign = false;
                            SelectedItem = selectedItem;
                            _selectedValue = SelectedItem?.Model;
                            SelectedItem.IsSelected = true;

                            // A level is preselected only for the first match, when its ID is the
                            // caller's project and the caller's level is a sublevel of it.
                            if (!isFoundSelectedProjectLevel)
                            {
                                // A level is preselected only if the project being filled is the
                                // caller's project and the caller's level belongs to it. This uses
                                // the caller's original level on every refresh, not the level
                                // last tapped.
                                if (Model.SelectedProjectLevel != null && Model.SelectedProject?.ID == selectedProjectID && Model.SelectedProject.IsSubLevel(Model.SelectedProjectLevel.ID))
                                {
                                    isFoundSelectedProjectLevel = true;
                                    selectedItem.IsExpanded = true;
                                    _selectedValue = Model.SelectedProjectLevel;
                                    //Проходимся по всем уровням любого проекта. Ищем такой, чтобы id-шники совпадали
                                    foreach (ProjectLevelViewModel plvm in selectedItem.GetAllLevelsViewModels())
                                    {
                                        // Expands each level for which IsSubLevel of the target
                                        // level is true and marks only the row whose ID equals the
                                        // target.
                                        plvm.IsExpanded = plvm.Model.IsSubLevel(Model.SelectedProjectLevel.ID); 
                                        plvm.IsSelected = plvm.Model.ID == Model.SelectedProjectLevel.ID;

                                        if (plvm.IsSelected)
                                        {
                                            _selectedProjectLevel = plvm;
                                            _selectedValue = plvm;
                                        }
                                        
                                    }

                                }
                            }

                        }

                    }

                    // The cache is replaced before search is reapplied, so the current search text
                    // also filters the new rows.
                    _initialProjects = projectViewModels;                    

                    onSearchTextChanged();
                    UpdateNoProjectProperties();


                    /////Показать "Untitled", такой случай
                    if (IsShowUntitled && selectedProjectID == Guid.Empty && !IsNoProjects)
                    {
                        IsSaveUnassign = true;
                        IsOkButtonEnabled = true;
                        return itemIndexToScroll;
                    }

                    ////Проверяем, что сценарий не таков
                    ///сценарии, при котором первый проект не выделяется
                    if (Model != null && Model.OpeningProjectDialogMode != enOpeningProjectDialogMode.CreateProfessionalService && Projects.Any() && SelectedItem == null && !IsSaveUnassign)
                    {
                        //Первый проект - выделенный (Т.к. скорее всего у нас открыто попапом уже из проекта)
                        SelectedItem = Projects[0];
                        _selectedValue = SelectedItem?.Model;
                        SelectedItem.IsSelected = true;
                    }
                }
                catch (Exception ex)
                {
                    LogService.Log(ex, "", "FillProjectsItemsAndReturnScrollToIndex");
                }

                // The index is returned even after a caught exception.
                return itemIndexToScroll;
            }
        }

        private async Task FillProjectsAndNavigateToSelectedIndex(IEnumerable<Project> projects, Guid selectedProjectID)
        {
			// Rows are built synchronously; the scroll is issued after a fixed 0.8 second delay.
			var selectedIndex = FillProjectsItemsAndReturnScrollToIndex(projects, selectedProjectID);

			await Task.Delay(TimeSpan.FromSeconds(0.8));

			View.ScrollToIndex(selectedIndex);
		}

        private IEnumerable<Project> GetSortedProjects(IEnumerable<Project> projects)
        {
			var query = projects;

			// Null or empty input is returned unchanged.
			if (query == null || !query.Any())
			{
				return query;
			}

			switch (SortBy)
			{
				// Every sort materializes a List; date sorts put the newest first, and an unknown
				// SortBy keeps the incoming order.
				case enSortType.NameDesc:
					query = query.OrderByDescending(x => x.Name).ToList();
                    break;
                case enSortType.NameAsc:
					query = query.OrderBy(x => x.Name).ToList();
					break;
                case enSortType.lastModifiedOn:
					query = query.OrderByDescending(x => x.ModifiedAt).ToList();
					break;
				case enSortType.Created:
					query = query.OrderByDescending(x => x.CreatedAt).ToList();
					break;
                default:
                    break;
			}

			return query;
		}
		
        private void UpdateNoProjectProperties()
        {
            // Reads the visible Projects, so it reflects any active search at the time it runs.
            IsNoProjects = (Projects == null || !Projects.Any());


            IsShowUntitled = (Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.FilterByProject);
            bool isFilterVisible = (Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.FilterByProject || Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.CreateProfessionalService || Model.OpeningProjectDialogMode == enOpeningProjectDialogMode.AssignUnAssignedSolutions);

            // Search is shown in FilterByProject, CreateProfessionalService and
            // AssignUnAssignedSolutions, and only when there are rows.
            IsSearchPresent = isFilterVisible && !IsNoProjects;
        }

        #region Search 

        void onSearchTextChanged()
        {
            if (string.IsNullOrEmpty(SearchText))
            {
                SetProjects(_initialProjects);
                return;
            }

            // Case-insensitive substring match on Title via ToLower; for example "ab" matches "Lab
            // report". Empty text restores the full cache.
            var projects = _initialProjects.Where(p => p.Title.ToLower().Contains(SearchText.ToLower()));
            SetProjects(projects);
        }

        void SetProjects(IEnumerable<ProjectViewModel> initialProjects)
        {
            if (Projects != null)
            {
                // Unsubscribes events only on visible rows missing from the cache, such as rows
                // dropped by a refill; rows hidden by search remain in the cache and stay
                // subscribed.
                Projects.Where(x => !_initialProjects.Contains(x)).ToList().ForEach(x =>
                {
                    x.UnsubscribeEvents();
                });
            }

            // A new collection is assigned each time, so the view rebinds instead of receiving
            // item changes.
            Projects = new ObservableCollection<ProjectViewModel>(initialProjects);
        }

        #endregion

        #endregion
    }
}
