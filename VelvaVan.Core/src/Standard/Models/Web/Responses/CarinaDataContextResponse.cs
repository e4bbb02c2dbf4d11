/*
 * Outer wrapper whose Response holds a result that carries an integer status.
 */
namespace VelvaVan.Standard.Models.Web.Responses
{
    public class CarinaDataContextResponse
    {
        public CarinaResultResponse Response { get; set; }
    }
}
