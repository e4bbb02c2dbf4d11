/*
 * Builds a revision request using only the base constructor, so Documents stays null as that
 * constructor leaves it.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
	public class RevisionBackRequest : RevisionFormRequest
	{
		public RevisionBackRequest(RevisionEJ revision) : base(revision)
		{

		}
	}
}
