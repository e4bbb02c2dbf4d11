/*
 * Extends the steel protection form request with the user as a Person and the customer context,
 * serialized as "user" and "customerContext".
 */
using VelvaVan.Standard.Models.App.Entities;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.ProfessionalServices
{
    public class SteelProtectionDataContext : VelvaVan.Standard.Models.Web.Requests.ProfessionalService.SteelProtectionFormRequest
    {
        [JsonProperty("user")]
        public Person User { get; set; }

        [JsonProperty("customerContext")]
        public App.Models.Customer CustomerContext { get; set; }
    }
}
