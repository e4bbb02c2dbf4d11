using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
	public partial class ApplicationTypeDetailsView : ScrollView
	{
		public ApplicationTypeDetailsView()
		{
			// Builds the child controls from the XAML; skipping it leaves the view empty.
			InitializeComponent();
		}
	}
}
