/*
 * Builds a steel-protection review request through the draft constructor, so Documents is filled
 * the same way as for a draft.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
	public class SteelProtectionReviewRequest : SteelProtectionDraftRequest
	{
		public SteelProtectionReviewRequest(SteelProtectionEJ steelProtection) : base(steelProtection)
		{

		}
	}
}
