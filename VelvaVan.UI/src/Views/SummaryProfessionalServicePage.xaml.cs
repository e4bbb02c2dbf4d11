/*
 * Code-behind for a XAML page that ties its markup to SummaryProfessionalServiceViewModel through
 * the generic base class and has its XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelvaVan.UI.ViewModels;
using Pelvilix.MVVM.Views.Controls;
using Pelvilix.MVVM.Extensions;
using VelvaVan.Core.Constants;

namespace VelvaVan.UI.Views
{
    /// <summary>
    /// Page to display request overview
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SummaryProfessionalServicePage : BaseApplicationPage<SummaryProfessionalServiceViewModel>
    {

        public SummaryProfessionalServicePage()
        {
            // Builds the controls declared in the XAML; any code that uses named elements must
            // come after this call.
            InitializeComponent();
        }
    }
}
