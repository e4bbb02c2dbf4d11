/*
 * Page bound to DirectSearchViewModel that focuses its search bar 0.7 seconds after appearing and
 * disposes that search bar when it disappears.
 */
using System;
using System.Threading.Tasks;
using VelvaVan.Core.Constants;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Pelvilix.MVVM.Views.Controls;

namespace VelvaVan.UI.Views
{
    public partial class DirectSearchView : BaseApplicationPage<DirectSearchViewModel>
    {
        public DirectSearchView()
        {
            InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            searchBar.Dispose();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Because the method is async void, the caller resumes at this await, and focus is set
            // only after the delay.
            await Task.Delay(TimeSpan.FromSeconds(0.7));
            searchBar.SetFocus();
        }
    }
}
