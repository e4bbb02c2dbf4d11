using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pelvilix.Data.Constants;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// Keeps the translations of the current language and of English, the fallback, as flat
    /// dotted keys; the app says where a language's texts come from and which bundled texts
    /// stand behind them.
    /// </summary>
    public abstract class BaseTranslationsService<TCustomCommand> : BaseService<TCustomCommand>, ITranslationsService, ITranslationProvider
    {
        #region Fields

        private const string csEnglish = "en";

        /// <summary>
        /// Shared by every instance, as TranslateExtension keeps the first provider it meets.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Dictionary<string, string>> _translations = new ConcurrentDictionary<string, Dictionary<string, string>>();
        private static CultureInfo _currentCultureInfo;

        #endregion

        #region Events

        public event EventHandler<enLanguage> LanguageChangedEvent;

        #endregion

        #region Properties

        /// <summary>
        /// The device's culture until a language is applied.
        /// </summary>
        public CultureInfo CurrentCultureInfo => _currentCultureInfo ?? Constants.CultureInformation.DefaultCulture;

        #endregion

        #region Methods

        /// <summary>
        /// English is loaded too, once, so that a key missing in the language can fall back to it.
        /// </summary>
        public async Task<bool> ApplyLocalization(string twoLetterISOLanguageName, enLanguage language)
        {
            var code = twoLetterISOLanguageName.Substring(0, 2).ToLowerInvariant();
            var translations = await GetTranslationsByLanguage(twoLetterISOLanguageName, new Dictionary<string, string>());
            if (!translations.Any())
                return false;

            if (code != csEnglish && !_translations.ContainsKey(csEnglish))
            {
                var english = await GetTranslationsByLanguage(csEnglish, new Dictionary<string, string>());
                if (english.Any())
                    _translations[csEnglish] = english;
            }

            _translations[code] = translations;
            _currentCultureInfo = CultureInfo.GetCultureInfo(code);
            _settingsService.UserLanguage = language;

            LanguageChangedEvent?.Invoke(this, language);
            _commandsBusService.RaiseCommand(enCommand.LanguageChanged, language);
            return true;
        }

        public string Translate(string key, bool isUseEnglishAsDefault)
        {
            var code = isUseEnglishAsDefault ? csEnglish : CurrentCultureInfo.TwoLetterISOLanguageName;
            return _translations.TryGetValue(code, out var translations) && translations.TryGetValue(key, out var text) ? text : null;
        }

        public ResourceManager GetResourceManager()
        {
            return GetResourceManagerProtected();
        }

        /// <summary>
        /// Fills the dictionary with the language's texts.
        /// </summary>
        protected virtual Task<Dictionary<string, string>> GetTranslationsByLanguage(string twoLetterISOLanguageName, Dictionary<string, string> translations)
        {
            return Task.FromResult(translations);
        }

        protected abstract ResourceManager GetResourceManagerProtected();

        /// <summary>
        /// Merges a nested JSON object of texts into the dictionary under dotted keys
        /// ({"a":{"b":"text"}} gives "a.b"); a key already there takes the new text. Anything that
        /// is not a JSON object, a failed answer's body for instance, adds nothing.
        /// </summary>
        protected Dictionary<string, string> ParseJson(string json, Dictionary<string, string> translations)
        {
            if (string.IsNullOrWhiteSpace(json))
                return translations;

            try
            {
                if (JToken.Parse(json) is JObject jObject)
                    AddTexts(jObject, string.Empty, translations);
            }
            catch (JsonException ex)
            {
                LogService.Log(ex, string.Empty, nameof(ParseJson));
            }

            return translations;
        }

        private static void AddTexts(JToken token, string key, Dictionary<string, string> translations)
        {
            if (token is JObject jObject)
            {
                foreach (var property in jObject.Properties())
                    AddTexts(property.Value, key.Length == 0 ? property.Name : $"{key}.{property.Name}", translations);
            }
            else if (token is JValue jValue && jValue.Value != null && key.Length > 0)
            {
                translations[key] = jValue.ToString(CultureInfo.InvariantCulture);
            }
        }

        #endregion
    }
}
