using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
	public partial class ApplicationTypeDetailsView : ScrollView
	{
		public ApplicationTypeDetailsView()
		{
			// Builds the child controls from the XAML; skipping it leaves the view empty.
			InitializeComponent();
			// Each penetrant of the list is made by the template of ApplicationTypeDetailsView.cs.
			BindableLayout.SetItemTemplate(penetrantsLayout, new DataTemplate(new ApplicationTypeDetailsTemplate(this).LoadDataTemplate));
		}
	}
}
