/*
 * Code-behind for a ScrollView whose content comes from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Extensions;
using VelvaVan.Core.Constants;

namespace VelvaVan.UI.Views
{
    public partial class SteelProtectionApplicationDetails : ScrollView
    {
        public SteelProtectionApplicationDetails()
        {
            // Builds the XAML-declared children; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
