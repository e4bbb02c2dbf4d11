/*
 * Popup kinds, with None as the zero default.
 */
namespace VelvaVan.UI.Views
{
	public enum enPopUpType
	{
		None = 0,
		MessageBox = 1,
		Page = 2,
	}
}
