using VelvaVan.Services.Contracts;
using VelvaVan.UI.ViewModels;
using VelvaVan.UI.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.Views.JALLALIA
{
    [XamlFilePath("Views/JALLALIA/CCMSContactDetailsView.xaml")]
    public partial class CCMSContactDetailsView : BaseApplicationPage<CCMSContactDetailsViewModel>
    {
    }
}
