/*
 * Joint form payload adding the "__schema" JSON field to what JointFormRequestBase copies.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class JointFormRequest : JointFormRequestBase
    {

        [JsonProperty("__schema")]
        public string Schema { get; set; }

        public JointFormRequest()
        {
        }

        public JointFormRequest(JointEJ joint) : base(joint)
        {
            // Set after the base copy, so it overrides any copied Schema.
            Schema = "ej";
        }
    }
}
