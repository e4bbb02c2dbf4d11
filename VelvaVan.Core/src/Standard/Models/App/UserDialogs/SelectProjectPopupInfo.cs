/*
 * Extends PopupInfo with what a project-selection dialog uses. This covers the projects to list,
 * the selected project and level, the mode the dialog opens in, and two display flags.
 */
using System.Collections.Generic;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Core.Models.App.Enums;
using Pelvilix.Data.Models;

namespace VelvaVan.Standard.Models.App.UserDialogs
{
    public class SelectProjectPopupInfo : PopupInfo
    {
        /// <summary>
        /// An IEnumerable, so a lazily built sequence is evaluated again on each enumeration.
        /// </summary>
        public IEnumerable<Project> Projects { get; set; }

        public Project SelectedProject { get; set; }

        public ProjectLevel SelectedProjectLevel { get; set; }

        public enOpeningProjectDialogMode OpeningProjectDialogMode { get; set; }

        public bool IsSelectSaveUnassigned { get; set; }

        public bool IsShowRedDotIndicator { get; set; }
    }
}
