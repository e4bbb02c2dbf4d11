/*
 * Scrollable Xamarin.Forms view whose content is declared in XAML.
 */
using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
	public partial class ReviewView : ScrollView
    {
        public ReviewView()
		{
            // Loads the XAML-declared children.
            InitializeComponent();
        }
    }
}
