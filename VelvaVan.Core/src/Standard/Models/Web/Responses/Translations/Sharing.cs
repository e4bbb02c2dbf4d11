/*
 * Holds the strings of the sharing dialog, bound from JSON by Newtonsoft.Json using the key in
 * each attribute. Sharing only wraps a modal key whose object fills SharingModal, so Sharing.Modal
 * is null, and its strings cannot be reached, when that key is missing. SharingModal keeps every
 * entry as a plain string, including days, downloads and expires_in, which hold text rather than
 * counts.
 */
namespace VelvaVan.Standard.Models.Web.Responses.Translations
{

    using Newtonsoft.Json;

    public class Sharing
    {
        [Newtonsoft.Json.JsonPropertyAttribute("modal")] public SharingModal Modal { get; set; }
    }

    public class SharingModal
    {
        [Newtonsoft.Json.JsonPropertyAttribute("share_item")] public string ShareItem { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("url")] public string Url { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("email")] public string Email { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("add_expiry")] public string AddExpiry { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("expires_in")] public string ExpiresIn { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("days")] public string Days { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("downloads")] public string Downloads { get; set; }

        /// <summary>
        /// yes and no are two separate label strings; nothing in this type maps them to a boolean.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("yes")] public string Yes { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("no")] public string No { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("copy_url")] public string CopyUrl { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("copy")] public string Copy { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("delete_link")] public string DeleteLink { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("inside")] public string Inside { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("share")] public string Share { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("enter_email")] public string EnterEmail { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("viewer")] public string Viewer { get; set; }

        /// <summary>
        /// viewer, editor and owner are three role labels bound independently, so a role missing
        /// from the JSON gives null for that label only.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("editor")] public string Editor { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("owner")] public string Owner { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("sharing_note")] public string SharingNote { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("user")] public string User { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("role")] public string Role { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("children")] public string Children { get; set; }
    }

}
