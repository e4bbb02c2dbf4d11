/*
 * Request body that sends a list of filter id strings under the JSON key filterIds.
 */
namespace VelvaVan.Data.Models.Web.Requests
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    public class PostSeconaryFiltersRequest
    {
        [JsonProperty("filterIds")]
        public List<string> Filters { get; set; }
    }
}
