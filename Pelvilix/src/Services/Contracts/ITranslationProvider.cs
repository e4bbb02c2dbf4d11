using System;
using System.Globalization;
using System.Resources;
using Pelvilix.Enums;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The source of the texts behind TranslateExtension: the loaded translations of the current
    /// language and of English, and the app's bundled texts.
    /// </summary>
    public interface ITranslationProvider
    {
        CultureInfo CurrentCultureInfo { get; }

        event EventHandler<enLanguage> LanguageChangedEvent;

        /// <summary>
        /// Null when the key has no text in the current language (in English with
        /// isUseEnglishAsDefault).
        /// </summary>
        string Translate(string key, bool isUseEnglishAsDefault);

        ResourceManager GetResourceManager();
    }
}
