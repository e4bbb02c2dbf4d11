using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Views.Pages;
using VelvaVan.UI.ViewModels;
using VelvaVan.Standard.Models.App;
using VelvaVan.Standard.Models.App.Enums;

namespace VelvaVan.UI.Views
{
    public partial class SolutionDetailsView : BaseModalPage<SolutionDetailsViewModel>
    {
    }
}
