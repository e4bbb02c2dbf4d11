/*
 * Holds build settings that Newtonsoft.Json fills by mapping short JSON keys onto the environment,
 * destination, app version and three component versions.
 */
using VelvaVan.Standard.Models.App.Enums;
using Newtonsoft.Json;

namespace VelvaVan.Core.Settings
{
    public record BuildSettings
    {
        [JsonProperty("env")]
        public enEnvironmentType Environment { get; set; }

        [JsonProperty("appversion")]
        public string AppVersion { get; set; }

        /// <summary>
        /// Binding uses only the attribute key, so the JSON must say EJ, not EJComponentVersion.
        /// </summary>
        [JsonProperty("EJ")]
        public string EJComponentVersion { get; set; }

        [JsonProperty("EJFSS")]
        public string EJFSSComponentVersion { get; set; }

        [JsonProperty("FSS")]
        public string FSSComponentVersion { get; set; }

        [JsonProperty("destination")]
        public enDestinationType Destination { get; set; }
    }
}
