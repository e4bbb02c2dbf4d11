/*
 * Loads translation strings for one language by sending GET requests for several translation
 * models to a web service and passing each response's content to ParseJson together with a shared
 * dictionary. GetTranslationsByLanguage runs the FS request first and then the general batch, so
 * every result is parsed into the same dictionary in that order. A request whose response reports
 * failure is sent one more time and its content parsed again, with no further retries. The
 * resource manager override hands AppResources to the base class.
 */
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
			/// <summary>
			/// Both helpers receive the caller's dictionary; their return values are not used, and
			/// this method returns the dictionary it was given.
			/// </summary>
			protected override async Task<Dictionary<string,string>> GetTranslationsByLanguage(string twoLetterISOLanguageName, Dictionary<string, string> translations)
			{
				await GetFSTranslations(twoLetterISOLanguageName, translations);
				await GetGeneralTranslations(twoLetterISOLanguageName, translations);

				return translations;
			}

			private async Task<Dictionary<string, string>> GetGeneralTranslations(string twoLetterISOLanguageName, Dictionary<string, string> translations)
			{
				// Get all.
				var psTask = _webService.SendGetRequest<FSSelectorPSi18nTranslationModelResponse>(twoLetterISOLanguageName);
				var questionsTask = _webService.SendGetRequest<FSSelectorPSQuestionsi18nTranslationModelResponse>(twoLetterISOLanguageName);
				var revisionTask = _webService.SendGetRequest<FSSelectorPSRevisioni18nTranslationModelResponse>(twoLetterISOLanguageName);
				var ejTask = _webService.SendGetRequest<FSSelectorPSEJ18nTranslationModelResponse>(twoLetterISOLanguageName);
				var microappTask = _webService.SendGetRequest<FSSelectorMicroappClientTranslationModel>(twoLetterISOLanguageName);
				var cdTask = _webService.SendGetRequest<FSSelectorCDi18nTranslationModelResponse>(twoLetterISOLanguageName);

				// All six requests were started before this line, so they run concurrently; the
				// awaits that follow only read results that have already completed.
				await Task.WhenAll(psTask, questionsTask, revisionTask, ejTask, microappTask, cdTask);

				var psResponse = await psTask;
				var questionsResponse = await questionsTask;
				var revisionResponse = await revisionTask;
				var ejResponse = await ejTask;
				var microappResponse = await microappTask;
				var cdResponse = await cdTask;

				// Content is parsed even when a response failed, before the retry checks below
				// run.
				translations = ParseJson(psResponse.Content, translations);
				translations = ParseJson(questionsResponse.Content, translations);
				translations = ParseJson(revisionResponse.Content, translations);
				translations = ParseJson(ejResponse.Content, translations);
				translations = ParseJson(microappResponse.Content, translations);
				translations = ParseJson(cdResponse.Content, translations);

				// Check for 0
				if (!psResponse.IsSuccess)
				{
				   // Each failed request is retried once, one after another rather than
				   // concurrently, using the same language name as the first attempt.
				   psTask = _webService.SendGetRequest<FSSelectorPSi18nTranslationModelResponse>(twoLetterISOLanguageName);
				   psResponse = await psTask;

				   translations = ParseJson(psResponse.Content, translations);
				}

				// Check for 1
				if (!questionsResponse.IsSuccess)
				{
					questionsTask = _webService.SendGetRequest<FSSelectorPSQuestionsi18nTranslationModelResponse>(twoLetterISOLanguageName);
					questionsResponse = await questionsTask;

					translations = ParseJson(questionsResponse.Content, translations);
				}

				// Check for 2
				if (!revisionResponse.IsSuccess)
				{
					revisionTask = _webService.SendGetRequest<FSSelectorPSRevisioni18nTranslationModelResponse>(twoLetterISOLanguageName);
					revisionResponse = await revisionTask;

				   translations = ParseJson(revisionResponse.Content, translations);
				}

				// Check for 3
				if (!ejResponse.IsSuccess)
				{
				   ejTask = _webService.SendGetRequest<FSSelectorPSEJ18nTranslationModelResponse>(twoLetterISOLanguageName);
				   ejResponse = await ejTask;

				   translations = ParseJson(ejResponse.Content, translations);
				}

				// Check for 4
				if (!microappResponse.IsSuccess)
				{
					microappTask = _webService.SendGetRequest<FSSelectorMicroappClientTranslationModel>(twoLetterISOLanguageName);
					microappResponse = await microappTask;

					translations = ParseJson(microappResponse.Content, translations);
				}

				// Check for 5
				if (!cdResponse.IsSuccess)
				{
					cdTask = _webService.SendGetRequest<FSSelectorCDi18nTranslationModelResponse>(twoLetterISOLanguageName);
					cdResponse = await cdTask;

					translations = ParseJson(cdResponse.Content, translations);
				}

				return translations;
			}

			private async Task<Dictionary<string, string>> GetFSTranslations(string twoLetterISOLanguageName, Dictionary<string, string> translations)
			{
				// Uses the first two characters of the given name, so "en-US" becomes "en"; if
				// that code is not in FSSupportedLanguages, the code of the first supported entry
				// is used instead. A name shorter than two characters makes Substring throw.
				var twoLettersIsoLanguageInfo = Constants.FSSupportedLanguages().FirstOrDefault(x => x.TwoLetterIso == twoLetterISOLanguageName.Substring(0, 2))?.TwoLetterIso ?? Constants.FSSupportedLanguages().First().TwoLetterIso;
				//Get JALLALIA Response
				var task = await _webService.SendGetRequest<FSSelectorTranslationModelJALLALIAResponse>(twoLettersIsoLanguageInfo);
				translations = ParseJson(task.Content, translations);

				// Check is fail
				if (!task.IsSuccess)
				{
					// The retry sends the original language name, not the code normalized above.
					task = await _webService.SendGetRequest<FSSelectorTranslationModelJALLALIAResponse>(twoLetterISOLanguageName);
					translations = ParseJson(task.Content, translations);
				}

				return translations;
			}

		   protected override ResourceManager GetResourceManagerProtected()
			{
				// The base class reads its resources through this override.
				return AppResources.ResourceManager;
			}

		}
	}
