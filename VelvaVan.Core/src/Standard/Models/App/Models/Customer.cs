/*
 * Maps JSON keys to properties through Newtonsoft attributes, so the C# names can differ from the
 * serialized names.
 */
using System;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Models
{
   public class Customer
    {
        [JsonProperty("user")]
        public string UserID { get; set; }
        [JsonProperty("employer")]
        public string Employer { get; set; }
        [JsonProperty("location")]
        public string Location { get; set; }
        /// <summary>
        /// Typed as Object, so the shape of the customers value is not fixed by this class.
        /// </summary>
        [JsonProperty("customers")]
        public Object Customers { get; set; }
        [JsonProperty("userEmail")]
        public string UserEmail { get; set; }
        [JsonProperty("isExternalUser")]
        public bool IsExternalUser { get; set; }

    }
}
