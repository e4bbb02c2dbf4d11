/*
 * Joint review payload: same as JointDraftRequest, so it carries the entity's documents.
 */
namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
    using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

    public class JointReviewRequest : JointDraftRequest
    {
        public JointReviewRequest(JointEJ joint) : base(joint)
        {
        }
    }
}
