// Stand-in for the app's web backend: the translation files ({BaseEndpoint}/assets/.../i18n and the
// selector's translations) and the EULA document. A language with no seed file answers 404.
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public static class Assets
    {
        #region Methods

        public static void Map(WebApplication app)
        {
            // Route of each source, and its part in the language's seed file.
            var sources = new (string route, string part)[]
            {
                (Users.csSelector + "/translations/fsselector/{lang}.json", "fsselector"),
                ("/assets/i18n/{lang}.json", "i18n"),
                ("/assets/ps/i18n/{lang}.json", "ps"),
                ("/assets/ps/i18n/services/questions/{lang}.json", "ps-questions"),
                ("/assets/ps/i18n/services/revision/{lang}.json", "ps-revision"),
                ("/assets/ps/i18n/services/ej/{lang}.json", "ps-ej"),
                ("/assets/carina-document/i18n/{lang}.json", "carina-document"),
            };

            foreach (var (route, part) in sources)
            {
                app.MapGet(route, (string lang) => Translations(lang, part));
            }

            app.MapGet("/assets/eula/{**name}", Eula);
        }

        /// <summary>
        /// The source's nested object of strings; an empty object when the language's file has no part
        /// for that source.
        /// </summary>
        private static IResult Translations(string language, string part)
        {
            if (!Server.State.Translations.TryGetValue(language, out var sources))
                return Results.NotFound();

            return Server.Json(sources[part] ?? new JObject());
        }

        /// <summary>
        /// The name is read for a seeded country code and one of its languages, in whatever order and
        /// with whatever separators (EULA_US_en.pdf, EULA/DE/de ...).
        /// </summary>
        private static IResult Eula(string name)
        {
            var tokens = Regex.Split(name, "[/_.-]");
            var country = tokens.FirstOrDefault(x => Server.State.Eula.ContainsKey(x));
            var language = country == null ? null : tokens.FirstOrDefault(x => Server.State.Eula[country].ContainsKey(x));

            if (language == null)
                return Results.NotFound();

            var text = WebUtility.HtmlEncode(Server.State.Eula[country][language]);
            return Results.Content($"<html><head><title>EULA {country} {language}</title></head><body><p>{text}</p></body></html>", "text/html");
        }

        #endregion
    }
}
