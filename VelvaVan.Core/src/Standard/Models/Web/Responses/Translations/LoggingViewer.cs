/*
 * Maps the logging viewer's breadcrumbs and filters translation sections onto nested Breadcrumbs
 * and Filters objects.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class LoggingViewer
    {
				[JsonProperty("breadcrumbs")]
				public Breadcrumbs Breadcrumbs { get; set; }

				[JsonProperty("filters")]
				public Filters Filters { get; set; }
    }
}
