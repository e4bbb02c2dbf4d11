/*
 * Code-behind for a StackLayout whose child views are declared in its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    public partial class EndoShieldAdditionalDetailsView : StackLayout
    {
        public EndoShieldAdditionalDetailsView()
        {
            // Loads the XAML-declared children; without this call the layout stays empty.
            InitializeComponent();
        }
    }
}
