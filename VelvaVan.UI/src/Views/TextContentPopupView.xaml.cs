/*
 * Shows a message popup whose layout comes from XAML and whose view model type the base class
 * fixes.
 */
namespace VelvaVan.UI.Views
{
	public partial class TextContentPopupView : BasePopupView<ViewModels.TextContentUserDialogViewModel, Pelvilix.Data.Models.MessagePopupInfo>, Core.Models.App.UserDialogs.Interfaces.ITextContentPopupView
	{
		public TextContentPopupView(Pelvilix.Data.Models.MessagePopupInfo model) : base(model)
		{
			InitializeComponent();
		}
	}
}
