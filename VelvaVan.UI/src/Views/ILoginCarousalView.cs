/*
 * Contract for a login carousel view that jumps to a given position.
 */
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.Views
{
    public interface ILoginCarousalView : IView
    {
        void ScrollToPosition(int position);
    }
}
