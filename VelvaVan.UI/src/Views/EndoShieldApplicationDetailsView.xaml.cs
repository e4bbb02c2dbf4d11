/*
 * Scrollable view whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EndoShieldApplicationDetailsView : ScrollView
    {
        /// <summary>
        /// Loads the XAML-defined content.
        /// </summary>
        public EndoShieldApplicationDetailsView() =>
            InitializeComponent();
    }
}
