/*
 * Innermost layer of the response chain, carrying only an integer Status.
 */
namespace VelvaVan.Standard.Models.Web.Responses
{
    public class CarinaStatusResponse
    {
        public int Status { get; set; }
    }
}
