/*
 * Code-behind for a dialog page that scrolls its collection view forward to a requested index,
 * using the last visible item index recorded on each scroll, and disposes the search bar when the
 * page disappears.
 */
using Xamarin.Forms.Xaml;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectProjectUserDialog : BaseApplicationPage<SelectProjectUserDialogViewModel>, ISelectProjectUserDialogView
    {
        private int _lastVisibleIndex;

        public SelectProjectUserDialog() : base(true, false, true, false)
        {
            InitializeComponent();

            // A value of -1 means no scroll has been seen yet, so any index of 0 or more will
            // scroll.
            _lastVisibleIndex = -1;      
        }

        public void ScrollToIndex(int index)
        {
            // For example, with last visible index 5, index 8 brings item 8 to the bottom edge,
            // while index 3 leaves the view unchanged.
            if (_lastVisibleIndex < index)
            {
                ctrCollectionView.ScrollTo(index, -1, ScrollToPosition.End);
            }
        }          
   
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            searchBar.Dispose();
        }

        void ctrCollectionView_Scrolled(object sender, Xamarin.Forms.ItemsViewScrolledEventArgs e)
        {
            _lastVisibleIndex = e.LastVisibleItemIndex;
        }
    }
}
