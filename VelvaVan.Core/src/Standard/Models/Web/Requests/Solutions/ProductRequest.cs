/*
 * Maps a Product entity to the JSON shape used for products in solution requests, renaming fields
 * such as the product page URL and ID to "pdpUrl" and "pdpId".
 */
using VelvaVan.Standard.Models.App.Entities;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests.Solutions
{
    public class ProductRequest
    {
        /// <summary>
        /// ID is typed as object and takes the product's IdJson value as it is, so its JSON form
        /// follows that value's type.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public object ID { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "defaultProductSize")]
        public string DefaultProductSize { get; set; }

        [JsonProperty(PropertyName = "pdpUrl")]
        public string ProductURL { get; set; }

        [JsonProperty(PropertyName = "pdpId")]
        public string ProductIDKey { get; set; }

        [JsonProperty(PropertyName = "formula")]
        public string Formula { get; set; }

        [JsonProperty(PropertyName = "abbreviations")]
        public string Abbreviations { get; set; }

        [JsonProperty(PropertyName = "translationKey")]
        public string TranslationKey { get; set; }

        [JsonProperty(PropertyName = "productUnit")]
        public string ProductUnit { get; set; }

		[JsonProperty(PropertyName = "productVariant")]
		public string ProductVariant { get; set; }

		[JsonProperty(PropertyName = "itemNumber")]
		public string ItemNumber { get; set; }

		[JsonProperty(PropertyName = "packageSize")]
		public string PackageSize { get; set; }

        [JsonProperty(PropertyName = "role")]
        public string Role { get; set; }

        /// <summary>
        /// This is nullable, so an unknown availability serializes as null instead of false.
        /// </summary>
        [JsonProperty(PropertyName = "isWallMultiplierAvailable")]
        public bool? IsWallMultiplierAvailable { get; set; }

        /// <summary>
        /// The constructor copies each value straight from the product with no conversion, so null
        /// fields on the product stay null here. A null product throws on the first read.
        /// </summary>
        public ProductRequest(Product product)
        {
            ID = product.IdJson;
            Name = product.Name;
            DefaultProductSize = product.DefaultProductSize;
			ProductURL = product.PDP_URL;
            ProductIDKey = product.PDP_ID;
            Formula = product.Formula;
            Abbreviations = product.Abbreviations;
            TranslationKey = product.TranslationKey;
            ProductUnit = product.ProductUnit;
            Role = product.Role;
            IsWallMultiplierAvailable = product.IsWallMultiplierAvailable;
        }
    }
}
