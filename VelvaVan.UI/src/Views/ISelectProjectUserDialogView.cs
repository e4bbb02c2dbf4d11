/*
 * Contract for a project-selection dialog view that scrolls to an index.
 */
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.Views
{
    public interface ISelectProjectUserDialogView : IView
    {
        void ScrollToIndex(int index);
    }
}
