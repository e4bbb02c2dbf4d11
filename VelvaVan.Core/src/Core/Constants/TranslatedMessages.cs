/*
 * Holds one fixed language display name, written in two languages.
 */
namespace VelvaVan.Core.Constants
{
    public static class TranslatedMessages
    {
        public const string csGermanDeutchLanguageName      = "German - Deutsch";
    }
}
