/*
 * Supplies the search page's parameterless constructor, which loads its XAML layout.
 */
using VelvaVan.UI.ViewModels;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Views.Controls;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.Views
{
    public partial class SearchPage : BaseApplicationPage<SearchViewModel>, IGuidedSearchView, IView
    {
        #region Constructor
        /// <summary>
        /// Named XAML controls stay null until InitializeComponent runs.
        /// </summary>
        public SearchPage() => this.InitializeComponent();
        #endregion
    }
}
