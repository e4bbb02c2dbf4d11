/*
 * Builds a steel-protection request with only the base SteelProtectionFormRequest constructor and
 * does no document handling of its own.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
	public class SteelProtectionBackRequest : SteelProtectionFormRequest
	{
		public SteelProtectionBackRequest(SteelProtectionEJ steelProtection) : base(steelProtection)
		{

		}
	}
}
