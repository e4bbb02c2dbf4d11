/*
 * Search paging payload in which only AdditionalFilters names its JSON key explicitly.
 */
namespace VelvaVan.Standard.Models.Web.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class DirectSearchProductsResponse
    {
        [JsonProperty("additionalFilters")]
        public List<string> AdditionalFilters { get; set; }

        /// <summary>
        /// With no JsonProperty attribute, this and the other lowercase properties use their own
        /// names as JSON keys.
        /// </summary>
        public List<int> options { get; set; }

        public int page { get; set; }

        public List<string> pdpIds { get; set; }

        public int take { get; set; }
    }
}
