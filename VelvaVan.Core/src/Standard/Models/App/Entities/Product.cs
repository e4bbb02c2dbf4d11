/*
 * Reads products from JSON whose fields may sit at the top level or inside a nested "product"
 * object. Properties not declared on the class land in the extension dictionary. After
 * deserializing, a nested "product" entry is parsed as ProductBase and its fields are copied onto
 * this instance. Before serializing, that entry is dropped so it isn't written out again.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Data.Extensions;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("Products")]
    public class Product : ProductBase
    {
        [JsonExtensionData]
        private IDictionary<string, JToken> _additionalData;

        public Product()
        {
            // Created up front so both callbacks can query it without a null check.
            _additionalData = new Dictionary<string, JToken>();
        }

        [OnSerializing]
        private void OnSeserializing(StreamingContext context)
        {
            if (_additionalData.ContainsKey("product"))
            {
                _additionalData.Remove("product");
            }
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (_additionalData.ContainsKey("product"))
            {
                var product = JsonConvert.DeserializeObject<ProductBase>(_additionalData["product"].ToString());
                if (product != null)
                {
                    IdJson = product.IdJson;
                    Name = product.Name;
                    PDP_URL = product.PDP_URL;
                    PDP_ID = product.PDP_ID;
                    Formula = product.Formula;
                    DefaultProductSize = product.DefaultProductSize;
                    Abbreviations = product.Abbreviations;
                    ProductUnit = product.ProductUnit;
                    ExternalId = product.ExternalId;
                    // DefaultValues and Role keep their top-level values when the nested ones are
                    // null or empty; every other field is overwritten, even with null or zero.
                    DefaultValues = string.IsNullOrEmpty(product.DefaultValues) ? DefaultValues : product.DefaultValues;
                    IsWallMultiplierAvailable = product.IsWallMultiplierAvailable;
                    Role = string.IsNullOrEmpty(product.Role) ? Role : product.Role;
                    TranslationKey = product.TranslationKey;
                }
            }
        }
    }
}
