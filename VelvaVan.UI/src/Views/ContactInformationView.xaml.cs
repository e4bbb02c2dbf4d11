/*
 * Code-behind for a scrollable view whose markup is compiled from XAML at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactInformationView : ScrollView
    {
        public ContactInformationView()
        {
            // Builds the child elements declared in the XAML; without it the view stays empty.
            InitializeComponent();
        }
    }
}
