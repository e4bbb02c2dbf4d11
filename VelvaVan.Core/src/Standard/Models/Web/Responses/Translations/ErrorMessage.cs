/*
 * Carries the translated texts of an error: a title, a message and three argument strings read
 * from the argument_document, argument_comment and argument_request keys.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class ErrorMessage
    {
        [JsonProperty("title")]
			public string Title { get; set; }

			[JsonProperty("message")]
			public string Message { get; set; }

			[JsonProperty("argument_document")]
			public string ArgumentDocument { get; set; }

			[JsonProperty("argument_comment")]
			public string ArgumentComment { get; set; }

			[JsonProperty("argument_request")]
			public string ArgumentRequest { get; set; }
    }
}
