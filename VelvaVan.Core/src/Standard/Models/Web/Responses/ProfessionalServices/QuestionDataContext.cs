/*
 * Extends the question form request with the user as a Person and the customer context, serialized
 * as "user" and "customerContext".
 */
using VelvaVan.Standard.Models.App.Entities;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.ProfessionalServices
{
    public class QuestionDataContext : VelvaVan.Standard.Models.Web.Requests.ProfessionalService.QuestionFormRequest
    {
        [JsonProperty("user")]
        public Person User { get; set; }

        [JsonProperty("customerContext")]
        public App.Models.Customer CustomerContext { get; set; }
    }
}
