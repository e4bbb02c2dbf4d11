/*
 * Request type reusing the members of ProfesionalServiceGetResponse and declaring nothing of its
 * own.
 */
using VelvaVan.Standard.Models.Web.Responses;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class GetProfesionalServiceByID : ProfesionalServiceGetResponse
    {
    }
}
