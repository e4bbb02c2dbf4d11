using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;

using VelvaVan.UI.ViewModels;
using VelvaVan.Core.Constants;

namespace VelvaVan.UI.Views
{
    public partial class SelectWorkflowRegionPageTablet : BaseApplicationPage<SelectWorkflowRegionPageViewModel>
    {
        /// <summary>
        /// The base's defaults keep the navigation bar, and the XAML makes the back button
        /// unresponsive, holding the user in the sign-in flow.
        /// </summary>
        public SelectWorkflowRegionPageTablet()
        {
            InitializeComponent();
        }
    }
}
