/*
 * Holds a product's stored fields and builds translated texts from them. Setting PDP_ID also
 * derives the root translation key, so the title, description and feature texts all look up keys
 * under fs_technical_info.products.{PDP_ID}. Until PDP_ID is set, that root is null. GetName and
 * Features compute their results once and then cache them in fields.
 */
using Newtonsoft.Json;
using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelvaVan.Standard.Models.App.Entities
{
    public class ProductBase : BaseUserEntity
    {
        const string titleSuffix = ".title";


        [JsonProperty("Id"), Column("IdJson")]
        public int IdJson { get; set; }

        public string Name { get; set; }

        string _name;
        /// <summary>
        /// When Name contains any entry of ProductsWithWrongNames, the first such entry is returned
        /// instead of the full name. The result is cached, so later changes to Name are not seen.
        /// </summary>
        public string GetName() => _name ?? (_name = (CommonConstants.ProductsWithWrongNames().FirstOrDefault(x => Name.Contains(x)) ?? Name));

        public string GetTranslatedName()
        {
            return _translateExtensionService.Translate(_rootTranslationKey + titleSuffix);
        }

        [JsonIgnore]
        public string TranslatedDescription
        {
            get
            {
                // Collapses doubled single quotes from the translation into one, so "it''s"
                // becomes "it's".
                return GetTransaltedDescription().Replace("\'\'", "'");
            }
        }

        private string GetTransaltedDescription()
        {
            return _translateExtensionService.Translate(_rootTranslationKey + ".descr");
        }

        /// <summary>
        /// JSON alias read and written as "pdpId" that forwards to PDP_ID and is not stored as a
        /// column; PDP_URLNew does the same for "pdpUrl".
        /// </summary>
        [JsonProperty("pdpId"), NotMapped]
        public string PDP_IDNew { get => PDP_ID; set => PDP_ID = value; }

        private string _rootTranslationKey;

        private string _PDP_ID;
        public string PDP_ID
        {
            get
            {
                return _PDP_ID;
            }
            set
            {
                _PDP_ID = value;
                // For example, PDP_ID "A12" gives the root key fs_technical_info.products.A12 and
                // the title key fs_technical_info.products.A12.title.
                _rootTranslationKey = $"fs_technical_info.products.{PDP_ID}";
            }
        }

        [JsonProperty("pdpUrl"), NotMapped]
        public string PDP_URLNew { get => PDP_URL; set => PDP_URL = value; }

        public string PDP_URL { get; set; }

        public string Formula { get; set; }

        public string DefaultProductSize { get; set; }

        public string Abbreviations { get; set; }

        public string ProductUnit { get; set; }

        public int ExternalId { get; set; }

        public string DefaultValues { get; set; }

        public Nullable<bool> IsWallMultiplierAvailable { get; set; }

        public string Role { get; set; }

        [JsonIgnore, NotMapped]
        public enProductRole RoleEnum
        {
            get
            {
                var value = enProductRole.None;

                Enum.TryParse(Role, out value);

                return value;
            }
        }

        [JsonIgnore]
        public Guid SolutionTypicalsId { get; set; }

        [JsonIgnore, ForeignKey(nameof(SolutionTypicalsId))]
        public Typical Typical { get; set; }

        [JsonProperty(nameof(TranslationKey))]
        public string TranslationKey { get; set; }

        IList<string> _Features;
        [JsonIgnore]
        public IList<string> Features
        {
            get
            {
                if (_Features != null)
                {
                    return _Features;
                }

                _Features = GetFeatures();

                return _Features;
            }
        }

        private IList<string> GetFeatures()
        {
            string featureId = string.Empty;
            string title = $"{_rootTranslationKey}.features.";
            string translatedTitle = string.Empty;

            IList<string> res = new List<string>();

            //has maximum 10 features
            for (int i = 0; i < 10; i++)
            {
                // Keys run from fs_technical_info.products.{PDP_ID}.features.0 up to .9, so at
                // most ten features are read.
                featureId = $"{title}{i}";

                translatedTitle = _translateExtensionService.Translate(featureId);

                // A translation that comes back empty or equal to its own key counts as missing.
                // The first gap ends the list, so features after a gap are never read.
                if (string.IsNullOrEmpty(translatedTitle) || translatedTitle == featureId)
                {
                    break;
                }

                res.Add(translatedTitle);
            }
            return res;
        }
    }
}
