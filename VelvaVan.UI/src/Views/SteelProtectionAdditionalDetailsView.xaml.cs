/*
 * Code-behind for a StackLayout whose children are declared in its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SteelProtectionAdditionalDetailsView : StackLayout
    {
        public SteelProtectionAdditionalDetailsView()
        {
            // Builds the XAML-declared children; named elements are null until this call runs.
            InitializeComponent();
        }
    }
}
