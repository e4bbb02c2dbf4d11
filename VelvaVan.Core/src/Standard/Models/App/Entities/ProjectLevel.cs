/*
 * Models a node of a project's level tree, stored in ProjectLevels, which holds child levels and
 * solutions. The hierarchy constructor builds the whole subtree at once. Adding pushes ProjectId
 * and parent IDs down to the children before verifying them. Saving writes this level, then its
 * child levels, then its solutions, and deleting removes solutions and child levels once the base
 * allows it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Linq;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Web.Responses;
using Newtonsoft.Json;
using Pelvilix.Data.Extensions;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("ProjectLevels")]
    public class ProjectLevel : BaseUserEntity
    {
        #region Ctor(s)

        /// <summary>
        /// Recurses through hierarchy.Children: Level entries become sub-levels and Solution
        /// entries become solutions, while children of any other entity type are dropped. Left and
        /// Right are stored as text formatted with the current culture.
        /// </summary>
        public ProjectLevel(ProjectHierarchyResponse hierarchy, bool isSubLevel = false)
        {
            ID = hierarchy.Id;
            ProjectId = hierarchy.TreeId;
            Name = hierarchy.EntityName;
            Left = hierarchy.Left.ToString(CultureInfo.CurrentCulture);
            Right = hierarchy.Right.ToString(CultureInfo.CurrentCulture);
            IsArchived = hierarchy.IsArchived;

            Levels = hierarchy.Children
                .Where(x => x.EntityType == enEntityType.Level)
                .Select(x => new ProjectLevel(x, true))
                .ToList();
            Solutions = hierarchy.Children
                .Where(x => x.EntityType == enEntityType.Solution)
                .Select(x => new Solution(x))
                .ToList();
        }

        public ProjectLevel() { }

        #endregion

        [JsonProperty("treeId")]
        [Column("ProjectId")]
        public Guid? ProjectId { get; set; }

        [ForeignKey("ProjectId")]
        [JsonIgnore]
        public Project Project { get; set; }

        [JsonProperty("children")]
        public ICollection<ProjectLevel> Levels { get; set; }

        [JsonIgnore]
        [Column("ParentLevelID")]
        public Guid? ParentLevelID { get; set; }

        [ForeignKey("ParentLevelID")]
        [JsonIgnore]
        public ProjectLevel ParentLevel { get; set; }

        public ICollection<Solution> Solutions { get; set; }

        [JsonProperty("entityName")]
        public string Name { get; set; }

        [JsonProperty("left")]
        public string Left { get; set; }
        [JsonProperty("right")]
        public string Right { get; set; }

        [JsonProperty("archived")]
        [Column("Archived")]
        public bool IsArchived { get; set; }

        #region Implementation

        /// <summary>
        /// Example: a level with ID L and ProjectId P gives each child level ProjectId P and
        /// ParentLevelID L, and gives each solution ProjectLevelID L and ProjectID P, before that
        /// child is verified.
        /// </summary>
        protected override void VerifyBeforeAddProtected()
        {
            base.VerifyBeforeAddProtected();
            Levels?.ForEach(x =>
            {
                x.ProjectId = ProjectId;
                x.ParentLevelID = ID;
                x.VerifyBeforeAdd();
            });
            Solutions?.ForEach(x =>
            {
                x.ProjectLevelID = ID;
                x.ProjectID = ProjectId;
                x.VerifyBeforeAdd();
            });
        }

        /// <summary>
        /// When the base refuses, the children are left untouched. Otherwise solutions and then
        /// child levels are deleted, and the base result is returned unchanged.
        /// </summary>
        protected override async System.Threading.Tasks.Task<bool> VerifyBeforeDeleteProtected()
        {
            var isOK = await base.VerifyBeforeDeleteProtected();
            if (!isOK)
            {
                return isOK;
            }
            if (Solutions != null && Solutions.Any())
            {
                await _domainEntitiesService.DeleteItemsAsync(Solutions);
            }
            if (Levels != null && Levels.Any())
            {
                await _domainEntitiesService.DeleteItemsAsync(Levels);
            }

            return isOK;
        }

        /// <summary>
        /// Each step runs only while the previous ones succeeded, and the last step run decides the
        /// result. For example, if saving the child levels fails, solutions are not saved and false
        /// is returned.
        /// </summary>
        protected override async System.Threading.Tasks.Task<bool> AddOrUpdateProtected()
        {
            var isOK = await base.AddOrUpdateProtected();
            if (Levels != null && Levels.Any() && isOK)
            {
                isOK = await _domainEntitiesService.AddOrUpdateItems(Levels);
            }
            if (Solutions != null && Solutions.Any() && isOK)
            {
                isOK = await _domainEntitiesService.AddOrUpdateItems(Solutions);
            }
            return isOK;
        }

        protected override string GetDebuggerDisplayInformation()
        {
            return Name ?? "";
        }

        /// <summary>
        /// Own solutions come after those of all descendant levels, and Union drops repeats under
        /// Solution's equality. For a level with A, a child with B and a grandchild with C, the
        /// order is B, C, A. With no nested solutions, the own Solutions collection is returned as
        /// it is, possibly null.
        /// </summary>
        public IEnumerable<Solution> GetSolutionsWithSubLevels()
        {
            IList<ProjectLevel> levels = GetAllLevels();
            if (levels != null && levels.Any())
            {
                IEnumerable<Solution> solutionList = levels
                    .Where(x => x.Solutions != null)
                    .SelectMany(x => x.Solutions);
                if (solutionList != null && solutionList.Any())
                {
                    return Solutions != null ? solutionList.Union(Solutions) : solutionList;
                }
            }
            return Solutions;
        }

        /// <summary>
        /// Returns every descendant level in depth-first order, without this level itself; the list
        /// is empty, not null, when there are no children.
        /// </summary>
        IList<ProjectLevel> GetAllLevels()
        {
            IList<ProjectLevel> allLevels = new List<ProjectLevel>();
            Levels?.ForEach(x => FullList(x, allLevels));
            return allLevels;
        }

        /// <summary>
        /// Matches against descendants at any depth, so passing this level's own ID gives false.
        /// </summary>
        public bool IsSubLevel(Guid idLevel)
        {
            IList<ProjectLevel> allLevels = GetAllLevels();
            return allLevels != null && allLevels.Any() && allLevels.Any(x => x.ID == idLevel);
        }

        /// <summary>
        /// Adds each level before its children, so a level A with children B (which has a child D)
        /// and C yields A, B, D, C.
        /// </summary>
        internal static void FullList(ProjectLevel projectLevel, IList<ProjectLevel> projectLevels)
        {
            projectLevels.Add(projectLevel);
            if (projectLevel.Levels == null || !projectLevel.Levels.Any())
            {
                return;
            }

            projectLevel.Levels.ForEach(x => FullList(x, projectLevels));
        }

        #endregion
    }
}
