/*
 * Holds the strings for a restricted-access modal, read from JSON by Newtonsoft.Json through the
 * attribute keys. The four hol_ keys (us, canada, germany, other) each bind to their own string.
 * Any key missing from the JSON leaves its property null.
 */
namespace VelvaVan.Standard.Models.Web.Responses.Translations
{

    public class RestrictAccessModal
    {

        [Newtonsoft.Json.JsonPropertyAttribute("title")]
        public string Title { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("logout")]
        public string Logout { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("paragraph1")]
        public string Paragraph1 { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("hol_us")]
        public string HolUs { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("hol_canada")]
        public string HolCanada { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("hol_germany")]
        public string HolGermany { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("hol_other")]
        public string HolOther { get; set; }
    }

}
