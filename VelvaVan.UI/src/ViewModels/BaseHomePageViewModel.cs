/*
 * Tracks which project, project level or unassigned state is chosen for a home page, and offers
 * three professional-service commands that open a project-picker dialog and then navigate to the
 * service creation view. The header picker's result goes through ApplySelectedProject, which
 * updates the selection state and calls a virtual hook only when something changed. The service
 * commands first store the chosen service type in a shared field, which the dialog callback later
 * reads when it builds the navigation arguments. The menu items are rebuilt from translated titles
 * whenever translations update.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Core.Models.App.Arguments;
using VelvaVan.Core.Models.App.Enums;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.MVVM.ViewModels;

namespace VelvaVan.UI.ViewModels
{
    public class BaseHomePageViewModel<T> : BaseApplicationViewModel<T>
    {
        #region -- Public properties --


        /// <summary>
        /// Besides its own change, each of these setters also notifies SelectedProjectTitle,
        /// because the title is computed from them.
        /// </summary>
        public Project SelectedProject { get => _SelectedProject; set => SetPropertyWith(ref _SelectedProject, value).RaisePropertyChanged(nameof(SelectedProjectTitle)); }
        public ProjectLevel SelectedProjectLevel { get => _SelectedProjectLevel; set => SetPropertyWith(ref _SelectedProjectLevel, value).RaisePropertyChanged(nameof(SelectedProjectTitle)); }
        public bool IsUnassignedMode { get => _IsUnassignedMode; set => SetProperty(ref _IsUnassignedMode, value); }
        public bool IsShowNoProjects { get => _IsShowNoProjects; protected set => SetPropertyWith(ref _IsShowNoProjects, value).RaisePropertyChanged(nameof(SelectedProjectTitle)); }

        /// <summary>
        /// With no project, this shows a translated prompt whose key depends on IsShowNoProjects;
        /// with a project and level, "Name / LevelName" (e.g. "Tower / Level 2"); otherwise just
        /// the project name.
        /// </summary>
        public string SelectedProjectTitle
        {
            get
            {
                if (SelectedProject == null)
                {
                    return _translateExtensionService.Translate(IsShowNoProjects ? "fs_s.manage_solutions.save_for_later_modal.select_project" : "fs_mobile.csUntitled");
                }

                return SelectedProjectLevel != null ? $"{SelectedProject?.Name} / {SelectedProjectLevel?.Name}" : SelectedProject?.Name;
            }
        }

        /// <summary>
        /// Each read of these properties builds a new command instance; the menu items keep
        /// whichever instances they got when they were built.
        /// </summary>
        public IAsyncCommand QuestionsCommand => new Pelvilix.MVVM.Commands.AsyncCommand(nameof(QuestionsCommand), HandleQuestionsCommand);
        public IAsyncCommand RevisionEJCommand => new Pelvilix.MVVM.Commands.AsyncCommand(nameof(RevisionEJCommand), OnRevisionEJCommand);
        public IAsyncCommand EJCommand => new Pelvilix.MVVM.Commands.AsyncCommand(nameof(EJCommand), HandleEJCommand);
        public ICommand SelectProjectsCommad => new Pelvilix.MVVM.Commands.AsyncCommand(nameof(SelectProjectsCommad), OnSelectProjectsCommand);
        #endregion

        #region -- Private helpers --

        Task OnSelectProjectsCommand() => OnSelectProjectsCommandProtected();

        /// <summary>
        /// The unassigned option is offered unless the no-projects state is showing outside
        /// unassigned mode: IsShowNoProjects true and IsUnassignedMode false gives false, any other
        /// pair gives true.
        /// </summary>
        protected virtual Task OnSelectProjectsCommandProtected()
        {
            return _projectServices.ShowProjectSelectionDialog(ApplySelectedProject, "", "", default(enOpeningProjectDialogMode), SelectedProject, isSelectSaveUnassigned: !IsShowNoProjects || IsUnassignedMode);
        }

        /// <summary>
        /// Handles the dialog result, a Tuple whose Item1 flags an unassigned choice and whose
        /// Item2 holds a Project, a ProjectLevelViewModel or anything else; other argument types
        /// are ignored.
        /// </summary>
        protected Task ApplySelectedProject(object arg)
        {
            if (!(arg is Tuple<bool, object> model))
            {
                return Task.CompletedTask;
            }

            if (model.Item1)
            {
                // Already unassigned with no project, so nothing changes and the hook is skipped.
                if (SelectedProject == null && IsUnassignedMode)
                {
                    return Task.CompletedTask;
                }

                IsUnassignedMode = true;
                IsShowNoProjects = false;
                SelectedProjectLevel = null;
                SelectedProject = null;
                return OnApplySelectedProjectProtected(arg);
            }

            if (model.Item2 is Project projectModel)
            {
                // Picking the current project again is a no-op only when no level is set; if a
                // level was set, it is cleared.
                if (SelectedProject != null && SelectedProject.ID == projectModel.ID && SelectedProjectLevel == null)
                {
                    return Task.CompletedTask;
                }

                SelectedProject = projectModel;
                SelectedProjectLevel = null;
                return OnApplySelectedProjectProtected(arg);
            }

            if (model.Item2 is ProjectLevelViewModel levelModel)
            {
                // Only the level ID is compared, so the same level is ignored even when it is
                // reached through a different dialog path.
                if (SelectedProjectLevel != null && SelectedProjectLevel.ID == levelModel.Model.ID)
                {
                    return Task.CompletedTask;
                }

                // Both the level and its owning project are taken from the wrapper, so the title
                // always pairs the level with its project.
                SelectedProjectLevel = levelModel.Model;
                SelectedProject = levelModel.Project;
                return OnApplySelectedProjectProtected(arg);
            }

            // Any other Item2, null included, switches to the no-projects prompt without touching
            // the current selection or calling the hook.
            IsShowNoProjects = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Runs only after the selection has actually changed; derived pages override it to react.
        /// </summary>
        protected virtual Task OnApplySelectedProjectProtected(object arg) => Task.CompletedTask;

        Task HandleQuestionsCommand()
        {
            // The type is stored before the dialog opens because OnSelectProject reads it only
            // when the dialog calls back.
            _profServiceType = enProfessionalServicesType.Question;
            return NavigateToSelectProjects();
        }

        Task OnRevisionEJCommand()
        {
            _profServiceType = enProfessionalServicesType.RevisionEJ;
            return NavigateToSelectProjects();
        }

        Task HandleEJCommand()
        {
            _profServiceType = enProfessionalServicesType.EJ;
            return NavigateToSelectProjects();
        }

        Task NavigateToSelectProjects()
        {
            string buttonTitle = _translateExtensionService.Translate("assignment_modal.assign");
            // Unlike the header picker, this dialog is limited to projects.
            return _projectServices.ShowProjectSelectionDialog(OnSelectProject, "", buttonTitle, enOpeningProjectDialogMode.CreateProfessionalService, SelectedProject, isSelectSaveUnassigned: !IsShowNoProjects || IsUnassignedMode);
        }

        /// <summary>
        /// Item2 is passed as the target project, which is null when it is not a Project; the
        /// stored service type decides which kind of service is created.
        /// </summary>
        Task OnSelectProject(object arg) => _navigationService.Navigate("csProfessionalServiceView", new CreateProfessionalServiceArgs(enAction.Create, _profServiceType, (arg as Tuple<bool, object>).Item2 as Project) { IsCreateFromProfessionalServiceTab = false });
        #endregion

        public BaseHomePageViewModel()
        {
        }

        /// <summary>
        /// Clearing and re-adding keeps the same collection instance, so bindings see the new
        /// titles; the order is EJ, revision, then questions.
        /// </summary>
        protected override void UpdateTranslationsProtected()
        {
            MenuItems.Clear();
            MenuItems.Add(new BaseViewModel { Title = _translateExtensionService.Translate("services.tickets.ej"), Image = Core.Constants.Icons.csENGINEERING_JUDGEMENT_ICON, NextCommand = EJCommand });
            MenuItems.Add(new BaseViewModel { Title = _translateExtensionService.Translate("services.tickets.ej_revision"), Image = Core.Constants.Icons.csREVISE_ENGINEERING_JUDGEMENT_ICON, NextCommand = RevisionEJCommand });
            MenuItems.Add(new BaseViewModel { Title = _translateExtensionService.Translate("services.tickets.questions"), Image = Core.Constants.Icons.csQUESTION_ICON, NextCommand = QuestionsCommand });
        }

        private Project _SelectedProject;
        private ProjectLevel _SelectedProjectLevel;
        private bool _IsUnassignedMode;
        private bool _IsShowNoProjects;
        private enProfessionalServicesType _profServiceType;

        public System.Collections.ObjectModel.ObservableCollection<BaseViewModel> MenuItems { get; private set; } = new System.Collections.ObjectModel.ObservableCollection<BaseViewModel>();
    }

    /// <summary>
    /// A non-generic form for pages that need no typed navigation parameter.
    /// </summary>
    public class BaseHomePageViewModel : BaseHomePageViewModel<object>
    {
    }
}
