// Stand-in for the app's web backend and its sign-in service: the data it works on, in memory, loaded
// from the seed files in data/ (config, the one stand-in user, countries, languages, translations,
// EULA texts) together with the sign-in service's sessions, codes and tokens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelvaVan.Core.Models.Web.Responses.Settings;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.Web.Requests;
using VelvaVan.Standard.Models.Web.Responses;

namespace Backend
{
    public class State
    {
        #region Constants

        private const string csBearer = "Bearer ";

        #endregion

        #region Properties

        public Config Config { get; set; }

        public StandInUser User { get; set; }

        public List<SeedCountry> Countries { get; set; }

        public List<LanguageResponse> Languages { get; set; }

        /// <summary>
        /// Per language, the translation sources (fsselector, i18n, ps, ps-questions, ps-revision,
        /// ps-ej, carina-document), each a nested object of strings.
        /// </summary>
        public Dictionary<string, JObject> Translations { get; set; }

        /// <summary>
        /// EULA text per country code and language.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Eula { get; set; }

        /// <summary>
        /// The professional-service requests, each as the gateway writes it (dataContext holding the
        /// form's values).
        /// </summary>
        public List<JObject> ProfServices { get; set; }

        /// <summary>
        /// The user's projects, each as the gateway writes it.
        /// </summary>
        public List<JObject> Projects { get; set; }

        /// <summary>
        /// Session cookies of the browsers where the user is signed in.
        /// </summary>
        public HashSet<string> Sessions { get; } = new HashSet<string>();

        public Dictionary<string, AuthorizationGrant> Codes { get; } = new Dictionary<string, AuthorizationGrant>();

        /// <summary>
        /// Access tokens and when they expire.
        /// </summary>
        public Dictionary<string, DateTime> AccessTokens { get; } = new Dictionary<string, DateTime>();

        public HashSet<string> RefreshTokens { get; } = new HashSet<string>();

        #endregion

        #region Methods

        public static State Load(string folder)
        {
            T Seed<T>(string name) => JsonConvert.DeserializeObject<T>(File.ReadAllText(Path.Combine(folder, name)));

            return new State
            {
                Config = Seed<Config>("config.json"),
                User = Seed<StandInUser>("user.json"),
                Countries = Seed<List<SeedCountry>>("countries.json"),
                Languages = Seed<List<LanguageResponse>>("languages.json"),
                Eula = Seed<Dictionary<string, Dictionary<string, string>>>("eula.json"),
                ProfServices = Seed<List<JObject>>("profservices.json"),
                Projects = Seed<List<JObject>>("projects.json"),
                Translations = Directory.GetFiles(Path.Combine(folder, "i18n"), "*.json")
                                        .ToDictionary(Path.GetFileNameWithoutExtension, x => JObject.Parse(File.ReadAllText(x))),
            };
        }

        public static string NewSecret()
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
        }

        /// <summary>
        /// Issues an access token with the configured lifetime.
        /// </summary>
        public string NewAccessToken()
        {
            var token = NewSecret();
            AccessTokens[token] = DateTime.UtcNow.AddSeconds(Config.TokenLifetimeSeconds);
            return token;
        }

        /// <summary>
        /// Takes the value of an Authorization header ("Bearer token").
        /// </summary>
        public bool IsValidAccessToken(string authorization)
        {
            return authorization.StartsWith(csBearer, StringComparison.OrdinalIgnoreCase)
                   && AccessTokens.TryGetValue(authorization.Substring(csBearer.Length).Trim(), out var expires)
                   && expires > DateTime.UtcNow;
        }

        #endregion
    }

    public class Config
    {
        /// <summary>
        /// Where the backend listens; the app's embedded settings point at the same place.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// The one client the sign-in service knows, and the redirect URI registered for it.
        /// </summary>
        public string ClientId { get; set; }

        public string RedirectUri { get; set; }

        public int TokenLifetimeSeconds { get; set; }

        public List<SupportedVersion> SupportedVersions { get; set; }

        /// <summary>
        /// Translation keys of the update dialog, sent with an answer that asks for an update.
        /// </summary>
        public SupportedVersionMetaDataResponseModel UpdateTexts { get; set; }
    }

    public class SupportedVersion
    {
        public string Platform { get; set; }

        public string MinimumVersion { get; set; }

        public string UpdateUrl { get; set; }
    }

    public class StandInUser
    {
        public Guid Id { get; set; }

        /// <summary>
        /// A restricted user signs in, but the subscription handed out with the tokens holds no
        /// authorization entry (no customer account gives them the app).
        /// </summary>
        public bool Restricted { get; set; }

        public string MarketOrigin { get; set; }

        public UserInformation Information { get; set; }

        public UserSubscribtion Subscription { get; set; }

        /// <summary>
        /// Null until the user has saved settings once.
        /// </summary>
        public UserSettings Settings { get; set; }

        public List<UserDecisionRequest> Decisions { get; } = new List<UserDecisionRequest>();

        /// <summary>
        /// The login and logout actions reported by the app, in order.
        /// </summary>
        public List<string> Actions { get; } = new List<string>();
    }

    public class SeedCountry
    {
        public string Code { get; set; }

        public string Mo { get; set; }

        /// <summary>
        /// Name per language.
        /// </summary>
        public Dictionary<string, string> Names { get; set; }
    }

    public class AuthorizationGrant
    {
        public string RedirectUri { get; set; }

        public string CodeChallenge { get; set; }

        public DateTime Expires { get; set; }
    }
}
