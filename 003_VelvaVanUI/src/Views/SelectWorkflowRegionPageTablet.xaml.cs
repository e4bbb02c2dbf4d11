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
        /// Base flags keep the navigation bar, leave the menu off and make the back button
        /// unresponsive, holding the user in the sign-in flow.
        /// </summary>
        public SelectWorkflowRegionPageTablet() : base(hideNavigationBar: false, isAcceptedMenu: false, isBackButtonDoesntRespond: true)
        {
            InitializeComponent();
        }
    }
}
