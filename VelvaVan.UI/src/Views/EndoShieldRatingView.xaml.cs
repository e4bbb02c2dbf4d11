/*
 * Code-behind for a StackLayout whose content comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class EndoShieldRatingView : StackLayout {
        public EndoShieldRatingView () {
            // Loads the XAML-declared children, so they exist only after this call returns.
            InitializeComponent ();
        }
    }
}
