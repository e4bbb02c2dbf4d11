/*
 * Code-behind for a StackLayout whose child elements are declared in compiled XAML and built by
 * the constructor.
 */
using VelvaVan.Core.Constants;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateProjectAddressStepView : StackLayout
    {
        public CreateProjectAddressStepView()
        {
            // Without this call the XAML-declared children are never created and the layout stays
            // empty.
            InitializeComponent();
        }
    }
}
