/*
 * Maps a Validation entity to JSON bounds and flags; a field that is null on the entity is written
 * as null rather than a default.
 */
using Newtonsoft.Json;
using VelvaVan.Standard.Models.App.Entities;

namespace VelvaVan.Standard.Models.Web.Requests.Solutions
{
    public class ValidationRequest
    {
        [JsonProperty(PropertyName = "max")]
        public int? Max { get; set; }

        [JsonProperty(PropertyName = "min")]
        public int? Min { get; set; }

        [JsonProperty(PropertyName = "params")]
        public object Params { get; set; }

        [JsonProperty(PropertyName = "readonly")]
        public bool? Readonly { get; set; }

        [JsonProperty(PropertyName = "required")]
        public bool? Required { get; set; }

        /// <summary>
        /// Params is copied by reference as an object, so its JSON shape is whatever the validation
        /// holds. A null validation throws.
        /// </summary>
        public ValidationRequest(Validation validation)
        {
            Max = validation.Max;
            Min = validation.Min;
            Params = validation.Params;
            Readonly = validation.Readonly;
            Required = validation.Required;
        }
    }
}
