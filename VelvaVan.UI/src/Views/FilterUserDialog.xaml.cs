/*
 * Declares a modal Xamarin.Forms page bound by its generic base to FilterUserDialogViewModel; its
 * layout comes from compiled XAML.
 */
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PelvilixExtensions = Pelvilix.MVVM.Extensions;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterUserDialog : BaseModalPage<FilterUserDialogViewModel>
    {
        public FilterUserDialog()
        {
            // Builds the controls declared in the paired XAML, so named elements stay null until
            // this call returns.
            InitializeComponent();
        }
    }
}
