/*
 * Turns a key into localized text for XAML and for code, caching each result per culture name in a
 * static dictionary shared by all instances. Translate tries the global ITranslationProvider
 * first, then its resource manager, then the English translation, and finally the key itself. The
 * typed ProvideValue returns a one-way binding to this instance's Text. Each instance
 * re-translates its Key when the provider reports a language change, so the bound text follows the
 * current language.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Enums;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace Pelvilix.MVVM.Extensions
{
    [ContentProperty(nameof(Key))]
    public class TranslateExtension : CustomObservableObject, IMarkupExtension<BindingBase>, ITranslateExtensionService
    {
        private string _Text;
        /// <summary>
        /// Keyed by culture name, then by translation key. Entries are only added, never replaced
        /// or removed, so a cached text stays for the life of the process.
        /// </summary>
        private static readonly IDictionary<string, IDictionary<string, string>> _memoryCache = new Dictionary<string, IDictionary<string, string>>();
        /// <summary>
        /// Lazy, so the provider is looked up on first use. Every instance and the static Translate
        /// share it.
        /// </summary>
        private static readonly Lazy<ITranslationProvider> _TranslationProvider = new Lazy<ITranslationProvider>(() => Pelvilix.Services.DependencyService.Instance.Get<ITranslationProvider>(enDependencyFetchTarget.GlobalInstance));
        private static readonly object _lockObject = new object();
        
        public string Key { get; set; }

        public string Text 
        { 
            get { return _Text; }
            set { SetProperty(ref _Text, value); }
        }

        public bool IsUpperText { get; set; } = false;

        public TranslateExtension()
        {
            if (_TranslationProvider != null)
            {
                _TranslationProvider.Value.LanguageChangedEvent += TranslationProvider_LanguageChangedEvent;
            }
        }

        private void TranslationProvider_LanguageChangedEvent(object sender, enLanguage language)
        {
            this.Text = Translate(Key, IsUpperText);
            RaisePropertyChanged(nameof(Text));
        }

        public static string Translate(string key, bool isUpperText = false, bool isUseEnglishAsDefault = false)
        {
            if (string.IsNullOrEmpty(key) || _TranslationProvider == null || _TranslationProvider.Value == null)
            {
                // A null or empty key, or no provider, gives this fixed placeholder instead of the
                // key.
                return "non translated";
            }

            try
            {
                var result = string.Empty;
                // With the English flag the cache slot is "en" and resource lookups use an en
                // culture. Otherwise both come from the provider's current culture.
                var currentCulture = isUseEnglishAsDefault ? "en" : _TranslationProvider.Value.CurrentCultureInfo.Name;
                var resState = isUseEnglishAsDefault ? CultureInfo.GetCultureInfo("en", "EN") : _TranslationProvider.Value.CurrentCultureInfo;

                if (_memoryCache.ContainsKey(currentCulture) && _memoryCache[currentCulture].ContainsKey(key))
                {
                    // Case is applied only on return, so one cached entry serves both upper and
                    // normal requests.
                    return isUpperText ? _memoryCache[currentCulture][key].ToUpper() : _memoryCache[currentCulture][key]; ;
                }

                result = _TranslationProvider.Value.Translate(key, isUseEnglishAsDefault);

                // A null result, or the key echoed back, counts as untranslated and falls through
                // to the resource manager.
                if (result == null || result == key)
                {
                    result = _TranslationProvider.Value.GetResourceManager().GetString(key, resState);
                }

                if (result == null)
                {
                    result = GetFallbackEnglishTranslation(key);
                }

                lock (_lockObject)
                {

                    // The checks are repeated under the lock so that a key added meanwhile by
                    // another caller is not added twice, which would make Dictionary.Add throw.
                    if (!_memoryCache.ContainsKey(currentCulture))
                    {
                        _memoryCache.Add(currentCulture, new Dictionary<string, string>() { { key, result } });
                    }
                    else if (!_memoryCache[currentCulture].ContainsKey(key))
                    {
                        _memoryCache[currentCulture].Add(key, result);
                    }
                }

                return isUpperText ? result?.ToUpper() ?? key : result ?? key;
            }
            catch (Exception ex)
            {
                // Any failure is logged and the raw key returned; nothing is cached for that key.
                LogService.Log(ex, string.Empty);
                return key;
            }
        }

        /// <summary>
        /// Asks the provider for English; a null answer makes the key itself the text, so the
        /// result is never null.
        /// </summary>
        private static string GetFallbackEnglishTranslation(string key)
        {
            var resEng = _TranslationProvider.Value.Translate(key, true);

            if (resEng == null)
            {
                resEng = key;
            }

            return resEng;
        }

        public BindingBase ProvideValue(IServiceProvider serviceProvider)
        {
            // Text is filled before the binding is built, so the first read already holds the
            // translation.
            this.Text = Translate(Key, IsUpperText);

            return new Binding
            {
                Mode = BindingMode.OneWay,
                Path = nameof(Text),
                Source = this
            };
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            this.Text = Translate(Key, IsUpperText);

            // This path returns plain text, which does not follow later language changes.
            return this.Text;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj is TranslateExtension translateExtension)
            {
                // Instances with the same Key are equal, matching GetHashCode. That method uses
                // Key alone and throws when Key is null, so Key must be set before an instance is
                // hashed.
                return this.Key == translateExtension.Key;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Key.GetHashCode();
        }

        string ITranslateExtensionService.Translate(string key, bool isUpperText, bool isUseEnglishAsDefault)
        {
            // Forwards to the static method, so it shares the same cache and provider.
            return Translate(key, isUpperText, isUseEnglishAsDefault);
        }
    }
}
