/*
 * Code-behind for a StackLayout whose child views come from its XAML markup.
 */
using Xamarin.Forms;

#nullable disable

namespace VelvaVan.UI.Views
{
    public partial class CreateProjectInfoStepView : StackLayout
    {
        /// <summary>
        /// InitializeComponent builds the XAML-declared children during construction.
        /// </summary>
        public CreateProjectInfoStepView() => InitializeComponent();
    }
}
