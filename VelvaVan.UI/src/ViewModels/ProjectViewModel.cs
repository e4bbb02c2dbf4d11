#region Using Directives

using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Models.Contracts;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.ViewModels;

#endregion

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// One node in a project's level tree; children are built eagerly and indented by depth.
    /// </summary>
    [DebuggerDisplay("{Model.Name},{Model.ID}")]
    public class ProjectLevelViewModel : BaseApplicationViewModelItem<ProjectLevel>
    {
        #region Private Members
        private readonly ProjectViewModel _project;
        private Thickness _Margin;
        private bool _IsUnRead;
        #endregion

        #region Public Members

        public Project Project => _project?.Model;
        public ObservableCollection<ProjectLevelViewModel> Items { get; set; } = new ObservableCollection<ProjectLevelViewModel>();

        public ProjectLevelViewModel(ProjectLevel projectLevel, int subLevel, ProjectViewModel project) : base(projectLevel)
        {
            _project = project;
            Title = projectLevel.Name;
            // Builds the whole subtree now, each child one level deeper; a null Levels list leaves
            // Items empty.
            projectLevel.Levels?.ForEach(x => Items.Add(new ProjectLevelViewModel(x, subLevel + 1, project)));
            // Starts busy if the owning project is already syncing, so the expander stays hidden
            // until a Refreshed command arrives.
            IsBusy = _synchronizationService.IsItemBeingInSynchronization(project.Model);
            // 30 units of left indent per depth: a root level (subLevel 1) gets 30, its child 60.
            Margin = new Thickness(subLevel * 30, 0, 0, 0);
            AutomationId = project.Model.Name + "_" + projectLevel.Name;
        }
        #endregion

        #region Public Properties
        public bool IsHasChildren => Items?.Any() ?? false;
        /// <summary>
        /// Derived from IsBusy, so it must be raised by hand whenever IsBusy changes.
        /// </summary>
        public bool IsLevelsExpanderVisible => !IsBusy && IsHasChildren;
        public Thickness Margin
        {
            get => _Margin;
            set => this.SetProperty(ref _Margin, value);
        }

        public bool HasUnread
        {
            get => _IsUnRead;
            set => this.SetProperty(ref _IsUnRead, value);
        }

        #endregion

        #region Protected Methods

        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object param)
        {
            base.CommandExecutedProtected(command, customCommand, param);

            // Only reacts to cache items whose key equals the owning project's ID, so every level
            // of a project follows that project's sync state.
            if (param is ICacheable model && model.Key == _project.Model.ID)
            {
                switch (command)
                {
                    case enCommand.Refreshed:
                        IsBusy = false;
                        // Copies the project's flag rather than the level's own data, so all
                        // levels share one unread marker.
                        HasUnread = _project.HasUnread;
                        RaisePropertyChanged(nameof(IsLevelsExpanderVisible));
                        break;
                    case enCommand.Refreshing:
                        IsBusy = true;
                        HasUnread = _project.HasUnread;
                        RaisePropertyChanged(nameof(IsLevelsExpanderVisible));
                        break;
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// List entry for a project, optionally with its level tree and an unread dot.
    /// </summary>
    public class ProjectViewModel : BaseApplicationViewModelItem<Project>
    {
        #region Private Members
        private readonly bool _isShowLevels;
        private readonly bool _isShowRedDotIndicator;
        private bool _IsSelected;
        private bool _IsUnRead;
        private string _AutomationIdRadioButton;
        #endregion

        #region Public Properties
        public bool IsHasChildren => Levels?.Any() ?? false;
        public bool IsLevelsExpanderVisible => !IsBusy && IsHasChildren;
        public bool IsSelected
        {
            get => _IsSelected;
            set => SetPropertyWith(ref _IsSelected, value);
        }
        public bool HasUnread
        {
            get => _IsUnRead;
            set => this.SetProperty(ref _IsUnRead, value);
        }
        public string AutomationIdRadioButton
        {
            get => _AutomationIdRadioButton;
            set => this.SetProperty(ref _AutomationIdRadioButton, value);
        }
        public ObservableCollection<ProjectLevelViewModel> Levels { get; set; } = new ObservableCollection<ProjectLevelViewModel>();
        #endregion

        #region Constructors

        public ProjectViewModel(Project model, bool isShowLevels, bool isShowRedDotIndicator = true) : base(model)
        {
            Title = model.Name;
            _isShowLevels = isShowLevels;
            _isShowRedDotIndicator = isShowRedDotIndicator;
            IsVisible = true;
            IsBusy = _synchronizationService.IsItemBeingInSynchronization(model);
            // While syncing, or with the dot turned off, HasUnread stays false.
            if (!IsBusy & isShowRedDotIndicator)
            {
                HasUnread = model.HasUnread;
            }
            FillLevels();
            AutomationId = model.Name;
            AutomationIdRadioButton = model.Name + "_RadioButton";
        }
        #endregion

        #region Private Methods

        private void FillLevels()
        {
            // Levels is bound to the UI, so clearing and rebuilding happen on the main thread.
            _essentialsService.ExecuteInMainThread(() =>
            {
                Levels.Clear();
                if (_isShowLevels)
                {
                    var rootLevels = Model.GetRootLevels();
                    // Root levels start at depth 1, giving them a 30-unit indent.
                    rootLevels?.ForEach(x => Levels.Add(new ProjectLevelViewModel(x, 1, this)));
                }
            });
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Flattens the level tree depth first, parent before children.
        /// </summary>
        internal IEnumerable<ProjectLevelViewModel> GetAllLevelsViewModels()
        {
            IList<ProjectLevelViewModel> allLevels = new List<ProjectLevelViewModel>();
            Levels?.ForEach(x => GetAllLevelsViewModelsRecursively(x, allLevels));
            return allLevels;
        }

        #endregion
        #region Protected Methods

        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object param)
        {
            base.CommandExecutedProtected(command, customCommand, param);
            // Reacts only to commands carrying a Project with this entry's ID.
            if (param is Project project && project.ID == Model.ID)
            {
                switch (command)
                {
                    case enCommand.Refreshed:
                        IsBusy = false;
                        if (_isShowRedDotIndicator)
                        {
                            HasUnread = Model.HasUnread;
                        }
                        else if (_isShowLevels && !_projectServices.AreLevelsTheSame(GetAllLevelsViewModels().Select(x => x.Model), project.GetAllLevels()))
                        {
                            // Model is swapped before FillLevels, which reads the root levels from
                            // Model.
                            Model = project;
                            FillLevels();
                            // IsHasChildren is computed, so its change must be raised by hand
                            // after rebuilding.
                            RaisePropertyChanged(nameof(IsHasChildren));
                        }
                        // Raised in every Refreshed case because IsBusy just changed.
                        RaisePropertyChanged(nameof(IsLevelsExpanderVisible));
                        break;
                    case enCommand.Refreshing:
                        IsBusy = true;
                        if (_isShowRedDotIndicator)
                        {
                            HasUnread = Model.HasUnread;
                        }
                        RaisePropertyChanged(nameof(IsLevelsExpanderVisible));
                        break;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds the node first, then recurses into its children, giving pre-order.
        /// </summary>
        internal static void GetAllLevelsViewModelsRecursively(ProjectLevelViewModel projectLevel, IList<ProjectLevelViewModel> projectLevels)
        {
            projectLevels.Add(projectLevel);
            if (projectLevel.Items == null || !projectLevel.Items.Any()) return;
            projectLevel.Items.ForEach(x => GetAllLevelsViewModelsRecursively(x, projectLevels));
        }
        #endregion
    }
}
