/*
 * Describes one filter entry in a dialog: display text, an image and a professional-service
 * status.
 */
using VelvaVan.Standard.Models.App.Enums;

namespace VelvaVan.Standard.Models.App.UserDialogs
{
	public class DialogFilterItem
	{
		public string Translation { get; set; }

		public int Id { get; set; }

		public string ImageSource { get; set; }

		public enProfessionalServiceStatus Status { get; set; }
	}
}
