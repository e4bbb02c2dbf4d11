/*
 * Stack layout view whose content is declared in its XAML, compiled at build time.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Extensions;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserSettingsFragment : Xamarin.Forms.StackLayout
    {
        /// <summary>
        /// InitializeComponent builds the XAML-declared children, so named elements stay null until
        /// it has run.
        /// </summary>
        public UserSettingsFragment() => InitializeComponent();
    }
}
