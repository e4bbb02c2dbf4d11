/*
 * Xamarin.Forms page typed to UserSettingsViewModel through its generic base page class.
 */
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    public partial class UserSettingsView : BaseApplicationPage<UserSettingsViewModel>
    {
        public UserSettingsView() : base(false, false, true, false)
        {
            // Builds the controls declared in this page's XAML markup.
            InitializeComponent();
        }
    }
}
