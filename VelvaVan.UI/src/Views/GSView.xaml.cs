/*
 * Page code-behind typed to GuidedSearchViewModel that scrolls to the first entry whose inner
 * stack has background color #D0021B, or to the top otherwise. Exceptions from base appearing are
 * logged, and unsubscribing raises ReloadInfo on _commandsBus after base cleanup.
 */
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Services;
using System;
using System.Threading.Tasks;

namespace VelvaVan.UI.Views
{
    public partial class GSView : BaseApplicationPage<GuidedSearchViewModel>, IGuidedSearchView
    {
        public GSView()
        {
            InitializeComponent(); 
        }

        public async Task ScrollToSelectedElecement(bool animate = false)
        {
            var _layout = ctrScroll.FindByName<StackLayout>("ctrStackPanel");

            // With no panel there is nothing to search, so it scrolls to the top without the 50 ms
            // wait.
            if (_layout == null)
            {
                await ctrScroll.ScrollToAsync(0, 0, true);
                return;
            }

            // Searches two levels: each child of ctrStackPanel is taken as a StackLayout whose
            // children each contain a ctrInnerStack, and the first color match in layout order
            // ends the search.
            foreach (View _child in _layout.Children)
            {
                var categoryStack = _child as StackLayout;

                foreach (View _childA in categoryStack.Children)
                {
                    var titleStack = _childA.FindByName<StackLayout>("ctrInnerStack");
                    if (titleStack.BackgroundColor.Equals(Color.FromHex("#D0021B")))
                    {
                        await Task.Delay(TimeSpan.FromMilliseconds(50));
                        await ctrScroll.ScrollToAsync(titleStack, ScrollToPosition.End, true);
                        return;
                    }
                }
            }

            // Reached only when no entry matched.
            await Task.Delay(TimeSpan.FromMilliseconds(50));
            await ctrScroll.ScrollToAsync(0, 0, true);

        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }
        }

        protected override void UnsubscribeEventsProtected()
        {
            base.UnsubscribeEventsProtected();

            _commandsBus.RaiseCommand(enCustomCommand.ReloadInfo);
        }

    }
    
}
