/*
 * Code-behind for a page typed to BeforeStartSettingsPageViewModel; it passes fixed options to the
 * base page and loads its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using VelvaVan.UI.ViewModels;

namespace VelvaVan.UI.Views {

    public partial class BeforeStartSettingsPage : BaseApplicationPage<BeforeStartSettingsPageViewModel> {

        public BeforeStartSettingsPage() : base(false, false, true, false, double.MinValue, true) {
            
            // Builds the XAML-declared controls only after the base constructor has run.
            this.InitializeComponent();
        }
    }
}
