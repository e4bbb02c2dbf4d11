/*
 * Xamarin.Forms popup view, compiled from XAML at build time, that pairs ListedPopupViewModel with
 * a ListedPopupInfo model through its generic base.
 */
using VelvaVan.Core.Models.App.PopupsInfo;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListedPopupView : BasePopupView<ListedPopupViewModel, ListedPopupInfo>, IListedPopupView
    {
        /// <summary>
        /// The model is handed unchanged to the base constructor.
        /// </summary>
        public ListedPopupView(ListedPopupInfo model) : base(model)
        {
            // Builds the XAML-declared elements.
            InitializeComponent();
        }
    }
}
