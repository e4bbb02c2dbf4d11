using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GSView : BaseApplicationPage<ViewModels.GuidedSearchViewModel>, IGuidedSearchView, Pelvilix.Services.Contracts.IView
    {

    }
}
