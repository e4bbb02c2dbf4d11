/*
 * Shapes a solution typical for JSON. SolutionTypicalRequest adds a "details" object to the fields
 * inherited from SolutionTypicalsBase, and TypicalRequest fills that object from a Typical entity
 * plus a market ID and a primary product page ID from the caller. Nested documents, products and
 * parameters become their own request types, and the selected product and parameters are converted
 * only when present.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using VelvaVan.Standard.Models.Web.Bases;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Data.Models.Web.Converters;
using System.Linq;

namespace VelvaVan.Standard.Models.Web.Requests.Solutions
{
    public class SolutionTypicalRequest : SolutionTypicalsBase
    {
        [JsonProperty(PropertyName = "details")]
        public TypicalRequest Details { get; set; }
    }

    public class TypicalRequest
    {
        [JsonProperty(PropertyName = "approvalNo")]
        public string ApprovalNo { get; set; }

        [JsonProperty(PropertyName = "approvalSystem")]
        public string ApprovalSystem { get; set; }

        [JsonProperty(PropertyName = "externalId")]
        public string ExternalID { get; set; }

        [JsonProperty(PropertyName = "formulaId")]
        public int FormulaID { get; set; }

        [JsonProperty(PropertyName = "formulaUnit")]
        public string FormulaUnit { get; set; }

        [JsonProperty(PropertyName = "marketId")]
        public int MarketID { get; set; }

        [JsonProperty(PropertyName = "documents")]
        public IEnumerable<DocumentRequest> Documents { get; set; }

        [JsonProperty(PropertyName = "products")]
        public IEnumerable<ProductRequest> Products { get; set; }

        [JsonProperty(PropertyName = "parameters")]
        public IEnumerable<ParameterRequest> Parameters { get; set; }

        [JsonProperty(PropertyName = "selectedParameters")]
        public Data.Models.Web.Requests.Solutions.OneOfConditionRequest SelectedParameters { get; set; }

        [JsonProperty(PropertyName = "selectedProduct")]
        public ProductRequest SelectedProduct { get; set; }

        [JsonProperty(PropertyName = "primaryPdpId")]
        public string PrimaryPdpId { get; set; }

        /// <summary>
        /// Scalar fields are copied directly; marketID and primaryPdpId come from the caller, not
        /// from the typical.
        /// </summary>
        public TypicalRequest(Typical typicals, int marketID, string primaryPdpId)
        {
            ApprovalNo = typicals.ApprovalNo;
            ApprovalSystem = typicals.ApprovalSystem;
            ExternalID = typicals.ExternalId;
            FormulaID = typicals.FormulaID;
            FormulaUnit = typicals.FormulaUnit;
            MarketID = marketID;
            // These Select calls are deferred, so the wrappers are built each time the sequences
            // are enumerated, for example during serialization, from whatever the typical's
            // collections hold at that time. A null collection throws here right away.
            Documents = typicals.Documents.Select(x => new DocumentRequest(x));
            Products = typicals.Products.Select(x => new ProductRequest(x));
            Parameters = typicals.Parameters.Select(x => new ParameterRequest(x));
            // Because of the as cast, a selected product that is null or is not a Product becomes
            // null here rather than throwing.
            SelectedProduct = typicals.SelectedProduct as Product == null ? null : new ProductRequest(typicals.SelectedProduct as Product);
            // A null selection stays null; otherwise it is converted into a OneOfConditionRequest.
            SelectedParameters = typicals.SelectedParameters == null ? null : new Data.Models.Web.Requests.Solutions.OneOfConditionRequest(typicals.SelectedParameters);
            PrimaryPdpId = primaryPdpId;
        }
    }
}
