/*
 * Page for SelectDropDownOptionViewModel that passes fixed settings to its base page, then loads
 * its XAML.
 */
using VelvaVan.UI.ViewModels;
using Pelvilix;
using Xamarin.Forms;


namespace VelvaVan.UI.Views
{
	public partial class SelectDropDownOptionView : BaseApplicationPage<SelectDropDownOptionViewModel>

	{

		public SelectDropDownOptionView() : base(false, false, true, false, double.MinValue, true)
		{
			// Builds the controls declared in the matching XAML file.
			InitializeComponent();
		}
	}
}
