using VelvaVan.UI.ViewModels;

using System.Threading.Tasks;

using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    public partial class SearchPage : BaseApplicationPage<SearchViewModel>, IGuidedSearchView
    {
        public async Task SearchStarted()
        {
            // Fade before disabling so the dimming is visible first; 0.3 opacity over 100 ms
            // signals content is locked during search.
            await ctrScroll.FadeTo(.3, 100);
            ctrScroll.IsEnabled = false;
        }

        public async Task SearchEnded()
        {
            // Restore full opacity before re-enabling input, mirroring SearchStarted.
            await ctrScroll.FadeTo(1, 100);
            ctrScroll.IsEnabled = true;
        }
    }
}
