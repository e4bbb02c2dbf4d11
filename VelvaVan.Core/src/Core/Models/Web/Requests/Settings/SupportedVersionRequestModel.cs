using Newtonsoft.Json;

namespace VelvaVan.Core.Models.Web.Requests.Settings
{
    /// <summary>
    /// Body for a supported-version check: app version, device platform and country code.
    /// CountryCode is sent as "userCountryCode".
    /// </summary>
    public class SupportedVersionRequestModel
    {
        [JsonProperty("appVersion")]
        public string AppVersion { get; set; }

        [JsonProperty("devicePlatform")]
        public string DevicePlatform { get; set; }

        [JsonProperty("userCountryCode")]
        public string CountryCode { get; set; }
    }
}
