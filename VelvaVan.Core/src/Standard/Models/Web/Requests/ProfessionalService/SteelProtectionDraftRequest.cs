/*
 * Builds a steel-protection draft request. After the base constructor runs, Documents is set to a
 * new list copied from the service info's documents.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
	public class SteelProtectionDraftRequest : SteelProtectionFormRequest
	{
		public SteelProtectionDraftRequest(SteelProtectionEJ steelProtection) : base(steelProtection)
		{
			Documents = new System.Collections.Generic.List<Document>(steelProtection.ProfessionalServiceInfo.Documents);
		}
	}
}
