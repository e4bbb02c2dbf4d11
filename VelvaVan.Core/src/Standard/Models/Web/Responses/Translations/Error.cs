/*
 * Groups error-message text: two flat strings plus nested Generic and Text objects, which
 * Newtonsoft.Json fills from the matching JSON sub-objects. Any absent sub-object stays null.
 */
using System.Net.Http;
using Newtonsoft.Json;
using VelvaVan.Standard; 
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Web.Responses.Translations;  

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class Error
    {
        [JsonProperty("email_address")]
        public string EmailAddress { get; set; }

        [JsonProperty("generic")]
        public Generic Generic { get; set; }

        [JsonProperty("email_not_recognized")]
        public string EmailNotRecognized { get; set; }

        [JsonProperty("text")]
        public Text Text { get; set; }
    }
}
