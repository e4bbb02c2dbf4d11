
/*
 * Code-behind for a modal page typed to SelectActionUserDialogViewModel; it only loads its XAML
 * layout.
 */
using VelvaVan.UI.ViewModels;

using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectActionUserDialog : BaseModalPage<SelectActionUserDialogViewModel>
    {
        public SelectActionUserDialog()
        {
            // Builds the controls declared in the XAML, which the XamlCompilation attribute
            // compiles at build time.
            InitializeComponent();
        }
    }
}
