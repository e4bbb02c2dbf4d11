/*
 * Builds static data templates that each render a circle-button icon from the Icons constants as
 * an SvgImage for this page.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.MVVM.Views.Controls;

namespace VelvaVan.UI.Views
{
    public partial class ManageAssetsPage : BaseApplicationPage<ManageAssetsPageViewModel>
    {
        private static DataTemplate CreateAddCircleButtonTemplate()
        {
            // The factory runs each time the template is instantiated, so every user of the
            // template gets its own SvgImage.
            return new DataTemplate(() => new SvgImage
            {
                Source = Icons.csADD_CIRCLE_BUTTON_ICON
            });
        }

        private static DataTemplate CreateCloseCircleButtonTemplate()
        {
            // Same pattern as the add template, with only the icon constant differing.
            return new DataTemplate(() => new SvgImage
            {
                Source = Icons.csCLOSE_CIRCLE_BUTTON_ICON
            });
        }
    }
}
