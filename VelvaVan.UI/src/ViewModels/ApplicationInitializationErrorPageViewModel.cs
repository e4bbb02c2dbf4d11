/*
 * View model for the initialization error page; it adds nothing to the base class.
 */
using Xamarin.Forms;
using Pelvilix.Enums;

namespace VelvaVan.UI.ViewModels
{
    public class ApplicationInitializationErrorPageViewModel : BaseApplicationViewModel
    {
        public ApplicationInitializationErrorPageViewModel()
        {
        }
    }
}
