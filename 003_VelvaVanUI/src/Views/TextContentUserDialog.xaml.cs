namespace VelvaVan.UI.Views
{
	public partial class TextContentUserDialog : BasePopup<ViewModels.TextContentUserDialogViewModel>
	{
		/// <summary>
		/// Layout comes from the XAML; its triggers switch margin, height and colour on
		/// IsNeedPadding, and HeightRequest -1 drops the fixed 128 height.
		/// </summary>
		public TextContentUserDialog()
		{
			InitializeComponent();
		}
	}
}
