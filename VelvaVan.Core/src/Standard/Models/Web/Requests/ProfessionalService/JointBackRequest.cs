/*
 * Joint payload that adds nothing to JointFormRequest, so Documents stays null.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    public class JointBackRequest : JointFormRequest
    {
        public JointBackRequest(JointEJ joint) : base(joint)
        {
        }
    }
}
