/*
 * Code-behind for a StackLayout view whose content is declared in XAML, compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateProjectContactInfoStepView : StackLayout
    {
        public CreateProjectContactInfoStepView()
        {
            // Builds the child elements declared in the XAML.
            InitializeComponent();
        }
    }
}
