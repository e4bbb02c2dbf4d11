using System.Threading.Tasks;
using Pelvilix.Enums;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Loads the translations of a language and makes it the current one.
    /// </summary>
    public interface ITranslationsService
    {
        /// <summary>
        /// False when no text could be loaded for the language; the current language then stays.
        /// </summary>
        Task<bool> ApplyLocalization(string twoLetterISOLanguageName, enLanguage language);
    }
}
