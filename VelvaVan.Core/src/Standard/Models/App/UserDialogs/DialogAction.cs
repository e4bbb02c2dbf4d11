/*
 * Describes one action a dialog offers: an id, display text and description.
 */
namespace VelvaVan.Standard.Models.App.UserDialogs
{
	public class DialogAction
	{
		public string Translation { get; set; }

		public string Description { get; set; }

		public int Id { get; set; }
	}
}
