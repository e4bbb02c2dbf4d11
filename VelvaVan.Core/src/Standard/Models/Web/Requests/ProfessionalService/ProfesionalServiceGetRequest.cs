/*
 * Holds only a service Id string, without any JSON name attribute.
 */
namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class ProfesionalServiceGetRequest   
    {
        public string Id { get; set; }

        public ProfesionalServiceGetRequest()
        {

        }
    }
}
