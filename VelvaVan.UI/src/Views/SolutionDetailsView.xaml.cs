/*
 * Loads the solution details modal page from its XAML, then gives the secondary products control
 * an item template.
 */
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    public partial class SolutionDetailsView : BaseModalPage<SolutionDetailsViewModel>
    {
        public SolutionDetailsView()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates ctrSecondaryProducts; the
            // DataTemplate calls LoadDataTemplate each time it builds an item.
            ctrSecondaryProducts.ItemTemplate = new DataTemplate(LoadDataTemplate);
        }
    }
}
