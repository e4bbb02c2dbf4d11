/*
 * Loading page bound to LoadingPageViewModel through the shared base page; it builds its XAML
 * layout and stops the loading indicator when hidden.
 */
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPage : BaseApplicationPage<LoadingPageViewModel>
    {
        public LoadingPage() : base(false, true, true, false, double.MinValue, false)
        {
            InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Runs after the base handler, so the indicator is stopped once the page is no longer
            // shown.
            ctrLoadingIndicator.Stop();
        }
    }
}
