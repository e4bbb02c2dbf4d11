using System;
using System.Linq;
using System.Threading.Tasks;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Pelvilix.Enums;

namespace VelvaVan.UI.Views
{
    public partial class SearchResultView : BaseApplicationPage<SearchResultViewModel>
    {
        // This field holds the first visible item index of the last scroll event of the list. It is used to
        // detect changes into the scroll position. The panels are only moved once this index changes.
        int _prevIndex;

        // Once we scroll to the top, we don't want to scroll down in the app within a lap.
        // There's no way to detect if the list is scrolled to the top from the scroll event of the list itself.
        // So this is the workaround over there.
        int _minimumScrollableIndex;

        // Whenever we scroll to the top-most of the list, the menu panel is supposed to be visible again.
        // But if a command like showing the cart which results to view-hide is executed, we don't want to
        // show the surpressed menu panel. This fields aims to manage that.
        bool _restrictTopPanelVisibility;

        public SearchResultView() : base(true, true, true, false, 50d, true)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The flag applies to one appearance only; it is cleared here so the next return shows
            // the menu again.
            if (this._restrictTopPanelVisibility)
            {
                this._restrictTopPanelVisibility = false;
                return;
            }

            if (!this.mainMenuStack.IsVisible)
            {
                this.ShowTopPanel();
            }
        }

        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object? parameters = null)
        {
            base.CommandExecutedProtected(command, customCommand, parameters);

            // Showing the cart hides this page, so the next OnAppearing must not bring the menu
            // back.
            if (customCommand == enCustomCommand.CartShowed)
            {
                this._restrictTopPanelVisibility = true;
            }
        }

        private void Typicalslist_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            var scrolledWidget = sender as CollectionView;

            // Means that it has reached to the most top
            if (e.FirstVisibleItemIndex == 0)
            {
                // Everything visible while the list sits at the top is remembered, e.g. rows 0 to
                // 7 visible gives 8. While the list has no more items than that, later scroll
                // events leave the panels alone.
                this._minimumScrollableIndex = e.LastVisibleItemIndex + 1;
                if (!this.mainMenuStack.IsVisible)
                {
                    this.ShowTopPanel();
                }
                return;
            }

            var itemsSource = scrolledWidget.ItemsSource.OfType<object>();
            // This enumerates the whole items source on every scroll event past the top.
            if (this._minimumScrollableIndex >= itemsSource.Count())
            {
                return;
            }

            // Panels move only when the first visible index changes, so small scrolls inside the
            // same row are ignored.
            if (this._prevIndex == e.FirstVisibleItemIndex) // means it's scrolling
            {
                this._prevIndex = e.FirstVisibleItemIndex;
                return;
            }

            // A TranslationY of 0 marks the panels as shown; any other value means they are hidden
            // or moving.
            var yBound = Convert.ToInt32(this.productListStack.TranslationY);

            // The thresholds of 5 down and 3 up keep slight finger jitter from toggling the
            // panels.
            if (yBound == 0 && e.VerticalDelta > 5)
            {
                this.HideTopPanel();
            }
            else if (yBound != 0 && e.VerticalDelta < 0)
            {
                if (Math.Abs(e.VerticalDelta) > 3)
                {
                    this.ShowTopPanel();
                }
            }

            this._prevIndex = e.FirstVisibleItemIndex;
        }


        private void HideTopPanel()
        {
            // The offset is the strip's height plus its top margin, e.g. 40 + 10 gives -50.
            var productListStackTranslateTask = this.productListStack.TranslateTo(0, -(this.ctrScroll1.Height + this.ctrScroll1.Margin.Top), 500, Easing.CubicIn);
            var invalidCarTranslateTask = this.productListStack.FadeTo(0.25d, 500);
            var invalidCarTranslateTask1 = this.mainMenuStack.TranslateTo(0, -(this.ctrScroll1.Height + this.ctrScroll1.Margin.Top), 500, Easing.CubicIn);
            var invalidCarTranslateTask2 = this.mainMenuStack.FadeTo(0.25d, 500);
            Task.WhenAll(productListStackTranslateTask, invalidCarTranslateTask, invalidCarTranslateTask1, invalidCarTranslateTask2);
            // The visibility flags are set at once, not after the 500 ms animations, so other
            // checks see the target state immediately.
            this.ctrScroll1.IsVisible = false;
            this.mainMenuStack.IsVisible = false;
        }

        private void ShowTopPanel()
        {
            var productListStackTranslateTask = this.productListStack.TranslateTo(0, 0, 500, Easing.CubicOut);
            var invalidCarTranslateTask = this.productListStack.FadeTo(1, 500);
            var invalidCarTranslateTask1 = this.mainMenuStack.TranslateTo(0, 0, 500, Easing.CubicOut);
            var invalidCarTranslateTask2 = this.mainMenuStack.FadeTo(1, 500);
            Task.WhenAll(productListStackTranslateTask, invalidCarTranslateTask, invalidCarTranslateTask1, invalidCarTranslateTask2);

            this.ctrScroll1.IsVisible = true;
            this.mainMenuStack.IsVisible = true;
        }
    }
}
