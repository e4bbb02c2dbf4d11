using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelvaVan.Core.Constants;
using VelvaVan.UI.Services.Contracts;
using VelvaVan.UI.ViewModels;
using Xamarin.CommunityToolkit.Extensions;
using Setter = Xamarin.Forms.Setter;

namespace VelvaVan.UI.Views
{
    public partial class GSView : BaseApplicationPage<GuidedSearchViewModel>, IGuidedSearchView, Pelvilix.Services.Contracts.IView
    {
    }
}
