/*
 * Returns the text for a key, optionally upper-cased, with English fallback.
 */
namespace Pelvilix.Services.Contracts
{
    public interface ITranslateExtensionService
    {
        string Translate(string key, bool isUpperText = false, bool isUseEnglishAsDefault = false);
    }
}
