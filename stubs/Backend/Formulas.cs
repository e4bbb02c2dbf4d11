// Stand-in for the formula-execution backend (FormulaExecutionEndpoint): a product's conditions, the
// formulas resolved for the conditions chosen, and a formula worked out for the parameter values sent, in
// the shapes of the app's own classes.
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using VelvaVan.Data.Models.Web.Requests.Solutions;
using VelvaVan.Data.Models.Web.Responses;

namespace Backend
{
    public static class Formulas
    {
        #region Constants

        /// <summary>
        /// FormulaExecutionEndpoint under the environment's path.
        /// </summary>
        public const string csFormulaExecution = "/asws/{env}/firestop/formula-execution/v1";

        #endregion

        #region Methods

        public static void Map(WebApplication app)
        {
            app.MapGet(csFormulaExecution + "/resources/{pdpId}/conditions", Conditions);
            app.MapPost(csFormulaExecution + "/resources/{pdpId}/resolveFormulas", Resolve);
            app.MapPost(csFormulaExecution + "/formulas/{id}/execute", Execute);
        }

        private static IResult Conditions(string pdpId)
        {
            return Server.State.Selector.Conditions.TryGetValue(pdpId, out var conditions) ? Server.Json(conditions) : Results.NotFound();
        }

        /// <summary>
        /// The product's formulas for the app's ResolveFormulaRequest: those written for one of its
        /// oneOf condition values, or without any, for one of its typicals.
        /// </summary>
        private static async Task<IResult> Resolve(string pdpId, HttpRequest request)
        {
            if (!Server.State.Selector.Conditions.ContainsKey(pdpId))
                return Results.NotFound();

            var asked = await Server.Read<ResolveFormulaRequest>(request);

            return Server.Json(Server.State.Selector.Formulas
                                     .Where(x => x.PdpId == pdpId &&
                                                 (asked.OneOf?.Any() == true ? x.OneOf.Intersect(asked.OneOf).Any() : x.TypicalIds.Intersect(asked.TypicalIds ?? new()).Any()))
                                     .Select(x => x.Formula)
                                     .ToList());
        }

        /// <summary>
        /// Puts the values of the app's FormulaExecutionRequest (by parameter id; a parameter not sent
        /// keeps its default) in for the parameter names and works the formula out; 400 for a value
        /// that is not a number.
        /// </summary>
        private static async Task<IResult> Execute(int id, HttpRequest request)
        {
            var formula = Server.State.Selector.Formulas.FirstOrDefault(x => x.Formula.Id == id)?.Formula;
            if (formula == null)
                return Results.NotFound();

            var sent = (await Server.Read<JObject>(request))["parameters"] as JArray ?? new JArray();
            var values = formula.Parameters.ToDictionary(x => x.Name, x => (string)sent.FirstOrDefault(p => (int?)p["id"] == x.IdJson)?["value"] ?? x.Default);

            if (values.Values.Any(x => !double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
                return Results.BadRequest("Every parameter needs a number.");

            var expression = Regex.Replace(formula.Formula, "[A-Za-z_][A-Za-z0-9_]*", x => values.TryGetValue(x.Value, out var value) ? $"({value})" : x.Value);
            var result = Convert.ToDouble(new DataTable().Compute(expression, null), CultureInfo.InvariantCulture);

            return Server.Json(new FormulaExecutionResponse { Result = Math.Round(result, 3).ToString(CultureInfo.InvariantCulture) });
        }

        #endregion
    }
}
