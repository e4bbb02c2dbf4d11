/*
 * Declares a request model type that has no properties, fields or methods of its own.
 */
namespace VelvaVan.Standard.Models.Web.Requests.TrackRequest
{
    public class TrackGuidedSearchRequest
    {
    }
}
