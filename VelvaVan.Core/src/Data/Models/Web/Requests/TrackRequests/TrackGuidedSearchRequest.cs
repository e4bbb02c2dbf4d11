/*
 * Memberless record, so value equality makes any two instances equal.
 */
namespace VelvaVan.Data.Models.Web.Requests.TrackRequests;
public record TrackGuidedSearchRequest
{
}
