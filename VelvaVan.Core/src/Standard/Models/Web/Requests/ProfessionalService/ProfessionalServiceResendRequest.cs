
/*
 * Carries no data: just an empty parameterless constructor and no properties.
 */
namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class ProfessionalServiceResendRequest
    {
        public ProfessionalServiceResendRequest()
        {

        }
    }
}
