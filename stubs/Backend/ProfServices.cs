// Stand-in for the app's web backend: the gateway's project and professional-service routes, in the
// shapes the app reads them in (a project list as data; a request with its type, state and
// dataContext).
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public static class ProfServices
    {
        #region Methods

        public static void Map(WebApplication app)
        {
            var gateway = app.MapGroup(Users.csGateway).AddEndpointFilter(Server.RequireToken);
            gateway.MapGet("/projects", () => Results.Content(new JObject { ["data"] = new JArray(Server.State.Projects) }.ToString(), "application/json"));
            gateway.MapGet("/profservices/{id}", ProfService);
        }

        /// <summary>
        /// One request by its id; 404 for an id the backend does not hold.
        /// </summary>
        private static IResult ProfService(string id)
        {
            var request = Server.State.ProfServices.FirstOrDefault(x => Guid.TryParse(id, out var requestId) && (Guid)x["Id"] == requestId);

            return request == null ? Results.NotFound() : Results.Content(request.ToString(), "application/json");
        }

        #endregion
    }
}
