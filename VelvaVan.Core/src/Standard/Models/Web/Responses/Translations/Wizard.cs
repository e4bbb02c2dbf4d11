/*
 * Property bags that Newtonsoft.Json fills from JSON. Wizard holds four top-level strings and
 * nests Progress, Cookie and WizardFailedRequests, each bound to its key by JsonProperty. Absent
 * keys leave strings, or whole nested objects, null, and unknown keys are ignored unless the
 * serializer is set otherwise. FSSelectorPSEJ18nTranslationModel stands apart and only wraps an Ej
 * object under the ej key.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class Wizard
    {
        [JsonProperty("title")]
        public string Title { get; set; }
        
        [JsonProperty("apply")]
        public string Apply { get; set; }
        
        [JsonProperty("accept")]
        public string Accept { get; set; }
        
        [JsonProperty("logout")]
        public string Logout { get; set; }
        
        /// <summary>
        /// Progress, Cookie and FailedRequests are separate objects, so each can be null on its own
        /// when its key is absent, and callers must check before reading their members.
        /// </summary>
        [JsonProperty("progress")]
        public Progress Progress { get; set; }
        
        [JsonProperty("cookie")]
        public Cookie Cookie { get; set; }
        
        [JsonProperty("failed_requests")]
        public WizardFailedRequests FailedRequests { get; set; }
    }

    public class Cookie
    {
        [JsonProperty("title")]
        public string Title { get; set; }
        
        [JsonProperty("submit")]
        public string Submit { get; set; }
    }
    
    public class WizardFailedRequests
    {
        [JsonProperty("eula")]
        public string Eula { get; set; }
        
        [JsonProperty("countries")]
        public string Countries { get; set; }
        
        [JsonProperty("mo")]
        public string Mo { get; set; }
    }
    
    /// <summary>
    /// Holds the step titles as independent strings, and no field records an order among them.
    /// </summary>
    public class Progress
    {
        [JsonProperty("settings_step_title")]
        public string SettingsStepTitle { get; set; }
    
        [JsonProperty("eula_step_title")]
        public string EulaStepTitle { get; set; }
        
        [JsonProperty("privacy_step_title")]
        public string PrivacyStepTitle { get; set; }
        
        [JsonProperty("cookies_step_title")]
        public string CookiesStepTitle { get; set; }
    }
    
    public class FSSelectorPSEJ18nTranslationModel
    {
        [JsonProperty("ej")]
        public Ej Ej { get; set; }
    }
}
