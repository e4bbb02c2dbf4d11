
/*
 * Contract for a guided-search view that scrolls to its selected element.
 */
using System.Threading.Tasks;

using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.Views
{
    public interface IGuidedSearchView : IView
    {
        Task ScrollToSelectedElecement(bool animate = false);
    }
}
