using Newtonsoft.Json;

namespace VelvaVan.Core.Models.Web.Responses
{
    /// <summary>
    /// Paged user listing. Page, page size, total element count and total page count describe the
    /// paging, and Users holds this page's entries. Missing numbers deserialize to 0, and a missing
    /// "users" array leaves Users null.
    /// </summary>
    public class IDMModel
    {
        [JsonProperty(PropertyName = "page")]
        public int Page { get; set; }
        [JsonProperty(PropertyName = "page_size")]
        public int PageSize { get; set; }
        [JsonProperty(PropertyName = "total_elements")]
        public int TotalElements { get; set; }
        [JsonProperty(PropertyName = "total_pages")]
        public int TotalPages { get; set; }
        [JsonProperty(PropertyName = "users")]
        public IdmUser[] Users { get; set; }
    }

    /// <summary>
    /// Each user maps logon_id, country_of_residence and uid onto string properties.
    /// </summary>
    public class IdmUser
    {
        [JsonProperty(PropertyName = "logon_id")]
        public string LogonId { get; set; }
        [JsonProperty(PropertyName = "country_of_residence")]
        public string CountryOfResidence { get; set; }
        [JsonProperty(PropertyName = "uid")]
        public string Uid { get; set; }
    }
}
