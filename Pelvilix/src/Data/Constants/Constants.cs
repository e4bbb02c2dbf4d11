using System.Collections.Generic;
using System.Globalization;
using Pelvilix.Enums;

namespace Pelvilix.Data.Constants
{
    /// <summary>
    /// The languages of the user interface with their two-letter ISO codes.
    /// </summary>
    public static class Constants
    {
        public static class CultureInformation
        {
            /// <summary>
            /// The device's language, used while the user has chosen none.
            /// </summary>
            public static CultureInfo DefaultCulture => CultureInfo.CurrentUICulture;
        }

        /// <summary>
        /// Every language of <see cref="enLanguage"/>; English first.
        /// </summary>
        public static IList<LanguageInfo> Languages() => new List<LanguageInfo>
        {
            new LanguageInfo(enLanguage.English, "en"),
            new LanguageInfo(enLanguage.German, "de"),
            new LanguageInfo(enLanguage.Italian, "it"),
            new LanguageInfo(enLanguage.CS, "cs"),
        };

        /// <summary>
        /// The languages the fire-stop selector's translations come in; English first, the fallback.
        /// </summary>
        public static IList<LanguageInfo> FSSupportedLanguages() => new List<LanguageInfo>
        {
            new LanguageInfo(enLanguage.English, "en"),
            new LanguageInfo(enLanguage.German, "de"),
        };
    }

    public class LanguageInfo
    {
        public LanguageInfo(enLanguage language, string twoLetterIso)
        {
            Language = language;
            TwoLetterIso = twoLetterIso;
        }

        public enLanguage Language { get; }

        public string TwoLetterIso { get; }
    }
}
