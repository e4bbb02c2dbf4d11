/*
 * Code-behind for a Xamarin.Forms Frame whose content is defined in XAML.
 */
using Xamarin.Forms;

namespace VelvaVan.Core.Views.JALLALIA.EJ
{
    public partial class DocumentLoaderView : Frame
    {
        public DocumentLoaderView()
        {
            // Builds the XAML-declared children, which are unset until this runs.
            InitializeComponent();
        }
    }
}
