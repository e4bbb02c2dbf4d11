using VelvaVan.UI.ViewModels;

using System.Linq;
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

        /// <summary>
        /// Brings the row that holds the selected option into view, or goes back to the top when
        /// none is selected.
        /// </summary>
        public Task ScrollToSelectedElecement(bool animate = false)
        {
            var selectedRow = ctrStackPanel.Children.FirstOrDefault(x => (x.BindingContext as OptionItemsViewModel)?.Items.Any(y => y.IsSelected) == true);

            return selectedRow == null ? ctrScroll.ScrollToAsync(0, 0, animate) : ctrScroll.ScrollToAsync(selectedRow, ScrollToPosition.MakeVisible, animate);
        }

        public async Task SearchEnded()
        {
            // Restore full opacity before re-enabling input, mirroring SearchStarted.
            await ctrScroll.FadeTo(1, 100);
            ctrScroll.IsEnabled = true;
        }
    }
}
