/*
 * Shorthand string helpers: null-or-empty checks, first-letter upper-casing, integer parsing and
 * translation through the registered translate service.
 */
using System;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Data.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNotNullOrEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// The text with its first letter in upper case; null or empty stays as it is.
        /// </summary>
        public static string FirstCharToUpper(this string value)
        {
            return string.IsNullOrEmpty(value) ? value : char.ToUpper(value[0]) + value.Substring(1);
        }

        public static int ToInt32(this string value)
        {
            // Convert.ToInt32 gives 0 for null, throws FormatException for text that is not a
            // whole number such as "4.5", and throws OverflowException past the Int32 range.
            return Convert.ToInt32(value);
        }

        public static string Translate(this string key)
        {
            // The translate service is looked up again on every call.
            return DependencyService.Instance.Get<ITranslateExtensionService>().Translate(key);
        }
    }
}
