/*
 * Code-behind for a XAML page whose base class ties it to SelectWorkflowRegionPageViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Extensions;

using VelvaVan.UI.ViewModels;

namespace VelvaVan.UI.Views
{
    public partial class SelectWorkflowRegionPage
        : BaseApplicationPage<SelectWorkflowRegionPageViewModel>
    {
        #region Public and private fields, properties, constructor

        public SelectWorkflowRegionPage()
        {
            // Builds the controls declared in the XAML; named elements stay null until this runs.
            InitializeComponent();
        }

        #endregion
    }
}
