using VelvaVan.UI.ViewModels;

namespace VelvaVan.UI.Views
{
    using Xamarin.Forms.Xaml;

    [XamlFilePath("Views/ManageSolutions/ManageAssetsPage.xaml")]
    public partial class ManageAssetsPage : BaseApplicationPage<ManageAssetsPageViewModel>
    {
    }
}
