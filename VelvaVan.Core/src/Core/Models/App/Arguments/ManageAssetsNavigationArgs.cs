/*
 * Carries arguments for the asset management screen: a nullable flag for unassigned solutions and
 * an untyped project object, both fixed at construction.
 */
namespace VelvaVan.Core.Models.App.Arguments
{
    using Pelvilix.Models;

    public class ManageAssetsNavigationArgs : INavigationArgs
    {
        public ManageAssetsNavigationArgs(bool isUnassignedSolutionsSelected) => IsUnassignedSolutionsSelected = isUnassignedSolutionsSelected;
        public ManageAssetsNavigationArgs(bool isUnassignedSolutionsSelected, object projectOrProjectLevel) : this(isUnassignedSolutionsSelected)
            => this.ProjectOrProjectLevel = projectOrProjectLevel;
        public ManageAssetsNavigationArgs() { }
        public object ProjectOrProjectLevel { get; }

        /// <summary>
        /// Null only after the parameterless constructor; both other constructors set it.
        /// </summary>
        public bool? IsUnassignedSolutionsSelected { get; }
    }
}
