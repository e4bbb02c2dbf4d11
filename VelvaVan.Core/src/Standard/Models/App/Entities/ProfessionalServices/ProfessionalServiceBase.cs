/*
 * Shared base for request detail entities. Each detail row is keyed by RequestId and points to its
 * ProfessionalServiceInfo through that same value. Before an add, the base copies RequestId into
 * ID, so the detail row and the request share one key. Saving writes the linked info entity
 * instead of the detail itself.
 */
using VelvaVan.Standard.Models.App.Entities.Bases;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;

namespace VelvaVan.Standard.Models.App.Entities.ProfessionalServices
{
    public abstract class ProfessionalServiceBase : BaseUserEntity
    {
        [JsonIgnore]
        [ForeignKey(nameof(RequestId))]
        public ProfessionalServiceInfo ProfessionalServiceInfo { get; set; }

        /// <summary>
        /// Acts as the foreign key to ProfessionalServiceInfo and, once VerifyBeforeAddProtected
        /// runs, as this entity's own ID.
        /// </summary>
        [JsonIgnore]
        public System.Guid RequestId { get; set; }

        [JsonProperty("originalExternalId")]
        [NotMapped]
        public string OriginalExternalId { get; set;}

        [JsonProperty("externalId")]
        [NotMapped]
        public string ExternalId { get; set; }

        [JsonProperty("ejNumber")]
        [NotMapped]
        public string EJNumber { get; set; }

        public abstract string GetProfessionalServiceTypeTranslation();

        protected override void VerifyBeforeAddProtected()
        {
            // This has to run before base verification so that any checks there see the shared key
            // rather than the detail's previous ID.
            this.ID = this.RequestId;
            this.ProfessionalServiceInfo?.VerifyBeforeAdd();

            base.VerifyBeforeAddProtected();
        }

        protected override Task<bool> AddOrUpdateProtected()
        {
            // Passes the linked info entity, not this detail object, to the domain service.
            return _domainEntitiesService.AddOrUpdateItem<ProfessionalServiceInfo>(this.ProfessionalServiceInfo);
        }
    }
}
