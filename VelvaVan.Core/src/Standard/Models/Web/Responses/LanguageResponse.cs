/*
 * Language entry read from the language and name keys and shaped for a picker through
 * IPickerItemModel and ISelectable. Option, Value and ValueOld each return the Language code
 * unchanged, and AutomationId is built from Option. Every member besides Language and Name is
 * marked JsonIgnore, so only those two keys are read and written as JSON. DisplayValue is the only
 * member that reaches outside the object: it reads the language constants and resolves a
 * translation service to build its label.
 */
namespace VelvaVan.Standard.Models.Web.Responses
{
    using System;
    using System.Linq;
    using VelvaVan.Standard.Models.App.Enums;
    using VelvaVan.Standard.Models.Contracts;
    using Newtonsoft.Json;
    using Pelvilix.Data.Constants;
    using Pelvilix.Data.Models;
    using Pelvilix.Enums;
    using Pelvilix.Models.Contracts;
    using Pelvilix.Services;
    using Pelvilix.Services.Contracts;

    public class LanguageResponse : IPickerItemModel, ISelectable
    {
        [JsonProperty("language")]
        public string Language { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// JsonIgnore keeps this alias of Language out of the JSON, so the language code is not
        /// written twice.
        /// </summary>
        [JsonIgnore]
        public string Option
        {
            get
            {
                return this.Language;
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }

        [JsonIgnore]
        public string DisplayValue
        {
            // The constants lookup and the service resolution both run on every read, because
            // nothing caches the label.
            get
            {
                // German is matched by comparing Language with the two-letter ISO code listed for
                // enLanguage.German; First throws if that entry is missing.
                if (this.Language != Constants.Languages().First(x => x.Language == enLanguage.German).TwoLetterIso)
                {
                    // Languages other than German get their label from the translation service
                    // under the key fs_s.profile. followed by the code, so a Language of fr is
                    // looked up as fs_s.profile.fr.
                    return DependencyService.Instance.Get<ITranslateExtensionService>(enDependencyFetchTarget.GlobalInstance)
                                   .Translate("fs_s.profile." + this.Language);
                }

                // German gets a fixed bilingual label instead of a translated one.
                return "German - Deutsch";
            }
        }

        [JsonIgnore]
        public string Value
        {
            get
            {
                return this.Language;
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }

        [JsonIgnore]
        public string ValueOld
        {
            get
            {
                return this.Language;
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }

        [JsonIgnore]
        public bool IsSelected
        {
            get
            {
                throw new System.NotImplementedException();
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// AutomationId is built from Option, so a Language of en gives ID_en.
        /// </summary>
        public string AutomationId => "ID_" + this.Option;
    }
}
