/*
 * Holds labels for rating options, bound by Newtonsoft.Json to snake_case keys. Absent keys stay
 * null.
 */
using System.Net.Http;
using Newtonsoft.Json;
using VelvaVan.Standard; 
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Web.Responses.Translations;  

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class RatingType
    {
        [JsonProperty("f_rating_other_descr")]
        public string FRatingOtherDescr { get; set; }

        [JsonProperty("other")]
        public string Other { get; set; }

        [JsonProperty("rating_0")]
        public string Rating0 { get; set; }

        [JsonProperty("rating_1")]
        public string Rating1 { get; set; }

        [JsonProperty("rating_2")]
        public string Rating2 { get; set; }

        /// <summary>
        /// "rating_1_2" is its own key, distinct from "rating_1" and "rating_2". The underscore in
        /// the property name keeps the two digits apart.
        /// </summary>
        [JsonProperty("rating_1_2")]
        public string Rating1_2 { get; set; }

        [JsonProperty("rating_3")]
        public string Rating3 { get; set; }

        [JsonProperty("rating_4")]
        public string Rating4 { get; set; }

        [JsonProperty("rating_equal_f_t")]
        public string RatingEqualFT { get; set; }

        [JsonProperty("t_rating_other_descr")]
        public string TRatingOtherDescr { get; set; }
    }
}
