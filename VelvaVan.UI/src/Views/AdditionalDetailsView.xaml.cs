/*
 * StackLayout view whose children are declared in its paired XAML.
 */
using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    public partial class AdditionalDetailsView : StackLayout
    {
        public AdditionalDetailsView()
        {
            // Builds the XAML-declared children before any use of them.
            InitializeComponent();
        }
    }
}
