/*
 * Code-behind that builds a StackLayout from its XAML markup.
 */
using Xamarin.Forms;

namespace VelvaVan.UI.Views {
    public partial class SteelProtectionRatingView : StackLayout {
        public SteelProtectionRatingView() {
            // Loads the XAML-declared children into this layout.
            InitializeComponent();
        }
    }
}
