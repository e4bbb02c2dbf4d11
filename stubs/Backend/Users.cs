// Stand-in for the app's web backend: the gateway's user routes (user information, market origin, user
// sync, login and logout actions, settings, decisions, countries, languages) and the supported-version
// check, in the shapes of the app's own request and response classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using VelvaVan.Core.Models.Web.Requests;
using VelvaVan.Core.Models.Web.Requests.Settings;
using VelvaVan.Core.Models.Web.Responses.Settings;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.Web.Requests;
using VelvaVan.Standard.Models.Web.Responses;

namespace Backend
{
    public static class Users
    {
        #region Constants

        /// <summary>
        /// CarinaGateway under the environment's path (/asws/qa, /asws/stage).
        /// </summary>
        public const string csGateway = "/asws/{env}/carina/gateway/v1";

        /// <summary>
        /// FSSelectorEndpoint under the environment's path.
        /// </summary>
        public const string csSelector = "/asws/{env}/firestop/fs-selector/v1";

        #endregion

        #region Methods

        public static void Map(WebApplication app)
        {
            var gateway = app.MapGroup(csGateway).AddEndpointFilter(Server.RequireToken);
            gateway.MapGet("/users/{id}", UserInformation);
            gateway.MapPost("/users/{id}/actions/login", () => Action("login"));
            gateway.MapPost("/users/{id}/actions/logout", () => Action("logout"));
            gateway.MapGet("/mo", () => Server.Json(new MarketOriginalCountryRequest { MarketOriginalCountry = Server.State.User.MarketOrigin }));
            gateway.MapPost("/users/sync-user", SyncUser);
            gateway.MapGet("/settings/{id}", GetSettings);
            gateway.MapPost("/settings", PostSettings);
            gateway.MapPost("/decisions", PostDecision);
            gateway.MapGet("/countries", Countries);
            gateway.MapGet("/languages", () => Server.Json(Server.State.Languages));

            app.MapPost(csSelector + "/settings/mobile/supportedversion", CheckSupportedVersion);
        }

        /// <summary>
        /// The user is found by the id the backend gave them or by their account id.
        /// </summary>
        private static IResult UserInformation(string id)
        {
            var user = Server.State.User;
            if (!IsUser(id) && id != user.Information.eltezaId)
                return Results.NotFound();

            return Server.Json(user.Information with { user_id = user.Id.ToString() });
        }

        private static IResult Action(string action)
        {
            Server.State.User.Actions.Add(action);
            return Server.Json(new object());
        }

        /// <summary>
        /// Takes the contact and address of the app's SyncUserDto into the user's account and answers
        /// the user's id.
        /// </summary>
        private static async Task<IResult> SyncUser(HttpRequest request)
        {
            var synced = await Server.Read<JObject>(request);
            var user = Server.State.User;
            var entry = user.Subscription.AuthorizationEntryListObject;

            if (entry != null)
            {
                entry.CustomerName = (string)synced["customerName"];
                entry.ContactFirstName = (string)synced["contactFirstName"];
                entry.ContactLastName = (string)synced["contactLastName"];
                entry.Street = (string)synced["street"];
                entry.PostalCode = (string)synced["postalCode"];
                entry.City = (string)synced["city"];
            }
            user.Subscription.CountryOfResidence = (string)synced["countryOfResidence"];

            return Server.Json(new UserIDInfo { user_id = user.Id });
        }

        /// <summary>
        /// 404 for a user who has not saved settings yet.
        /// </summary>
        private static IResult GetSettings(string id)
        {
            var settings = Server.State.User.Settings;
            if (!IsUser(id) || settings == null)
                return Results.NotFound();

            return Server.Json(new UserSettingsRequest(settings));
        }

        /// <summary>
        /// Each posted key replaces the stored value or joins the list; the answer has no body, as
        /// the app reads the answer of a posted request into the request's own type, which only
        /// the stored settings build.
        /// </summary>
        private static async Task<IResult> PostSettings(HttpRequest request)
        {
            var posted = await Server.Read<UserSettings>(request);
            var user = Server.State.User;

            user.Settings ??= new UserSettings
            {
                SettingsID = posted.SettingsID == Guid.Empty ? Guid.NewGuid() : posted.SettingsID,
                Settings = new List<KeyValueInfo>(),
            };

            foreach (var setting in posted.Settings ?? new List<KeyValueInfo>())
            {
                var stored = user.Settings.Settings.FirstOrDefault(x => x.Key == setting.Key);
                if (stored == null)
                    user.Settings.Settings.Add(setting);
                else
                    stored.Value = setting.Value;
            }

            return Results.Ok();
        }

        private static async Task<IResult> PostDecision(HttpRequest request)
        {
            var decision = await Server.Read<UserDecisionRequest>(request);
            Server.State.User.Decisions.Add(decision);

            return Server.Json(decision);
        }

        /// <summary>
        /// Names in the language asked for, or in English.
        /// </summary>
        private static IResult Countries(HttpRequest request)
        {
            string language = request.Query["lang"];

            return Server.Json(Server.State.Countries.Select(x => new CountryResponse
            {
                Code = x.Code,
                MO = x.Mo,
                Name = x.Names.TryGetValue(language ?? string.Empty, out var name) ? name : x.Names["en"],
            }));
        }

        /// <summary>
        /// An update is required when the app's version is below the platform's minimum; the answer
        /// then carries the store link and the dialog's translation keys.
        /// </summary>
        private static async Task<IResult> CheckSupportedVersion(HttpRequest request)
        {
            var asked = await Server.Read<SupportedVersionRequestModel>(request);
            var config = Server.State.Config;
            var supported = config.SupportedVersions.FirstOrDefault(x => x.Platform == asked.DevicePlatform);
            var required = supported != null &&
                           Version.TryParse(asked.AppVersion, out var version) &&
                           Full(version) < Full(Version.Parse(supported.MinimumVersion));

            return Server.Json(new SupportedVersionResponseModel
            {
                IsUpdateRequired = required,
                MarketUrl = supported?.UpdateUrl,
                SupportedVersionMetaDataResponseModel = required ? config.UpdateTexts : null,
            });
        }

        /// <summary>
        /// 1.2 and 1.2.0.0 compare as equal.
        /// </summary>
        private static Version Full(Version version)
        {
            return new Version(version.Major, version.Minor, Math.Max(version.Build, 0), Math.Max(version.Revision, 0));
        }

        private static bool IsUser(string id)
        {
            return Guid.TryParse(id, out var userId) && userId == Server.State.User.Id;
        }

        #endregion
    }
}
