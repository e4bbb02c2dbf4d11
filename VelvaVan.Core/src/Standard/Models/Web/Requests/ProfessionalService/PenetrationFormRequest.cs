/*
 * Adds the "__schema" field to the inherited penetration fields. The copying constructor sets it
 * to "ej" after the base copy, which overwrites any value copied by name.
 */
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class PenetrationFormRequest : PenetrationFormRequestBase
    {
        [JsonProperty("__schema")]
        public string Schema { get; set; }

        public PenetrationFormRequest()
        {
        }

        public PenetrationFormRequest(PenetrationEJ penetration) : base(penetration)
        {
            Schema = "ej";
        }
    }
}
