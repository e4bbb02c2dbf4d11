/*
 * Empty request type with no members, so it carries no data.
 */
namespace VelvaVan.Data.Models.Web.Requests.TrackRequest
{
    public class TrackDirectSearchRequest
    {
    }
}
