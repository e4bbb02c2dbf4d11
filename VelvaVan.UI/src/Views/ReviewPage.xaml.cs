/*
 * Code-behind for a XAML page compiled at build time, whose base page class is typed to
 * ReviewPageViewModel.
 */
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewPage : BaseApplicationPage<ReviewPageViewModel>
    {
        public ReviewPage()
        {
            // Builds the controls declared in the paired XAML; without this call the page shows
            // nothing.
            InitializeComponent();
        }
    }
}
