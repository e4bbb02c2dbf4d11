/*
 * Contract for a comments view that scrolls to an item and removes focus from its input field.
 */
using System.Threading.Tasks;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.Views
{
    public interface ICommentsView : IView
    {
        Task ScrollToIndex(object index, bool animate = false);

        void UnFocusInputField();
    }
}
