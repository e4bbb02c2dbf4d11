/*
 * Holds labels for non-metallic penetrant kinds, each a string bound by Newtonsoft.Json to its key
 * as the JSON spells it. Absent keys stay null.
 */
using System.Net.Http;
using Newtonsoft.Json;
using VelvaVan.Standard; 
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Web.Responses.Translations;  

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class PenetrantNonmetallic
    {
        [JsonProperty("abs")]
        public string Abs { get; set; }

        [JsonProperty("beverage_line")]
        public string BeverageLine { get; set; }

        [JsonProperty("cpvc")]
        public string Cpvc { get; set; }

        [JsonProperty("cpvc_sprinkler")]
        public string CpvcSprinkler { get; set; }

        [JsonProperty("double_pipe")]
        public string DoublePipe { get; set; }

        [JsonProperty("ent")]
        public string Ent { get; set; }

        [JsonProperty("flexible_nylon")]
        public string FlexibleNylon { get; set; }

        [JsonProperty("frp")]
        public string Frp { get; set; }

        [JsonProperty("frpp")]
        public string Frpp { get; set; }

        [JsonProperty("glass")]
        public string Glass { get; set; }

        [JsonProperty("hdpe")]
        public string Hdpe { get; set; }

        [JsonProperty("micro_duct")]
        public string MicroDuct { get; set; }

        /// <summary>
        /// Read from this section, apart from Penetrant's own "non_metallic" label, so both
        /// sections need a value.
        /// </summary>
        [JsonProperty("non_metallic")]
        public string NonMetallic { get; set; }

        [JsonProperty("ofr")]
        public string Ofr { get; set; }

        /// <summary>
        /// "other_details" also appears in InsulationType and PenetrantStructural. Each is bound
        /// separately, so one translation does not fill the others.
        /// </summary>
        [JsonProperty("other_details")]
        public string OtherDetails { get; set; }

        [JsonProperty("pex")]
        public string Pex { get; set; }

        /// <summary>
        /// Also a key in InsulationType. The two are read from different sections, so one value
        /// does not fill the other.
        /// </summary>
        [JsonProperty("polyethylene")]
        public string Polyethylene { get; set; }

        [JsonProperty("pneumatic_tubing")]
        public string PneumaticTubing { get; set; }

        [JsonProperty("pp")]
        public string Pp { get; set; }

        [JsonProperty("pvc")]
        public string Pvc { get; set; }

        [JsonProperty("pvdf")]
        public string Pvdf { get; set; }

        [JsonProperty("rnc")]
        public string Rnc { get; set; }

        [JsonProperty("xfr")]
        public string Xfr { get; set; }

        /// <summary>
        /// "xfr" and "xfr_pvc" are separate keys, so supplying one leaves the other null.
        /// </summary>
        [JsonProperty("xfr_pvc")]
        public string XfrPvc { get; set; }
    }
}
