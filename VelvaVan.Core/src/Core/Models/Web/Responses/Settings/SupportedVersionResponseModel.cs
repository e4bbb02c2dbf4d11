using Newtonsoft.Json;

namespace VelvaVan.Core.Models.Web.Responses.Settings
{
    /// <summary>
    /// Response to the supported-version check. It says whether an update is required, gives the
    /// "updateUrl" as MarketUrl, and may carry dialog texts under "metaData". When "metaData" is
    /// absent, that property stays null.
    /// </summary>
    public class SupportedVersionResponseModel
    {
        [JsonProperty("updateRequired")]
        public bool IsUpdateRequired { get; set; }

        [JsonProperty("updateUrl")]
        public string MarketUrl { get; set; }

        [JsonProperty("metaData")]
        public SupportedVersionMetaDataResponseModel SupportedVersionMetaDataResponseModel { get; set; }
    }
    /// <summary>
    /// Dialog texts. JSON "cancelCTS" and "updateCTS" map to CancelButton and OkButton.
    /// </summary>
    public class SupportedVersionMetaDataResponseModel
    {
        [JsonProperty("header")]
        public string Header { get; set; }
        [JsonProperty("body")]
        public string Body { get; set; }
        [JsonProperty("cancelCTS")]
        public string CancelButton { get; set; }
        [JsonProperty("updateCTS")]
        public string OkButton { get; set; }
    }
}
