using VelvaVan.Core.Models.Web.Responses;
using VelvaVan.Standard.Models.Web.Responses.Translations;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Data.Constants;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using Pelvilix.Data.Models;
using Pelvilix.Services;

namespace VelvaVan.Services.Implementations
	{
		public class TranslationsService : BaseTranslationsService<enCustomCommand>
		{
			protected override async Task<Dictionary<string,string>> GetTranslationsByLanguage(string twoLetterISOLanguageName, Dictionary<string, string> translations)
			{
				// The FS translations load before the general sources, so general keys merged
				// later can replace FS keys with the same name.
				await GetFSTranslations(twoLetterISOLanguageName, translations);
				await GetGeneralTranslations(twoLetterISOLanguageName, translations);

				return translations;
			}

			private async Task<Dictionary<string, string>> GetGeneralTranslations(string twoLetterISOLanguageName, Dictionary<string, string> translations)
			{
				// Get all.
				var task1 = _webService.SendGetRequest<FSSelectorPSi18nTranslationModelResponse>(twoLetterISOLanguageName);
				var task2 = _webService.SendGetRequest<FSSelectorPSQuestionsi18nTranslationModelResponse>(twoLetterISOLanguageName);
				var task3 = _webService.SendGetRequest<FSSelectorPSRevisioni18nTranslationModelResponse>(twoLetterISOLanguageName);
				var task4 = _webService.SendGetRequest<FSSelectorPSEJ18nTranslationModelResponse>(twoLetterISOLanguageName);
				var task5 = _webService.SendGetRequest<FSSelectorMicroappClientTranslationModel>(twoLetterISOLanguageName);
				var task6 = _webService.SendGetRequest<FSSelectorCDi18nTranslationModelResponse>(twoLetterISOLanguageName);

				// All six sources are requested concurrently. Awaiting each task afterwards only
				// unwraps results that are already complete.
				await Task.WhenAll(task1, task2, task3, task4, task5, task6);

				var task1Response = await task1;
				var task2Response = await task2;
				var task3Response = await task3;
				var task4Response = await task4;
				var task5Response = await task5;
				var task6response = await task6;

				// Every source writes into the same dictionary in this order, so where the merge
				// overwrites, a key from a later source wins.
				translations = ParseJson(task1Response.Content, translations);
				translations = ParseJson(task2Response.Content, translations);
				translations = ParseJson(task3Response.Content, translations);
				translations = ParseJson(task4Response.Content, translations);
				translations = ParseJson(task5Response.Content, translations);
				translations = ParseJson(task6response.Content, translations);

				// Check for 0
				if (!task1Response.IsSuccess)
				{
				   // Each failed source is retried exactly once, one at a time, after all first
				   // results have been merged. A second failure is parsed and kept as is.
				   task1 = _webService.SendGetRequest<FSSelectorPSi18nTranslationModelResponse>(twoLetterISOLanguageName);
				   task1Response = await task1;

				   translations = ParseJson(task1Response.Content, translations);
				}

				// Check for 1
				if (!task2Response.IsSuccess)
				{
					task2 = _webService.SendGetRequest<FSSelectorPSQuestionsi18nTranslationModelResponse>(twoLetterISOLanguageName);
					task2Response = await task2;

					translations = ParseJson(task2Response.Content, translations);
				}

				// Check for 2
				if (!task3Response.IsSuccess)
				{
					task3 = _webService.SendGetRequest<FSSelectorPSRevisioni18nTranslationModelResponse>(twoLetterISOLanguageName);
					task3Response = await task3;

				   translations = ParseJson(task3Response.Content, translations);
				}

				// Check for 3
				if (!task4Response.IsSuccess)
				{
				   task4 = _webService.SendGetRequest<FSSelectorPSEJ18nTranslationModelResponse>(twoLetterISOLanguageName);
				   task4Response = await task4;

				   translations = ParseJson(task4Response.Content, translations);
				}

				// Check for 4
				if (!task5Response.IsSuccess)
				{
					task5 = _webService.SendGetRequest<FSSelectorMicroappClientTranslationModel>(twoLetterISOLanguageName);
					task5Response = await task5;

					translations = ParseJson(task5Response.Content, translations);
				}

				// Check for 5
				if (!task6response.IsSuccess)
				{
					task6 = _webService.SendGetRequest<FSSelectorCDi18nTranslationModelResponse>(twoLetterISOLanguageName);
					task6response = await task6;

					translations = ParseJson(task6response.Content, translations);
				}

				return translations;
			}

			private async Task<Dictionary<string, string>> GetFSTranslations(string twoLetterISOLanguageName, Dictionary<string, string> translations)
			{
				// Falls back to the first entry of FSSupportedLanguages when the first two
				// characters match no supported language. Substring(0, 2) throws when the name is
				// shorter than two characters.
				var twoLettersIsoLanguageInfo = Constants.FSSupportedLanguages().FirstOrDefault(x => x.TwoLetterIso == twoLetterISOLanguageName.Substring(0, 2))?.TwoLetterIso ?? Constants.FSSupportedLanguages().First().TwoLetterIso;
				//Get JALLALIA Response
				var task = await _webService.SendGetRequest<FSSelectorTranslationModelJALLALIAResponse>(twoLettersIsoLanguageInfo);
				// Failed responses are parsed too, so whatever Content a failure carries is merged
				// before the retry.
				translations = ParseJson(task.Content, translations);

				// Check is fail
				if (!task.IsSuccess)
				{
					// The retry sends the caller's full language name, not the resolved supported
					// code the first request used, so it can hit a different resource.
					task = await _webService.SendGetRequest<FSSelectorTranslationModelJALLALIAResponse>(twoLetterISOLanguageName);
					translations = ParseJson(task.Content, translations);
				}

				return translations;
			}

		   /// <summary>
		   /// Supplies the bundled app resources that the base class uses as the local fallback
		   /// texts.
		   /// </summary>
		   protected override ResourceManager GetResourceManagerProtected()
			{
				return AppResources.ResourceManager;
			}

		}
	}
