using VelvaVan.Core.Contracts.Services;
using VelvaVan.Core.Contracts.ViewModels;
using VelvaVan.Core.Contracts.WebEntity.Entities;
using VelvaVan.Core.Entities;
using VelvaVan.UI.Constants;
using VelvaVan.UI.Constants.Actions;
using VelvaVan.UI.Constants.Messages;
using VelvaVan.UI.Controllers.Views;
using VelvaVan.UI.Controllers.Views.Search.Helpers;
using VelvaVan.UI.Helpers;
using VelvaVan.UI.ViewModels;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Data;
using Pelvilix.Helpers.Extensions;
using Pelvilix.MVVM.Base;
using Pelvilix.MVVM.Views;
using Pelvilix.MVVM.Views.Controls;
using Pelvilix.MVVM.Views.Controls.Source.ControlModels;
using Pelvilix.MVVM.Views.Extensions;
using Pelvilix.Regions.Extensions;
using Pelvilix.Regions.Helpers;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.Views
{
    public partial class SearchPage : BaseApplicationPage<SearchViewModel>, IGuidedSearchView, IView
    {
        #region Constructor
        /// <summary>
        /// InitializeComponent loads the XAML, including the option tile template; skipping it
        /// leaves the page with no resources. Tiles find ItemTappedCommand through an ancestor
        /// whose BindingContext is a SearchViewModel, so taps do nothing under any other context.
        /// </summary>
        public SearchPage() => this.InitializeComponent();
        #endregion
    }
}
