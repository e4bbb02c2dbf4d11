/*
 * Models a row of the Projects table together with its solutions, professional services and a tree
 * of levels. JSON payload objects, such as permissions and the contact person, are write-only
 * properties that spread into flat columns. The list of service IDs is kept as a JSON string in
 * one column. Tree helpers flatten the levels depth-first for lookups. Overrides of the base
 * entity hooks stamp the project ID onto children before adding, save levels after the project,
 * delete children before the project, and carry unmapped state across clones.
 */
using VelvaVan.Core.Models.Web.Requests.Projects;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using System.Threading.Tasks;
using Pelvilix.Data.Converters;
using Pelvilix.Data.Extensions;
using Pelvilix.Models.Contracts;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("Projects")]
    public class Project : BaseUserEntity
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("endDate")]
        public DateTime EndDate { get; set; }

        [JsonProperty("volume")]
        public double Volume { get; set; }

        [JsonProperty("archived")]
        public bool Archived { get; set; }

        [JsonProperty("parentId")]
        public Guid? ParentId { get; set; }

        /// <summary>
        /// Read from the JSON name startDay rather than startDate, through a templated converter.
        /// </summary>
        [JsonConverter(typeof(JsonTemplatedConverter<DateTime>))]
        [JsonProperty("startDay")]
        public DateTime StartDate { get; set; }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("countryCode")]
        public string CountryCode { get; set; }

        [JsonProperty("portfolioCode")]
        public string PortfolioCode { get; set; }

        [JsonProperty("volumeCurrency")]
        public string VolumeCurrency { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("isShared")]
        public bool IsShared { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("zipCode")]
        public string ZipCode { get; set; }

        [JsonProperty("usStateCode")]
        public string UsStateCode { get; set; }

        [JsonProperty("address1")]
        public string Address1 { get; set; }

        [JsonProperty("address2")]
        public string Address2 { get; set; }

        [JsonProperty("summary")]
        public string Summary { get; set; }

        /// <summary>
        /// Init-only, so code can assign it only during construction or in an object initializer.
        /// </summary>
        [JsonProperty("crmProjectId")]
        public string CrmProjectId { get; init; }

        #region relations

        public ICollection<Solution> Solutions { get; set; }

        [JsonConverter(typeof(JsonTemplatedConverter<ICollection<ProjectLevel>>))]
        public ICollection<ProjectLevel> Levels { get; set; }

        public ICollection<ProfessionalServiceInfo> ProfessionalServices { get; set; }

        #endregion

        #region payload

        /// <summary>
        /// Set-only: a permissions object from JSON is spread into the four flag columns below, and
        /// a null value leaves them untouched. Nothing reads it back as an object.
        /// </summary>
        [JsonProperty("permissions")]
        [NotMapped]
        public Permissions Permissions
        {
            set
            {
                if (value == null)
                    return;
                Editing = value.Editing;
                Deleting = value.Deleting;
                Sharing = value.Sharing;
                Reading = value.Reading;
            }
        }

        [JsonIgnore]
        public bool Editing { get; set; }

        [JsonIgnore]
        public bool Deleting { get; set; }

        [JsonIgnore]
        public bool Sharing { get; set; }

        [JsonIgnore]
        public bool Reading { get; set; }


        /// <summary>
        /// These contact columns are filled by the Person setter; for example,
        /// Person.CountryPhoneCode lands in ContactPhoneCode.
        /// </summary>
        [JsonIgnore]
        public string ContactName { get; set; }
        [JsonIgnore]
        public string ContactPhone { get; set; }
        [JsonIgnore]
        public string ContactPhoneCode { get; set; }
        [JsonIgnore]
        public string ContactEmail { get; set; }

        /// <summary>
        /// Stores the service GUIDs as JSON array text; ProfessionalServicesIds reads and writes
        /// it.
        /// </summary>
        [JsonIgnore]
        public string ProfessionalServicesIdsColumn { get; set; }

        /// <summary>
        /// Recomputed by UpdateHasUnread and cleared by MarkUnSyncedProtected.
        /// </summary>
        [JsonIgnore]
        public bool HasUnread { get; set; }

        /// <summary>
        /// Returns true when any loaded service has status InfoNeeded or at least one new comment,
        /// and stores that result in HasUnread. With no loaded services, whether null or empty, the
        /// result is false.
        /// </summary>
        public bool UpdateHasUnread()
        {
            var enumer = GetLoadedProfessionalServices();
            var res = enumer?.Any(x => x.Status == enProfessionalServiceStatus.InfoNeeded ||
                                       x.NewCommentsCount > 0) ?? false;
            HasUnread = res;
            return res;
        }

        #endregion

        [JsonIgnore]
        [NotMapped]
        public bool IsSolutionsSynced { get; set; }

        [JsonIgnore]
        [NotMapped]
        public bool IsProfessionalServicesSynced { get; set; }

        /// <summary>
        /// Like Permissions, this is set-only: it copies email, name, phone and country phone code
        /// into the Contact columns and ignores null. The person's other fields are dropped.
        /// </summary>
        [NotMapped]
        [JsonProperty("contactPerson")]
        public Person Person
        {
            set
            {
                if (value == null)
                    return;
                ContactEmail = value.Email;
                ContactName = value.Name;
                ContactPhone = value.Phone;
                ContactPhoneCode = value.CountryPhoneCode;
            }
        }

        /// <summary>
        /// Deserialises the ID column on every read; a null or empty column counts as 0.
        /// </summary>
        [JsonIgnore]
        [NotMapped]
        public int ProfessionalServicesCount => ProfessionalServicesIds?.Count ?? 0;

        [JsonIgnore]
        [NotMapped]
        public IList<Guid> ProfessionalServicesIds
        {
            // Each read builds a new list, so adding to the returned list changes nothing. Assign
            // a whole list back to persist it.
            get
            {
                if (!string.IsNullOrEmpty(ProfessionalServicesIdsColumn))
                {
                    return JsonConvert.DeserializeObject<IList<Guid>>(ProfessionalServicesIdsColumn);
                }

                return new List<Guid>();
            }
            set
            {
                // Assigning null keeps the stored IDs unchanged, while an empty list is stored as
                // [].
                if (value == null)
                    return;
                ProfessionalServicesIdsColumn = JsonConvert.SerializeObject(value);
            }
        }

        /// <summary>
        /// Acts as the filter for GetLoadedProfessionalServices; an empty list means no filtering.
        /// </summary>
        [JsonIgnore]
        [NotMapped]
        public List<Guid> LoadedProfessionalServicesIDs { get; set; } = new List<Guid>();

        /// <summary>
        /// Copies the request's identity, address and hierarchy fields. The contact person goes
        /// through the Person setter, so only its email, name, phone and phone code are kept. The
        /// request's ContactPerson must not be null, since the Person constructor reads its fields.
        /// </summary>
        public Project(ProjectRequest projectRequest)
        {
            ID = projectRequest.ID;
            Name = projectRequest.Name;
            City = projectRequest.City;
            State = projectRequest.State;
            Address1 = projectRequest.Address1;
            Address2 = projectRequest.Address2;
            ZipCode = projectRequest.ZipCode;
            CountryCode = projectRequest.CountryCode;
            Summary = projectRequest.Summary;
            Person = new Person(projectRequest.ContactPerson);
            CrmProjectId = projectRequest.CrmProjectID;
            PortfolioCode = projectRequest.PortfolioCode;
            ParentId = projectRequest.ParentID;
        }

        public Project() { }

        /// <summary>
        /// Searches every level of the tree, not only the roots, for the given ID; returns false
        /// when the project has no levels.
        /// </summary>
        public bool IsSubLevel(Guid idLevel)
        {
            var levels = GetAllLevels();

            if (levels == null || !levels.Any())
                return false;
            return levels.Any(x => x.ID == idLevel);
        }

        /// <summary>
        /// Roots are the levels with no ParentLevel, ordered by Left; returns null when Levels is
        /// null.
        /// </summary>
        public IEnumerable<ProjectLevel> GetRootLevels()
        {
            return Levels?.Where(x => x.ParentLevel == null).OrderBy(x => x.Left).Select(x => x);
        }

        /// <summary>
        /// With no filter IDs it returns ProfessionalServices as is, which may be null. Otherwise
        /// it keeps the services whose ID is in the filter: a filter of {A, C} over services A, B
        /// and C yields A and C. A null service collection yields an empty list.
        /// </summary>
        public IEnumerable<ProfessionalServiceInfo> GetLoadedProfessionalServices()
        {
            if (LoadedProfessionalServicesIDs == null || !LoadedProfessionalServicesIDs.Any())
                return ProfessionalServices;

            return ProfessionalServices?.Where(x => LoadedProfessionalServicesIDs.Any(y => y == x.ID)) ??
                   new List<ProfessionalServiceInfo>();
        }

        /// <summary>
        /// Flattens the tree and returns the first level, in depth-first order, whose Solutions
        /// contains a solution with the same ID, or null if there is none. Each visited level's
        /// Solutions must be non-null.
        /// </summary>
        public ProjectLevel GetProjectLevelIDForSolutionIfExists(Solution solution)
        {
            IList<ProjectLevel> allLevels = new List<ProjectLevel>();
            Levels?.ForEach(x => FillAllLevels(x, allLevels));

            if (allLevels != null && allLevels.Any())
            {
                return allLevels.FirstOrDefault(x => x.Solutions.Any(y => y.ID == solution.ID));
            }

            return null;
        }

        /// <summary>
        /// Pre-order flattening: each level is followed by all its descendants before the next
        /// sibling. For example, roots R1 (with child C1) and R2 give R1, C1, R2. No de-duplication
        /// is done.
        /// </summary>
        public IList<ProjectLevel> GetAllLevels()
        {
            IList<ProjectLevel> allLevels = new List<ProjectLevel>();
            Levels?.ForEach(x => FillAllLevels(x, allLevels));
            return allLevels;
        }

        /// <summary>
        /// Recursion depth equals the depth of the level tree.
        /// </summary>
        private void FillAllLevels(ProjectLevel projectLevel, IList<ProjectLevel> projectLevels)
        {
            projectLevels.Add(projectLevel);
            if (projectLevel.Levels == null || !projectLevel.Levels.Any())
                return;

            projectLevel.Levels.ForEach(x => FillAllLevels(x, projectLevels));
        }

        /// <summary>
        /// Calls the base hook directly, bypassing this class's override, so
        /// IsProfessionalServicesSynced and HasUnread keep their values. Apart from the base state,
        /// only the solutions flag is cleared.
        /// </summary>
        public void MarkSolutionsUnsynced()
        {
            base.MarkUnSyncedProtected();
            IsSolutionsSynced = false;
        }

        /// <summary>
        /// Runs the base check first, then writes this project's current ID into each child's
        /// foreign key before verifying that child. This way, children added with the project point
        /// at it.
        /// </summary>
        protected override void VerifyBeforeAddProtected()
        {
            base.VerifyBeforeAddProtected();
            Solutions?.ForEach(x =>
            {
                x.ProjectID = ID;
                x.VerifyBeforeAdd();
            });
            ProfessionalServices?.ForEach(x =>
            {
                x.ProjectIdColumn = ID;
                x.VerifyBeforeAdd();
            });
            Levels?.ForEach(x =>
            {
                x.ProjectId = ID;
                x.VerifyBeforeAdd();
            });
        }

        /// <summary>
        /// Levels are saved only when the base save succeeded and there is at least one level;
        /// solutions and services are not saved here. The result is false if either step fails.
        /// </summary>
        protected override async Task<bool> AddOrUpdateProtected()
        {
            var res = await base.AddOrUpdateProtected();
            if (Levels != null && Levels.Any())
            {
                if (res)
                    res = await _domainEntitiesService.AddOrUpdateItems(Levels);
            }

            return res;
        }

        /// <summary>
        /// The clone shares the same collection instances as the source rather than copies, so
        /// changing a list through one is visible through the other.
        /// </summary>
        protected override ISynchronizable CloneToProtected(ISynchronizable inputClone)
        {
            inputClone = base.CloneToProtected(inputClone);
            if (inputClone is Project project)
            {
                project.LoadedProfessionalServicesIDs = LoadedProfessionalServicesIDs;
                project.ProfessionalServicesIdsColumn = ProfessionalServicesIdsColumn;
                project.Levels = Levels;
                project.Solutions = Solutions;
                project.ProfessionalServices = ProfessionalServices;
                project.HasUnread = HasUnread;
                project.IsSolutionsSynced = IsSolutionsSynced;
                project.IsProfessionalServicesSynced = IsProfessionalServicesSynced;
            }
            return inputClone;
        }

        /// <summary>
        /// Deletes services, then solutions, then root levels, each only while every earlier step
        /// has succeeded; empty collections are skipped. Only the root levels are passed, not the
        /// flattened tree.
        /// </summary>
        protected override async Task<bool> VerifyBeforeDeleteProtected()
        {
            var res = await base.VerifyBeforeDeleteProtected();
            if (ProfessionalServices != null && ProfessionalServices.Any())
            {
                if(res)
                    res = await _domainEntitiesService.DeleteItemsAsync(ProfessionalServices);
            }

            if (Solutions != null && Solutions.Any())
            {
                if (res)
                    res = await _domainEntitiesService.DeleteItemsAsync(Solutions);
            }

            if (Levels != null && Levels.Any())
            {
                if (res)
                    res = await _domainEntitiesService.DeleteItemsAsync(GetRootLevels());
            }

            return res;
        }

        /// <summary>
        /// A full unsync also clears the services flag and HasUnread, which UpdateHasUnread must
        /// then recompute.
        /// </summary>
        protected override void MarkUnSyncedProtected()
        {
            base.MarkUnSyncedProtected();
            IsProfessionalServicesSynced = false;
            HasUnread = false;
        }

        /// <summary>
        /// Shows the name and ID in the debugger.
        /// </summary>
        protected override string GetDebuggerDisplayInformation()
        {
            return $"{Name} {ID}";
        }
    }
}
