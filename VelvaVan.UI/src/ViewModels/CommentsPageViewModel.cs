/*
 * Page-level view model that reuses the comments view model unchanged.
 */
namespace VelvaVan.UI.ViewModels
{
    public class CommentsPageViewModel : CommentsViewViewModel
    {
        public CommentsPageViewModel()
        {
        }
    }
}
