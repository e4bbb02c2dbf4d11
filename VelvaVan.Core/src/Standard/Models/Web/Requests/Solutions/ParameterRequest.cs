/*
 * Turns an InstanceClass into a parameter payload by copying its scalar fields once at
 * construction. When the source has validation rules, they are wrapped in a ValidationRequest.
 * Later changes to the source are not reflected.
 */
using VelvaVan.Standard.Models.App.Entities;
using System;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests.Solutions
{
    public class ParameterRequest
    {
        #region Constructors

        public ParameterRequest(InstanceClass instanceClass)
        {
            ID = instanceClass.IdJson;
            Name = instanceClass.Name;
            Default = instanceClass.Default;
            Label = instanceClass.Label;
            Unit = instanceClass.Unit;
            Tier = instanceClass.Tier;
            Type = instanceClass.Type;
            Order = instanceClass.Order;
            Value = instanceClass.Value;
            MaskedValue = instanceClass.MaskedValue;
            // Validation stays null when the source has none, so under default null handling it
            // serializes as "validation": null rather than as an empty object.
            if (instanceClass.Validation != null)
            {
                Validation = new ValidationRequest(instanceClass.Validation);
            }
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Assigned from instanceClass.IdJson into an int, so the id is sent as a JSON number.
        /// </summary>
        [JsonProperty("id")]
        public int ID { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("default")]
        public string Default { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("unit")]
        public string Unit { get; set; }

        [JsonProperty("tier")]
        public int Tier { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("order")]
        public int Order { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        /// <summary>
        /// The key is all lowercase, unlike the camelCase keys around it.
        /// </summary>
        [JsonProperty("maskedvalue")]
        public string MaskedValue { get; set; }

        [JsonProperty("validation")]
        public ValidationRequest Validation { get; set; }

        #endregion Public Properties
    }
}
