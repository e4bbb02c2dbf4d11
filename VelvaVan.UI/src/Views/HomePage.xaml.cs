/*
 * Code-behind for the home page, whose XAML is compiled at build time and whose generic base page
 * is typed on HomePageViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using VelvaVan.UI.ViewModels;

using Pelvilix.MVVM.Views.Animations;
using Pelvilix.MVVM.Views.Controls;

using VelvaVan.Core.Constants;


namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : BaseApplicationPage<HomePageViewModel>
    {
        #region Constructors

        public HomePage()
        {
            // Builds the controls declared in the paired XAML, so it must run before any of them
            // are used.
            InitializeComponent();
        }

        #endregion
    }
}
