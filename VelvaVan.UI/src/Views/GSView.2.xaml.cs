using VelvaVan.Core.Constants;
using VelvaVan.UI.Services.Contracts;
using VelvaVan.UI.ViewModels;
using VelvaVan.Standard.Constants;
using VelvaVan.Standard.Models.App;
using VelvaVan.Standard.Models.App.Enums;

using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views;

/// <summary>
/// Represents the View for the GuidedSearchView.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class GSView : BaseApplicationPage<GuidedSearchViewModel>, IGuidedSearchView
{
    #region Public Methods

    /// <summary>
    /// Killing the view and the viewmodel
    /// </summary>
    public override void Destroy() => base.Destroy();

    #endregion
}
