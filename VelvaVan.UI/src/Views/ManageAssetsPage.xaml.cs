/*
 * Code-behind for the asset management page, which slides a top action bar out of view while the
 * list scrolls down and back in when it scrolls up or returns to the top. Scroll events decide
 * between HideTopPanel and ShowTopPanel from the bar's current Y translation and the scroll delta.
 * A flag set when the UpdateAssetDetails custom command runs makes the next OnAppearing skip
 * re-showing the bar. The view model gets a callback through which it can ask for the bar to be
 * shown again.
 */
using VelvaVan.Core;
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.ViewModels;
using FFImageLoading.Forms;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix;
using Pelvilix.Enums;
using Pelvilix.Models;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManageAssetsPage : BaseApplicationPage<ManageAssetsPageViewModel>
    {
        public ManageAssetsPage() : base(false, true, true, true)
        {
            InitializeComponent();
        }

        /// <summary>
        /// First visible item index from the last processed scroll event; a new event with the same
        /// index is ignored.
        /// </summary>
        int _prevIndex = 0;
        /// <summary>
        /// Number of items visible while the list sat at its top; movement only counts when the
        /// list holds more items than this.
        /// </summary>
        int _minimumScrollableIndex = 0;
        /// <summary>
        /// Set by the UpdateAssetDetails command and cleared by the next OnAppearing, so that one
        /// appearance leaves the bar as it is.
        /// </summary>
        bool _restrictTopPanelVisibility;

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Returns after clearing the flag, so only one appearance is skipped.
            if (_restrictTopPanelVisibility)
            {
                _restrictTopPanelVisibility = false;
                return;
            }

            //If view is not set to visible then trigger the ShowTopPanel
            if (!actionBarStack.IsVisible)
            {
                ShowTopPanel();
            }
        }

        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object? parameters = null)
        {
            base.CommandExecutedProtected(command, customCommand, parameters);

            // Any other custom command leaves the flag untouched.
            if (customCommand == enCustomCommand.UpdateAssetDetails)
                _restrictTopPanelVisibility = true;
        }

        void ScrollableCollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            CollectionView scrollView = sender as CollectionView;

            // Being at the top always shows the bar. The count is recorded here, e.g. items 0 to 5
            // visible gives 6.
            if (e.FirstVisibleItemIndex == 0)
            {
                _minimumScrollableIndex = e.LastVisibleItemIndex + 1;

                if (!actionBarStack.IsVisible)
                {
                    ShowTopPanel();
                }

                return;
            }

            var items = scrollView.ItemsSource.OfType<object>();

            //If we still havent scrolled MINIMUMSCROLLABLE items then dont take into account the movement
            if (_minimumScrollableIndex >= items.Count())
                return;

            //Hack to combat a bug relating to wrongly setting the Scrolled Delta
            if (_prevIndex == e.FirstVisibleItemIndex)
            {
                _prevIndex = e.FirstVisibleItemIndex;
                return;
            }

            // A translation of zero means the bar is fully in place. Hiding needs a downward delta
            // above 8 and showing needs an upward delta above 3, which keeps small jitters from
            // toggling it.
            int offset = Convert.ToInt32(actionBarStack.TranslationY);
            if (offset == 0 && e.VerticalDelta > 8)
            {
                HideTopPanel();
            }
            else
            {
                if (offset != 0 && e.VerticalDelta < 0 && Math.Abs(e.VerticalDelta) > 3)
                {
                    ShowTopPanel();
                }
            }

            _prevIndex = e.FirstVisibleItemIndex;
        }

        protected override void OnBindingContextChanged()
        {
            // The callback is replaced on each binding context change, so the view model always
            // calls back into this page.
            base.OnBindingContextChanged();

            (BindingContext as ManageAssetsPageViewModel).UpdateTopPanelUI = () =>
            {
                UpdateTopPanelUI();
            };
        }

        /// <summary>
        /// After a refresh the top panel shows again, as the list it hid for may be gone.
        /// </summary>
        void UpdateTopPanelUI()
        {
            ShowTopPanelInMainThread();
        }

        /// <summary>
        /// The floating add opens or closes its menu.
        /// </summary>
        void FloatingButton_Tapped(object sender, EventArgs e)
        {
            var bindingContext = (BindingContext as ManageAssetsPageViewModel);
            bindingContext.IsMenuOpened = !bindingContext.IsMenuOpened;
        }

        void HideTopPanel()
        {
            // Grid height plus its top margin moves the bar entirely above the page edge.
            double distanceToMove = actionBarGrid.Height + actionBarGrid.Margin.Top;
            var bindingContext = (BindingContext as ManageAssetsPageViewModel);

            //Hide the inner stack panel regardless
            Task.WhenAll(
                    actionBarStack.TranslateTo(0, -distanceToMove, 500, Easing.CubicIn),
                    actionBarStack.FadeTo(0.25, 500)
                );

            //Only hide both if the IsJALLALIAVersion
            if (bindingContext.IsJALLALIAVersion)
            {
                Task.WhenAll(
                    actionBarGrid.TranslateTo(0, -distanceToMove, 500, Easing.CubicIn),
                    actionBarGrid.FadeTo(0.25, 500)
                );

                actionBarGrid.IsVisible = false;
            }
            actionBarStack.IsVisible = false;
        }

        void ShowTopPanel()
        {
            var bindingContext = (BindingContext as ManageAssetsPageViewModel);

            // Moving back to Y 0 resets the offset that the scroll handler reads, so a later
            // downward scroll can hide the bar again.
            Task.WhenAll(
                    actionBarStack.TranslateTo(0, 0, 500, Easing.CubicOut),
                    actionBarStack.FadeTo(1, 500)
                );

            if (bindingContext.IsJALLALIAVersion)
            {
                Task.WhenAll(
                    actionBarGrid.TranslateTo(0, 0, 500, Easing.CubicOut),
                    actionBarGrid.FadeTo(1, 200)
                );

                actionBarGrid.IsVisible = true;
            }
            actionBarStack.IsVisible = true;
        }
    }
}
