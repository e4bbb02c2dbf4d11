/*
 * Models a solution stored in Solutions, which may belong to a project and a project level and
 * owns instances and typicals. Adding stamps this solution's ID onto every instance and every
 * non-null typical before verifying them. Saving writes typicals and instances before the solution
 * itself. Deleting also drops the solution from the cached parent project and level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Web.Responses;
using Newtonsoft.Json;
using Pelvilix.Data.Extensions;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("Solutions")]
    public class Solution : BaseUserEntity
    {
        #region Ctor(s)

        /// <summary>
        /// Only name, ID, the archive flag and ProjectID come from the hierarchy entry;
        /// ProjectLevelID is left for the owning ProjectLevel to set when it is added.
        /// </summary>
        public Solution(ProjectHierarchyResponse hierarchyEntity)
        {
            name = hierarchyEntity.EntityName;
            ID = hierarchyEntity.Id;
            IsArchived = hierarchyEntity.IsArchived;
            ProjectID = hierarchyEntity.TreeId;
        }

        public Solution() { }

        #endregion

        public string state { get; set; } = "planned";

        public string name { get; set; }

        [JsonProperty("type")]
        public enSolutionType SolutionType { get; set; }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        /// <summary>
        /// Starts as an empty list, which matters because VerifyBeforeAddProtected uses it without
        /// a null check.
        /// </summary>
        [JsonIgnore]
        public ICollection<Instance> InstancesItems { get; set; } = new List<Instance>();

        [JsonIgnore]
        public bool HasDeletePermission { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonIgnore]
        public Guid? ProjectID { get; set; }

        [ForeignKey("ProjectID")]
        [JsonIgnore]
        public Project Project { get; set; }

        [JsonIgnore]
        public Guid? ProjectLevelID { get; set; }

        [ForeignKey("ProjectLevelID")]
        [JsonIgnore]
        public ProjectLevel ProjectLevel { get; set; }

        IList<Guid> _instanceIDs;
        /// <summary>
        /// A list assigned here wins. Otherwise each read builds a new list of the InstancesItems
        /// IDs, and assigning null goes back to that derived list. Example: with nothing assigned
        /// and two instances, the two instance IDs are returned.
        /// </summary>
        [NotMapped]
        public IList<Guid> instanceIds
        {
            get => _instanceIDs ?? InstancesItems?.Select(x => x.ID).ToList();
            set => _instanceIDs = value;
        }

        [JsonProperty("typicals")]
        public ICollection<Typical> TypicalsItems { get; set; }

        /// <summary>
        /// False both when ProjectID is null and when it is the empty Guid.
        /// </summary>
        [JsonIgnore]
        [NotMapped]
        public bool IsAssigned => ProjectID != null && ProjectID != Guid.Empty;

        [NotMapped]
        [JsonProperty("archived")]
        public bool IsArchived { get; set; }

        #region Implementation

        /// <summary>
        /// Null typicals are removed first through a ToList snapshot, since removing from the
        /// collection while enumerating it would throw. The remaining typicals and all instances
        /// then get SolutionId equal to ID and are verified.
        /// </summary>
        protected override void VerifyBeforeAddProtected()
        {
            base.VerifyBeforeAddProtected();

            InstancesItems.ForEach(x =>
            {
                x.SolutionId = ID;
                x.VerifyBeforeAdd();
            });

            if (TypicalsItems != null && TypicalsItems.Any())
            {
                TypicalsItems.Where(x => x == null)
                    .ToList()
                    .ForEach(x => TypicalsItems.Remove(x));
            }

            TypicalsItems?.ForEach(x =>
            {
                x.SolutionId = ID;
                x.VerifyBeforeAdd();
            });
        }

        /// <summary>
        /// Children are saved one at a time and their results are ignored; only the base save of
        /// the solution decides the returned value.
        /// </summary>
        protected override async System.Threading.Tasks.Task<bool> AddOrUpdateProtected()
        {
            foreach (var x in TypicalsItems ?? Enumerable.Empty<Typical>())
                await _domainEntitiesService.AddOrUpdateItem(x);
            foreach (var x in InstancesItems ?? Enumerable.Empty<Instance>())
                await _domainEntitiesService.AddOrUpdateItem(x);
            return await base.AddOrUpdateProtected();
        }

        /// <summary>
        /// Runs the base delete and then, whatever its result, removes the entry with this ID from
        /// the Solutions of the cached project and level, so the cached parents stop listing it.
        /// Any failure in that cleanup is logged and swallowed, and the base result is returned.
        /// </summary>
        protected override async System.Threading.Tasks.Task<bool> DeleteProtected()
        {
            var isOK = await base.DeleteProtected();
            try
            {
                if (ProjectID != null && ProjectID != Guid.Empty && ProjectID != null)
                {
                    var project = await _domainEntitiesService.GetItemFromCacheAsync<Project>(ProjectID.Value);
                    if (project != null)
                    {
                        if (project.Solutions != null && project.Solutions.Any())
                        {
                            var solutionToRemove = project.Solutions.FirstOrDefault(x => x.ID == ID);
                            if (solutionToRemove != null)
                            {
                                project.Solutions.Remove(solutionToRemove);
                            }
                        }
                    }
                }
                if (ProjectLevelID != null && ProjectLevelID != Guid.Empty && ProjectLevelID != null)
                {
                    var level = await _domainEntitiesService.GetItemFromCacheAsync<ProjectLevel>(ProjectLevelID.Value);
                    if (level != null)
                    {
                        if (level.Solutions != null && level.Solutions.Any())
                        {
                            var solutionToRemove = level.Solutions.FirstOrDefault(x => x.ID == ID);
                            if (solutionToRemove != null)
                            {
                                level.Solutions.Remove(solutionToRemove);
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                LogService.Log(error, "", nameof(DeleteProtected));
            }

            return isOK;
        }


        protected override string GetDebuggerDisplayInformation()
        {
            return name;
        }

        #endregion
    }
}
