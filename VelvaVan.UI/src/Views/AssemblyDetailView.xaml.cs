/*
 * A Xamarin.Forms StackLayout whose content comes from its paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    public partial class AssemblyDetailView : StackLayout
    {
        public AssemblyDetailView()
        {
            // Builds the children declared in XAML.
            InitializeComponent();
        }
    }
}
