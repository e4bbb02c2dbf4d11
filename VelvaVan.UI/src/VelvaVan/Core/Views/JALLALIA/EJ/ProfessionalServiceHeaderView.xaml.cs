/*
 * Xamarin.Forms content view whose contents come entirely from its paired XAML markup.
 */
using Xamarin.Forms;
using VelvaVan.Core.Constants;


namespace VelvaVan.Core.Views.JALLALIA.EJ
{
    public partial class ProfessionalServiceHeaderView : ContentView
    {
        public ProfessionalServiceHeaderView()
        {
            // Builds the children declared in the XAML; until this runs, the view is empty.
            InitializeComponent();

        }

    }
}
