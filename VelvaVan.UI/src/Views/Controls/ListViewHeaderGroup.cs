/*
 * A header control whose filter elements get their styles when it appears. One element, needs,
 * gets the selected style and the others get the normal style. SearchText reads and writes the
 * Text of that same element.
 */
using System;

using Xamarin.CommunityToolkit.UI.Views;

using Pelvilix.MVVM.Views.Controls;

using Xamarin.Forms;

using VelvaVan.Core.Constants;

namespace VelvaVan.UI.Views.Controls
{
    public partial class ListViewHeaderGroup : MvvmContentView
    {
        public string SearchText
        {
            get => needs.Text;
            set => needs.Text = value;
        }


        public ListViewHeaderGroup()
        {
            InitializeComponent();
            // The styles are set in the Appearing handler, so they are applied again on every
            // appearance and reset any style changed in between.
            Appearing += LoadMethod;
        }

        private void LoadMethod(object sender, EventArgs e)
        {
            filter.Style = CommonHelper.FindViewStyle(CSSConstants.HeaderGroupFilterButtonNormal);
            needs.Style = CommonHelper.FindViewStyle(CSSConstants.HeaderGroupFilterButtonSelected);
            allNeeds.Style = CommonHelper.FindViewStyle(CSSConstants.HeaderGroupFilterButtonNormal);
            myNeeds.Style = CommonHelper.FindViewStyle(CSSConstants.HeaderGroupFilterButtonNormal);
            dismissed.Style = CommonHelper.FindViewStyle(CSSConstants.HeaderGroupFilterButtonNormal);
            newUpdated.Style = CommonHelper.FindViewStyle(CSSConstants.HeaderGroupFilterButtonNormal);
        }
    }
}
