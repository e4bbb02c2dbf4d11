/*
 * Code-behind for a page whose view model type is fixed by the generic base class.
 */
using VelvaVan.UI.ViewModels;

namespace VelvaVan.UI.Views
{
    public partial class DeleteUserDataPage : BaseApplicationPage<DeleteUserDataPageViewModel>
    {
        public DeleteUserDataPage() : base(false, false, true, false, double.MinValue, true)
        {
            // Builds the controls declared in the page's XAML markup.
            InitializeComponent();
        }
    }
}
