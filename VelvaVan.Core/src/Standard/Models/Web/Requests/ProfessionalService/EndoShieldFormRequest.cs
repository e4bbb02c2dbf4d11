/*
 * EndoShield form payload adding a "__schema" JSON field to the fields EndoShieldFormRequestBase
 * fills.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class EndoShieldFormRequest: EndoShieldFormRequestBase
    {
        [JsonProperty("__schema")]
        public string Schema { get; set; }

        public EndoShieldFormRequest()
        {
        }

        public EndoShieldFormRequest(EndoShieldEJ endoShield) : base(endoShield)
        {
            // Runs after the base copy, so "ej" wins over any copied Schema.
            Schema = "ej";
        }
    }
}
