using VelvaVan.UI.ViewModels;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlFilePath("Views/ManageSolutions/SolutionDetailsView.xaml")]
    public partial class SolutionDetailsView : BaseModalPage<SolutionDetailsViewModel>
    {
        public SolutionDetailsView()
        {
            // Builds the XAML-declared layout; named elements stay null until this call returns.
            InitializeComponent();
        }
    }
}
