// Stand-in for the fire-stop selector backend (FSApiEndpoint, FSSelectorEndpoint): the search tree of a
// region, guided-search steps and options, products, typical solutions and approvals, suggestions,
// secondary filters, the tracking calls (recorded), and the typicals' PDF documents under PdfURI, in the
// shapes of the app's own classes. Guided-search images are not served: an absent image shows nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelvaVan.Data.Models.Web.Responses;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.Search;
using VelvaVan.Standard.Models.Web.Responses;

namespace Backend
{
    public static class Search
    {
        #region Constants

        /// <summary>
        /// FSApiEndpoint under the environment's path.
        /// </summary>
        public const string csSelectorApi = "/asws/{env}/firestop/selector/v1";

        /// <summary>
        /// PdfURI.
        /// </summary>
        public const string csPdf = "/pdf";

        private const string csTrackingApp = "fs-mobile";

        #endregion

        #region Methods

        public static void Map(WebApplication app)
        {
            app.MapGet(Users.csSelector + "/settings/config/{region}", TreeSetting);
            app.MapGet(csSelectorApi + "/tree/{treeId}", RootOptions);
            app.MapGet(csSelectorApi + "/tree/{treeId}/option/{id}", ChildOptions);
            app.MapPost(csSelectorApi + "/v2/tree/{treeId}/products", Products);
            app.MapPost(csSelectorApi + "/v2/tree/{treeId}/typicals", TypicalsOfProduct);

            var approvals = app.MapGroup(Users.csSelector + "/approvals/{treeId}");
            approvals.MapPost("/typicals", TypicalsByExternalId);
            approvals.MapGet("/typical/{id}", TypicalById);
            approvals.MapPost("/suggest", Suggest);
            approvals.MapPost("/typicals/suggest", ProductsOfSuggestion);

            app.MapGet(Users.csSelector + "/v2/settings/{region}/additional-filters", GetFilters);
            app.MapPost(Users.csSelector + "/settings/{region}/additional-filters", PostFilters);
            app.MapPost(Users.csSelector + "/track/{**name}", Track);

            app.MapMethods(csPdf + "/{**path}", new[] { HttpMethods.Get, HttpMethods.Head }, TypicalDocument);
        }

        private static IResult TreeSetting(string region)
        {
            return Server.State.Selector.Regions.TryGetValue(region.ToLowerInvariant(), out var treeId)
                ? Server.Json(new SearchTreeSetting { TreeID = treeId })
                : Results.NotFound();
        }

        /// <summary>
        /// The root steps, each with its choices but not what follows them.
        /// </summary>
        private static IResult RootOptions(string treeId)
        {
            if (!Server.State.Selector.Trees.TryGetValue(treeId, out var tree))
                return Results.NotFound();

            var steps = Copy(tree.Steps);
            steps.ForEach(x => x.Options?.ForEach(o => o.Options = null));
            return Server.Json(steps);
        }

        /// <summary>
        /// The steps that follow a choice, each with its choices; none once the choice ends the search.
        /// </summary>
        private static IResult ChildOptions(string treeId, string id)
        {
            if (!Server.State.Selector.Trees.TryGetValue(treeId, out var tree))
                return Results.NotFound();

            var choice = tree.Steps.SelectMany(x => Choices(x.Options)).FirstOrDefault(x => x.ExternalID == id);
            if (choice == null)
                return Results.NotFound();

            var steps = Copy(choice.Options ?? new List<GuidedSearchOption>());
            steps.ForEach(x => x.Options?.ForEach(o => o.Options = null));
            return Server.Json(steps);
        }

        /// <summary>
        /// Takes the app's ProductsRequest (the options chosen and the inputs entered) or its
        /// DirectSearchProductsResponse (pdpIds); both narrowed by the secondary filters and paged.
        /// </summary>
        private static async Task<IResult> Products(string treeId, HttpRequest request)
        {
            if (!Server.State.Selector.Trees.TryGetValue(treeId, out var tree))
                return Results.NotFound();

            var asked = await Server.Read<JObject>(request);
            var pdpIds = Strings(asked["pdpIds"]);
            var options = Strings(asked["options"]);
            var inputs = Inputs(asked["inputs"]);
            var filters = Strings(asked["additionalFilters"]);

            var products = tree.Products.Where(x => (pdpIds.Any() ? pdpIds.Contains(x.Product.PDP_ID) : x.Fits(options, inputs)) &&
                                                    tree.PassesFilters(x.Product.PDP_ID, filters))
                                        .Select(x => x.Product);

            return Server.Json(Page(products, asked).ToList());
        }

        /// <summary>
        /// The typicals of a product (its ExternalId) for the app's TypicalsResultRequest: under the
        /// options and inputs, of the approval asked for, none when the product does not pass the
        /// filters; sorted by name when name=asc or name=desc, and paged.
        /// </summary>
        private static async Task<IResult> TypicalsOfProduct(string treeId, HttpRequest request)
        {
            if (!Server.State.Selector.Trees.TryGetValue(treeId, out var tree))
                return Results.NotFound();

            var asked = await Server.Read<JObject>(request);
            var productId = (int?)asked["productId"] ?? 0;
            var approvalNo = (string)asked["approvalNo"];
            var product = tree.Products.FirstOrDefault(x => x.Product.ExternalId == productId);

            var typicals = tree.Typicals.Where(x => product != null &&
                                                    tree.PassesFilters(product.Product.PDP_ID, Strings(asked["additionalFilters"])) &&
                                                    x.Typical.Products.Any(p => p.ExternalId == productId) &&
                                                    x.Fits(Strings(asked["options"]), Inputs(asked["inputs"])) &&
                                                    (string.IsNullOrEmpty(approvalNo) || string.Equals(x.Typical.ApprovalNo, approvalNo, StringComparison.OrdinalIgnoreCase)))
                                        .Select(x => x.Typical);

            typicals = (string)request.Query["name"] switch
            {
                "asc" => typicals.OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase),
                "desc" => typicals.OrderByDescending(x => x.Name, StringComparer.OrdinalIgnoreCase),
                _ => typicals,
            };

            return Server.Json(Page(typicals, asked).ToList());
        }

        /// <summary>
        /// The typicals of the app's TypicalsRequest (their ExternalIds), in the order asked.
        /// </summary>
        private static async Task<IResult> TypicalsByExternalId(string treeId, HttpRequest request)
        {
            if (!Server.State.Selector.Trees.TryGetValue(treeId, out var tree))
                return Results.NotFound();

            var ids = Strings((await Server.Read<JObject>(request))["typicalIds"]);

            return Server.Json(ids.Select(id => tree.Typicals.FirstOrDefault(x => x.Typical.ExternalId == id)?.Typical).Where(x => x != null).ToList());
        }

        private static IResult TypicalById(string treeId, string id)
        {
            var typical = Server.State.Selector.Trees.GetValueOrDefault(treeId)?.Typicals.FirstOrDefault(x => x.Typical.IdJson == id);

            return typical == null ? Results.NotFound() : Server.Json(typical.Typical);
        }

        /// <summary>
        /// For the app's ApprovalSuggestionRequest: the approval numbers, then the product and typical
        /// names, that contain the text, at most size of them.
        /// </summary>
        private static async Task<IResult> Suggest(string treeId, HttpRequest request)
        {
            if (!Server.State.Selector.Trees.TryGetValue(treeId, out var tree))
                return Results.NotFound();

            var asked = await Server.Read<JObject>(request);
            var text = (string)asked["text"] ?? string.Empty;
            bool Matches(string value) => !string.IsNullOrEmpty(text) && value?.Contains(text, StringComparison.OrdinalIgnoreCase) == true;

            var approvals = tree.Typicals.Select(x => x.Typical.ApprovalNo).Where(Matches).Distinct()
                                .Select(x => new SuggestionApprovalNoResponse { Name = x, ApprovalNo = x });
            var names = tree.Products.Select(x => x.Product.Name).Concat(tree.Typicals.Select(x => x.Typical.Name)).Where(Matches).Distinct()
                            .Select(x => new SuggestionApprovalNoResponse { Name = x });

            return Server.Json(approvals.Concat(names).Take((int?)asked["size"] ?? int.MaxValue).ToList());
        }

        /// <summary>
        /// For a suggestion taken (SuggestionApprovalNoResponse or SuggestionNameResponse): the pdpIds of
        /// the primary products of the typicals of that approval, or of the products and typicals of
        /// that name. The app searches products with them.
        /// </summary>
        private static async Task<IResult> ProductsOfSuggestion(string treeId, HttpRequest request)
        {
            if (!Server.State.Selector.Trees.TryGetValue(treeId, out var tree))
                return Results.NotFound();

            var asked = await Server.Read<JObject>(request);
            var approvalNo = (string)asked.GetValue("ApprovalNo", StringComparison.OrdinalIgnoreCase);
            var name = (string)asked.GetValue("Name", StringComparison.OrdinalIgnoreCase);
            bool IsNamed(string value) => string.Equals(value, name, StringComparison.OrdinalIgnoreCase);

            var typicals = tree.Typicals.Select(x => x.Typical)
                               .Where(x => string.IsNullOrEmpty(approvalNo) ? IsNamed(x.Name) : string.Equals(x.ApprovalNo, approvalNo, StringComparison.OrdinalIgnoreCase));
            var pdpIds = typicals.SelectMany(x => x.Products.Where(p => p.RoleEnum == enProductRole.Primary))
                                 .Concat(string.IsNullOrEmpty(approvalNo) ? tree.Products.Select(x => x.Product).Where(x => IsNamed(x.Name)) : Enumerable.Empty<Product>())
                                 .Select(x => x.PDP_ID)
                                 .Distinct();

            return Server.Json(pdpIds.ToList());
        }

        private static IResult GetFilters(string region)
        {
            var tree = Server.State.Selector.Tree(region);

            return tree == null ? Results.NotFound() : Server.Json(tree.Filters);
        }

        /// <summary>
        /// The pdpIds of the products that are in every filter of the app's PostSeconaryFiltersRequest.
        /// </summary>
        private static async Task<IResult> PostFilters(string region, HttpRequest request)
        {
            var tree = Server.State.Selector.Tree(region);
            if (tree == null)
                return Results.NotFound();

            var filters = Strings((await Server.Read<JObject>(request))["filterIds"]);

            return Server.Json(tree.Products.Select(x => x.Product.PDP_ID).Where(x => tree.PassesFilters(x, filters)).ToList());
        }

        /// <summary>
        /// Records the event (guided-search, direct-search, save-solution, product-select,
        /// typical-select, firestop/{type}-file-downloaded) with its body.
        /// </summary>
        private static async Task<IResult> Track(string name, HttpRequest request)
        {
            if (request.Query["appId"] != csTrackingApp)
                return Results.BadRequest("Unknown appId.");

            Server.State.Selector.Tracked.Add(new TrackedCall { Event = name, Body = await Server.Read<JToken>(request) });
            return Server.Json(new object());
        }

        /// <summary>
        /// A typical's document, found by its name under PdfURI or by its ExternalUrl, also when the
        /// app asks for it with .pdf put on; a small PDF that names it, for anyone (no token asked).
        /// HEAD tells its size.
        /// </summary>
        private static async Task TypicalDocument(HttpContext context, string path)
        {
            var asked = csPdf + "/" + path;
            var document = Server.State.Selector.AllTypicals()
                                 .SelectMany(x => x.Documents)
                                 .FirstOrDefault(x =>
                                 {
                                     var address = string.IsNullOrEmpty(x.ExternalUrl) ? csPdf + "/" + x.Name : new Uri(x.ExternalUrl).AbsolutePath;
                                     return asked == address || asked == Path.ChangeExtension(address, ".pdf");
                                 });

            if (document == null)
            {
                context.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }

            var content = Pdf($"{document.Type} {document.Name}");
            context.Response.ContentType = "application/pdf";
            context.Response.ContentLength = content.Length;

            if (!HttpMethods.IsHead(context.Request.Method))
                await context.Response.Body.WriteAsync(content);
        }

        /// <summary>
        /// A one-page PDF with one line of (ASCII) text.
        /// </summary>
        private static byte[] Pdf(string line)
        {
            var text = $"BT /F1 16 Tf 72 720 Td ({line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")}) Tj ET";
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                $"<< /Length {text.Length} >>\nstream\n{text}\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            };

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }

            var xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            offsets.ForEach(x => pdf.Append($"{x:D10} 00000 n \n"));
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");

            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        /// <summary>
        /// Every choice of the steps and of the steps that follow them.
        /// </summary>
        private static IEnumerable<GuidedSearchOption> Choices(IEnumerable<GuidedSearchOption> choices)
        {
            return (choices ?? Enumerable.Empty<GuidedSearchOption>()).SelectMany(x => (x.Options ?? new List<GuidedSearchOption>()).SelectMany(s => Choices(s.Options)).Prepend(x));
        }

        private static List<T> Copy<T>(List<T> items)
        {
            return JsonConvert.DeserializeObject<List<T>>(JsonConvert.SerializeObject(items));
        }

        /// <summary>
        /// The items of the request's page (from 0) of take items; all of them when take is 0.
        /// </summary>
        private static IEnumerable<T> Page<T>(IEnumerable<T> items, JObject asked)
        {
            var take = (int?)asked["take"] ?? 0;

            return take > 0 ? items.Skip(((int?)asked["page"] ?? 0) * take).Take(take) : items;
        }

        /// <summary>
        /// The values of a JSON list as text (the app sends ids as numbers or strings); none for null.
        /// </summary>
        private static List<string> Strings(JToken token)
        {
            return token is JArray list ? list.Select(x => x.ToString()).ToList() : new List<string>();
        }

        private static List<InputOption> Inputs(JToken token)
        {
            return token is JArray list ? list.ToObject<List<InputOption>>() : new List<InputOption>();
        }

        #endregion
    }
}
