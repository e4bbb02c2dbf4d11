using VelvaVan.UI.ViewModels;
using FFImageLoading.Transformations;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserSettingsView : BaseApplicationPage<UserSettingsViewModel>
    {
    }
}
