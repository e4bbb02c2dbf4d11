// Stand-in for the fire-stop selector backend: the data it works on, in memory, loaded from data/search.json
// (the search tree of each workflow region: guided-search steps, products, typical solutions with their
// documents, secondary filters) and data/formulas.json (the products' conditions and formulas), together
// with the tracking calls the app made.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelvaVan.Data.Models.App.Search;
using VelvaVan.Data.Models.Web.Responses;
using VelvaVan.Data.Models.Web.Responses.Solutions;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Search;

namespace Backend
{
    public class Selector
    {
        #region Properties

        /// <summary>
        /// Tree id per workflow region in lower case (us, ca, de).
        /// </summary>
        public Dictionary<string, string> Regions { get; set; }

        public Dictionary<string, SearchTree> Trees { get; set; }

        /// <summary>
        /// Conditions per product (pdpId).
        /// </summary>
        public Dictionary<string, ConditionResponse> Conditions { get; set; }

        public List<SeedFormula> Formulas { get; set; }

        /// <summary>
        /// The tracking calls, in order.
        /// </summary>
        public List<TrackedCall> Tracked { get; } = new List<TrackedCall>();

        #endregion

        #region Methods

        /// <summary>
        /// A document's ExternalUrl that starts with "/" is a path on this backend (address).
        /// </summary>
        public static Selector Load(string folder, string address)
        {
            var selector = JsonConvert.DeserializeObject<Selector>(File.ReadAllText(Path.Combine(folder, "search.json")));
            JsonConvert.PopulateObject(File.ReadAllText(Path.Combine(folder, "formulas.json")), selector);

            foreach (var tree in selector.Trees.Values)
            {
                foreach (var seed in tree.Typicals)
                {
                    seed.Typical.Products = seed.Products.Select(x => tree.Products.First(p => p.Product.IdJson == x.Id).Product.WithRole(x.Role)).ToList();
                    foreach (var document in seed.Typical.Documents.Where(x => x.ExternalUrl?.StartsWith("/", StringComparison.Ordinal) == true))
                        document.ExternalUrl = address + document.ExternalUrl;
                }
            }

            return selector;
        }

        /// <summary>
        /// The tree of a region, or the tree of that id; null for neither.
        /// </summary>
        public SearchTree Tree(string regionOrTreeId)
        {
            var id = Regions.TryGetValue(regionOrTreeId.ToLowerInvariant(), out var treeId) ? treeId : regionOrTreeId;
            return Trees.TryGetValue(id, out var tree) ? tree : null;
        }

        public IEnumerable<Typical> AllTypicals()
        {
            return Trees.Values.SelectMany(x => x.Typicals).Select(x => x.Typical);
        }

        #endregion
    }

    public class SearchTree
    {
        /// <summary>
        /// The root steps. A step's Options are its choices, and a choice's Options are the steps
        /// that follow it; a choice with none ends the guided search.
        /// </summary>
        public List<GuidedSearchStepData> Steps { get; set; }

        public List<SeedProduct> Products { get; set; }

        public List<SeedTypical> Typicals { get; set; }

        public List<AdditionalFilters> Filters { get; set; }

        /// <summary>
        /// A product passes when it is in every selected filter (by value); no selection passes all.
        /// </summary>
        public bool PassesFilters(string pdpId, IEnumerable<string> values)
        {
            var filters = Filters.SelectMany(x => x.Filters).ToList();
            return (values ?? Enumerable.Empty<string>()).All(value => filters.Any(x => x.Value == value && x.Products.Contains(pdpId)));
        }
    }

    /// <summary>
    /// Where a product or typical is found: under every option it lists, and for each numeric input
    /// (by its id) within the range [min, max].
    /// </summary>
    public class SeedFit
    {
        public List<string> Options { get; set; } = new List<string>();

        public Dictionary<int, int[]> Inputs { get; set; } = new Dictionary<int, int[]>();

        public bool Fits(IEnumerable<string> options, IEnumerable<InputOption> inputs)
        {
            return options.All(Options.Contains) &&
                   inputs.All(x => Inputs.TryGetValue(x.Id, out var range) && x.Value >= range[0] && x.Value <= range[1]);
        }
    }

    public class SeedProduct : SeedFit
    {
        public Product Product { get; set; }
    }

    public class SeedTypical : SeedFit
    {
        public Typical Typical { get; set; }

        /// <summary>
        /// The typical's products by id, each with its role in the system.
        /// </summary>
        public List<ProductReference> Products { get; set; }
    }

    public class ProductReference
    {
        public int Id { get; set; }

        public string Role { get; set; }
    }

    /// <summary>
    /// A formula of a product (pdpId), resolved for the conditions it is written for: one of the
    /// oneOf condition values, or one of the typicals.
    /// </summary>
    public class SeedFormula
    {
        public string PdpId { get; set; }

        public List<string> OneOf { get; set; } = new List<string>();

        public List<int> TypicalIds { get; set; } = new List<int>();

        public ResolveFormulaResponse Formula { get; set; }
    }

    public class TrackedCall
    {
        /// <summary>
        /// The route after /track/, as "guided-search" or "firestop/SystemUL-file-downloaded".
        /// </summary>
        public string Event { get; set; }

        public JToken Body { get; set; }
    }

    internal static class ProductExtensions
    {
        /// <summary>
        /// A copy of the product in another role.
        /// </summary>
        public static Product WithRole(this Product product, string role)
        {
            var copy = JsonConvert.DeserializeObject<Product>(JsonConvert.SerializeObject(product));
            copy.Role = role;
            return copy;
        }
    }
}
