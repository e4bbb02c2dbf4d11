/*
 * Code-behind for a XAML view whose constructor only loads its markup.
 */
using VelvaVan.Core.Constants;

namespace VelvaVan.UI.Views
{
    public partial class AdditionalCommentsView
    {
        public AdditionalCommentsView()
        {
            InitializeComponent();
        }
    }
}
