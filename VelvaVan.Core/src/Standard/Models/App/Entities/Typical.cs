/*
 * Typical is a system entry stored in the "Typicals" table, with documents, products and
 * parameters as child collections. Which document types it holds decides its labels and names:
 * IsJALLALIATypical switches the approval and PDF wording to system-trade and UL wording.
 * VerifyBeforeAddProtected gives each child this typical's ID before checking it, and
 * CloneProtected clones each child item. When no parameters exist yet, FillParameters builds them
 * from the primary product's Abbreviations and DefaultValues strings. TypicalsEqualityComparer
 * treats typicals with the same ApprovalNo as equal.
 */
using Newtonsoft.Json;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Data.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("Typicals")]
    public class Typical : BaseUserEntity
    {
        /// <summary>
        /// JSON "Id" lands in this string. The ID stamped onto children in VerifyBeforeAddProtected
        /// is the inherited ID, not this field.
        /// </summary>
        [JsonProperty("Id")]
        public string IdJson { get; set; }

        public string Name { get; set; }

        public string FileName { get; set; }

        public string ApprovalNo { get; set; }

        /// <summary>
        /// Called by SystemTradeOrApprovalTranslation for typicals that are not JALLALIA.
        /// </summary>
        [JsonIgnore]
        public string ApprovalNoText
        {
            get
            {
                // Wood-floor typicals show the attachment label instead of an approval number.
                if (IsWoodFlooTypical)
                {
                    return _translateExtensionService.Translate("fs_s.application.attachment");
                }
                else
                {
                    // A null ApprovalNo still adds the space, so the result is the translated
                    // label followed by a trailing space.
                    return _translateExtensionService.Translate("fs_s.application.approval") + " " + ApprovalNo;
                }
            }
        }

        public string ApprovalSystem { get; set; }

        public string ExternalId { get; set; }

        public string Validity { get; set; }

        public string ProjectName { get; set; }

        [JsonProperty("formulaId")]
        public int FormulaID { get; set; }

        [JsonProperty("formulaUnit")]
        public string FormulaUnit { get; set; }

        [JsonIgnore]
        public Guid SolutionId { get; set; }

        [JsonIgnore, ForeignKey(nameof(SolutionId))]
        public Solution Solution { get; set; }

        [JsonProperty("documents")]
        public ICollection<Document> Documents { get; set; }

        [JsonIgnore]
        public bool IsJALLALIATypical
        {
            get
            {
                // True if any document is a SystemUL or SystemTrade type; this flag drives name
                // lookup and label choice below.
                if (Documents != null)
                    return Documents.Any(x => x.Type == enTypicalDocumentType.SystemUL || x.Type == enTypicalDocumentType.SystemTrade);
                // With no Documents, a typical counts as not JALLALIA, so it takes the approval
                // and typical-PDF wording.
                return false;
            }
        }

        [JsonIgnore]
        public bool IsContainsTradeDocument
        {
            get
            {
                if (Documents != null)
                    return Documents.Any(x => x.Type == enTypicalDocumentType.SystemTrade);
                return false;
            }
        }

        /// <summary>
        /// The type groups here mirror the label pairs below: SystemTrade goes with approval or
        /// attachment PDFs, and SystemUL goes with typical PDFs.
        /// </summary>
        [JsonIgnore]
        public bool IsContainsSystemTradeOrApprovalDocument
        {
            get
            {
                if (Documents != null)
                    return Documents.Any(x => x.Type == enTypicalDocumentType.SystemTrade || x.Type == enTypicalDocumentType.ApprovalPDF || x.Type == enTypicalDocumentType.AttachmentPDF );
                return false;
            }
        }

        [JsonIgnore]
        public bool IsContainsSystemULOrTypicalDocument
        {
            get
            {
                if (Documents != null)
                    return Documents.Any(x => x.Type == enTypicalDocumentType.SystemUL || x.Type == enTypicalDocumentType.TypicalPDF );
                return false;
            }
        }

        [JsonIgnore]
        public bool IsContainsULDocument
        {
            get
            {
                if (Documents != null)
                    return Documents.Any(x => x.Type == enTypicalDocumentType.SystemUL);
                return false;
            }
        }

        /// <summary>
        /// Each product links back through SolutionTypicalsId, which VerifyBeforeAddProtected sets.
        /// FillParameters reads the product whose Role parses to Primary.
        /// </summary>
        [JsonProperty("products")]
        public ICollection<Product> Products { get; set; }

        [NotMapped]
        [JsonIgnore]
        public string SelectedPdpId { get; set; }

        [NotMapped]
        [JsonIgnore]
        public string SelectedProductName { get; set; }

        [NotMapped]
        [JsonProperty("selectedParameters")]
        public OneOfCondition SelectedParameters { get; set; }

        /// <summary>
        /// Untyped, so its runtime type depends on how the JSON was read. It is not stored in the
        /// table.
        /// </summary>
        [NotMapped]
        [JsonProperty("selectedProduct")]
        public object SelectedProduct { get; set; }

        /// <summary>
        /// Starts as an empty list, which is the case FillParameters treats as needing a fill.
        /// </summary>
        [JsonProperty("parameters")]
        public ICollection<InstanceClass> Parameters { get; set; } = new List<InstanceClass>();

        [JsonIgnore]
        public string SystemTradeOrApprovalTranslation
        {
            get
            {
                // A wood-floor typical that is not JALLALIA shows the attachment label through
                // ApprovalNoText.
                return IsJALLALIATypical ? _translateExtensionService.Translate("application.system_trade") : ApprovalNoText;
            }
        }

        [JsonIgnore]
        public string SystemULOrTypicalTranslation
        {

            get
            {
                return IsJALLALIATypical ? _translateExtensionService.Translate("application.system_ul") : _translateExtensionService.Translate("TypicalPDFLabel");
            }
        }

        /// <summary>
        /// These four are not stored or serialized, and only code in the same assembly can set
        /// them.
        /// </summary>
        [JsonIgnore, NotMapped]
        public string SavedSystemTradeOrApprovalDocumentName { get; internal set; }

        [JsonIgnore, NotMapped]
        public string SavedSystemULOrTypicalDocumentName { get; internal set; }

        [JsonIgnore, NotMapped]
        public Document SavedSystemTradeOrApprovalDocument { get; internal set; }

        [JsonIgnore, NotMapped]
        public Document SavedSystemULOrTypicalDocument { get; internal set; }

        /// <summary>
        /// Stamps this typical's ID onto each child before verifying it, so children get their
        /// foreign key before being added.
        /// </summary>
        protected override void VerifyBeforeAddProtected()
        {
            // Children read ID after the base check runs, so they get whatever ID that step
            // leaves.
            base.VerifyBeforeAddProtected();

            Documents?.ForEach(x => { x.TypicalID = ID; x.VerifyBeforeAdd(); });

            Products?.ForEach(x => { x.SolutionTypicalsId = ID; x.VerifyBeforeAdd(); });

            Parameters?.ForEach(x => { x.TypicalId = ID; x.VerifyBeforeAdd(); });
        }

        protected override object CloneProtected(object cloned)
        {
            // Cast with as, so an object that is not a Typical gives null, and the next line
            // throws.
            var clonedTypical = cloned as Typical;

            // Each child collection is cloned item by item; a null collection here throws.
            clonedTypical.Documents = clonedTypical.Documents.Select(x => (Document)x.Clone()).ToList();

            clonedTypical.Products = clonedTypical.Products.Select(x => (Product)x.Clone()).ToList();

            clonedTypical.Parameters = clonedTypical.Parameters.Select(x => (InstanceClass)x.Clone()).ToList();

            // The child lists are replaced before the base clone step receives the object.
            return base.CloneProtected(clonedTypical);
        }

        public string GetTranslatedName()
        {
            // The extension is stripped from the name, e.g. Name "ABC-12.pdf" gives the key
            // "ABC-12".
            var systemTitleTranslationKey = NameWithoutExtension;

            return _translateExtensionService.Translate(systemTitleTranslationKey);
        }

        public string GetTranslatedDescription()
        {
            // For example, ExternalId "77" gives "system_info.77.description", and a null
            // ExternalId gives "system_info..description".
            var systemDescriptionTranslationKey = $"system_info.{ExternalId}.description";

            return _translateExtensionService.Translate(systemDescriptionTranslationKey);
        }

        /// <summary>
        /// An empty Name falls back to a document's name, which can throw as GetNameFromDocuments
        /// describes.
        /// </summary>
        [JsonIgnore]
        public string NameWithoutExtension => Path.GetFileNameWithoutExtension(string.IsNullOrEmpty(Name) ? GetNameFromDocuments() : Name);

        public string GetNameFromDocuments()
        {
            // Throws if Documents is null or holds no document of the required types.
            return IsJALLALIATypical ? Documents.First(x => x.Type == enTypicalDocumentType.SystemUL || x.Type == enTypicalDocumentType.SystemTrade).Name
                         : Documents.First(x => x.Type == enTypicalDocumentType.TypicalPDF || x.Type == enTypicalDocumentType.ApprovalPDF || x.Type == enTypicalDocumentType.AttachmentPDF).Name;
        }

        public void FillParameters()
        {
            try
            {
                // Runs only when there are no parameters yet. A null Parameters would fail at Add,
                // but the exception is caught and logged.
                if (Parameters == null || !Parameters.Any())
                {
                    // Throws if no primary product exists; the catch below logs it and leaves
                    // Parameters partly filled.
                    var config = Products.Where(x => x.RoleEnum == enProductRole.Primary).FirstOrDefault();

                    // A null or empty Abbreviations adds no parameters, and DefaultValues is then
                    // ignored as well.
                    if (!string.IsNullOrEmpty(config.Abbreviations))
                    {
                        // Abbreviations has the form "A=Width;B=Height", which gives parameter
                        // names A and B with those labels. An entry with no '=' throws on index 1.
                        var keyValues = config.Abbreviations.Split(';');

                        foreach (var item in keyValues)
                        {
                            // Only the first two parts are used, so "A=Width=x" gives Name A and
                            // Label Width, and the text after the second '=' is lost.
                            var keyValue = item.Split('=');

                            Parameters.Add(new InstanceClass()
                            {
                                Name = keyValue[0],
                                Label = keyValue[1]
                            });
                        }

                        // DefaultValues are matched to parameters by position, so their order must
                        // follow Abbreviations; for example "=;=5" sets only the second parameter
                        // to 5.
                        var defaultValueCounter = 0;

                        if (config.DefaultValues != null)
                        {
                            var count = config.DefaultValues.Split(';').Length;

                            foreach (var item in config.DefaultValues.Split(';'))
                            {
                                if (defaultValueCounter < count)
                                {
                                    var defaultValue = item.Split('=');

                                    // An entry with nothing before '=' skips its parameter, which
                                    // keeps its current value.
                                    if (string.IsNullOrEmpty(defaultValue[0]))
                                    {
                                        defaultValue[0] = "0";
                                    }
                                    else
                                    {
                                        // The value is the text after '='. The left side is never
                                        // matched against Name, only the position counts. More
                                        // DefaultValues entries than parameters makes ElementAt
                                        // throw, and an entry without '=' throws on index 1. Both
                                        // are caught and logged.
                                        Parameters.ElementAt(defaultValueCounter).Value = defaultValue[1];
                                    }
                                }
                                defaultValueCounter++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a caller cannot tell a partial fill
                // from a full one.
                Pelvilix.Services.LogService.Log(ex, string.Empty, nameof(FillParameters));
            }

        }

        /// <summary>
        /// Filled on first read and never refreshed, so a later change of ExternalId or language
        /// keeps the old list.
        /// </summary>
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
        /// <summary>
        /// Mapped and serialized like the plain properties. When true, ApprovalNoText returns the
        /// attachment label instead of the approval number.
        /// </summary>
        public bool IsWoodFlooTypical { get; set; }

        private IList<string> GetFeatures()
        {
            var featureId = string.Empty;
            var title = string.Empty;

            IList<string> res = new List<string>();

            // At most ten features, indices 0..9, read until the first index with no translation.
            var arrayToITerate = Enumerable.Range(0, 10);

            //has maximum 10 features
            foreach (var i in arrayToITerate)
            {
                // Keyed by ExternalId, unlike ProductBase, which uses the PDP_ID root key.
                featureId = $"system_info.{ExternalId}.features.{i}";

                title = _translateExtensionService.Translate(featureId);

                // The translation is treated as missing when it returns the key itself. If
                // "system_info.77.features.2" comes back unchanged, the list holds only features 0
                // and 1.
                if (string.IsNullOrEmpty(title) || title == featureId)
                {
                    break;
                }

                res.Add(title);
            }
            return res;
        }
    }
    /// <summary>
    /// Typicals are equal when ApprovalNo matches; ApprovalNo values may be null.
    /// </summary>
    public class TypicalsEqualityComparer : IEqualityComparer<Typical>
    {
        public bool Equals(Typical x, Typical y)
        {
            // Two typicals whose ApprovalNo is null count as equal, and a null Typical argument
            // throws.
            return x.ApprovalNo == y.ApprovalNo;
        }

        public int GetHashCode(Typical obj)
        {
            // A constant hash puts every item in one bucket, so Distinct and lookups compare all
            // items linearly, but stay consistent with Equals.
            return 1;
        }
    }
}
