using VelvaVan.Core.Constants;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlFilePath("Views/ManageSolutions/ManageAssetsPage.xaml")]
    public partial class ManageAssetsPage : BaseApplicationPage<ManageAssetsPageViewModel>
    {
    }
}
