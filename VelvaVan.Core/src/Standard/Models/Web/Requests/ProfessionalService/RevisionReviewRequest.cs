/*
 * Builds a revision review request and refills the Documents that the base constructor clears,
 * using a new list copied from the revision's service info.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
	public class RevisionReviewRequest : RevisionFormRequest
	{
		public RevisionReviewRequest(RevisionEJ revision) : base(revision)
		{
			Documents = new System.Collections.Generic.List<Document>(revision.ProfessionalServiceInfo.Documents);
		}
	}
}
