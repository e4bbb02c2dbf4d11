/*
 * Keeps the last index asked for in ScrollToIndex and runs the scroll step again whenever the
 * view's Height changes. It also turns a tap on a row into the command of one of that row's swipe
 * buttons. The stored index lives in a field that ScrollToIndex and the PropertyChanged handler
 * share, so a later resize reuses the last request. A tap goes from the tapped StackLayout to its
 * parent Grid and the first SwipeView in that Grid, then picks a button by the swipe view's open
 * state.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using System;
using System.ComponentModel;
using System.Linq;
using Pelvilix.Data.Extensions;

namespace VelvaVan.UI.Views
{
    public partial class DocumentsView : Grid, IDocumentsView
    {
        /// <summary>
        /// Null until ScrollToIndex is first called, so a Height change before any request stops at
        /// the null check.
        /// </summary>
        object _indexToScroll;

        public DocumentsView()
        {
            InitializeComponent();

            PropertyChanged += DocumentsView_PropertyChanged;
        }

        void DocumentsView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Height")
            {
                // The handler is synchronous, so the task is started here and not awaited.
                ScrollToIndexInner(_indexToScroll).SafeFireAndForget();
            }
        }

        public Task ScrollToIndex(object index)
        {
            _indexToScroll = index;
            return ScrollToIndexInner(index);
        }

        async Task ScrollToIndexInner(object index)
        {
            if (index == null)
            {
                return;
            }

            // A non-null index gives a task that completes after half a second.
            await Task.Delay(TimeSpan.FromSeconds(0.5));
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                if (sender is StackLayout button)
                {
                    if (button.Parent is Grid grid)
                    {
                        if (grid.Children.FirstOrDefault(x => x is SwipeView) is SwipeView swipeView)
                        {
                            // An open swipe view prefers remove: when removeImageButton is visible
                            // its command runs and the download button is never checked.
                            if (swipeView is ISwipeViewController controller && controller.IsOpen)
                            {
                                var removeButton = swipeView.FindByName<Pelvilix.MVVM.Views.Controls.SvgImageButton>("removeImageButton");
                                if (removeButton.IsVisible)
                                {
                                    removeButton.Command.Execute(removeButton.CommandParameter);
                                }
                                else
                                {
                                    var downloadButton = swipeView.FindByName<Pelvilix.MVVM.Views.Controls.SvgImageButton>("downloadImageButton");
                                    if (downloadButton.IsVisible)
                                    {
                                        downloadButton.Command.Execute(downloadButton.CommandParameter);
                                    }
                                }
                            }
                            else
                            {
                                // A closed swipe view runs eclipseButton's command without
                                // checking whether it is visible.
                                var eclipseButton = swipeView.FindByName<Pelvilix.MVVM.Views.Controls.SvgImageButton>("eclipseButton");
                                eclipseButton.Command.Execute(eclipseButton.CommandParameter);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the button lookups or commands end here and are logged, so they
                // never leave the tap handler.
                Pelvilix.Services.LogService.Log(ex);
            }
        }
    }
}
