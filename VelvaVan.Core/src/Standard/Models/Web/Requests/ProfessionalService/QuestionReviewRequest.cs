/*
 * Builds a question review request from the base form. Documents then gets a new list holding the
 * service info's documents, so later changes to that source list do not reach the request.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
	public class QuestionReviewRequest : QuestionFormRequest
	{
		public QuestionReviewRequest(ProfessionalServiceInfo professionalServiceInfo) : base(professionalServiceInfo)
		{
			Documents = new System.Collections.Generic.List<Document>(professionalServiceInfo.Documents);
		}
	}
}
