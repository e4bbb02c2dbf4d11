/*
 * Middle layer of the response chain, whose Result holds the status object.
 */
namespace VelvaVan.Standard.Models.Web.Responses
{
    public class CarinaResultResponse
    {
        public CarinaStatusResponse Result { get; set; }
    }
}
