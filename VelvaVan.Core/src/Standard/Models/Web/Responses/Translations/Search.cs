/*
 * Holds the strings for the search page and its filter panel, bound from JSON by Newtonsoft.Json
 * through the attribute keys. Search nests a Filters object under filters and an EntitiesClass
 * object under search-result, and Filters nests a TimeRange under time_range. Each nested property
 * stays null when its key is absent, so a path such as Search.Filters.TimeRange needs a null check
 * at each step.
 */
namespace VelvaVan.Standard.Models.Web.Responses.Translations
{

    public class Search
    {

        [Newtonsoft.Json.JsonPropertyAttribute("no_items_found")]
        public string NoItemsFound { get; set; }

        /// <summary>
        /// filters-header uses a hyphen, while Filters has a separate filters_headers key with an
        /// underscore; the two are different keys and bind independently.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("filters-header")]
        public string FiltersHeader { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("filters")]
        public Filters Filters { get; set; }

        /// <summary>
        /// The JSON key is search-result but the property type is EntitiesClass, so this JSON
        /// object must have EntitiesClass's shape to bind.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("search-result")]
        public EntitiesClass SearchResult { get; set; }
    }

    public class Filters
    {

        [Newtonsoft.Json.JsonPropertyAttribute("projects")]
        public string Projects { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("documents")]
        public string Documents { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("solutions")]
        public string Solutions { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("psrequests")]
        public string Psrequests { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("filters_headers")]
        public string FiltersHeaders { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("system_actions")]
        public string SystemActions { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("user_actions")]
        public string UserActions { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("status_changes")]
        public string StatusChanges { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("content_changes")]
        public string ContentChanges { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("sharing_changes")]
        public string SharingChanges { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("errors_failures")]
        public string ErrorsFailures { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("time_period")]
        public string TimePeriod { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("time_range")]
        public TimeRange TimeRange { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("apply_button")]
        public string ApplyButton { get; set; }
    }

}
