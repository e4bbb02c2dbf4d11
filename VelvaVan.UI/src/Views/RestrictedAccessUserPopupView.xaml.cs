using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RestrictedAccessUserPopupView : BasePopupView<VelvaVan.UI.ViewModels.RestrictedAccessUserDialogViewModel, Pelvilix.Models.RestrictedPopupInfo>, VelvaVan.Core.Models.App.UserDialogs.Interfaces.IRestrictedUserPopupView
    { 
        /// <summary>
        /// Popup UI comes from the XAML; the view model type is fixed by the base class generic
        /// argument.
        /// </summary>
        public RestrictedAccessUserPopupView(Pelvilix.Models.RestrictedPopupInfo model) : base(model)
        {
            // Required before any named XAML element or binding is usable.
            InitializeComponent();
        }
    }
}
