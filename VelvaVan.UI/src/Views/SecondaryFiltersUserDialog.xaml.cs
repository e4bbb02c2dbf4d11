/*
 * Code-behind for a modal page typed to SecondaryFiltersViewModel via BaseModalPage.
 */
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SecondaryFiltersUserDialog : BaseModalPage<SecondaryFiltersViewModel>
    {
        public SecondaryFiltersUserDialog()
        {
            // Loads the page's XAML-declared controls, compiled at build time.
            InitializeComponent();
        }
    }
}
