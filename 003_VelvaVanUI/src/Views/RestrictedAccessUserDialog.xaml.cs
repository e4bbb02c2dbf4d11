using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RestrictedAccessUserDialog : BaseApplicationPage<VelvaVan.UI.ViewModels.RestrictedAccessUserDialogViewModel>
    { 
        /// <summary>
        /// Page UI comes from the XAML; the view model type is fixed by the base class generic
        /// argument.
        /// </summary>
        public RestrictedAccessUserDialog()
        {
            // Required before any named XAML element or binding is usable.
            InitializeComponent();
        }
    }
}
