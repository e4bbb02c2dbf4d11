/*
 * Both methods call ShowTopPanel only while actionBarStack is hidden: one defers the check to
 * ExecuteInMainThread, the other runs it at once.
 */
using VelvaVan.UI.ViewModels;
using VelvaVan.UI.Views.Controls;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;
using FlexLayoutBase = Xamarin.Forms.FlexLayout;
using SliderBase = Xamarin.Forms.Slider;

namespace VelvaVan.UI.Views
{
    public partial class ManageAssetsPage : BaseApplicationPage<ManageAssetsPageViewModel>
    {
        private void ShowTopPanelInMainThread()
        {
            // The visibility check sits inside the delegate, so it is evaluated when the delegate
            // runs, not when it is handed over.
            _essentialsService.ExecuteInMainThread(() =>
            {
                if (!actionBarStack.IsVisible)
                {
                    ShowTopPanel();
                }
            });
        }

        /// <summary>
        /// Same guard without deferral, so ShowTopPanel has run before this method returns.
        /// </summary>
        private void ShowTopPanelNow()
        {
            if (!actionBarStack.IsVisible)
            {
                ShowTopPanel();
            }
        }
    }
}
