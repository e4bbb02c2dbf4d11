/*
 * Holds the labels of the settings menu, bound from JSON by Newtonsoft.Json through the attribute
 * keys. Every member is a string except failed_requests, which must be a JSON object that fills
 * SettingsMenuFailedRequests.
 */
namespace VelvaVan.Standard.Models.Web.Responses.Translations
{

    public class SettingsMenu
    {
        [Newtonsoft.Json.JsonPropertyAttribute("settings")] public string Settings { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("agreement")] public string Agreement { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("notices")] public string Notices { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("policy")] public string Policy { get; set; }

        /// <summary>
        /// This is the only hyphenated key in the type; the others use underscores, and the JSON
        /// must spell data-sub-processors the same way for it to bind.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("data-sub-processors")] public string DataSubProcessors { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("personal_settings")] public string PersonalSettings { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("notifications")] public string Notifications { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("licenses")] public string Licenses { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("logout")] public string Logout { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("orion_settings")] public string OrionSettings { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("failed_requests")] public SettingsMenuFailedRequests FailedRequests { get; set; }
    }

    public class SettingsMenuFailedRequests
    {
        /// <summary>
        /// A single string under the key mo; it is null if the failed_requests object lacks that
        /// key.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("mo")] public string Mo { get; set; }
    }

}
