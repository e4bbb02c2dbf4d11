/*
 * XAML-backed page for CreateProjectPageViewModel, built with fixed base-page arguments.
 */
using VelvaVan.UI.ViewModels;

using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    public partial class CreateProjectPage : BaseApplicationPage<CreateProjectPageViewModel>
    {
        public CreateProjectPage() : base(true, false, true, false, double.MinValue, true)
        {
            // Creates the controls declared in the XAML.
            InitializeComponent();
        }
    }
}
