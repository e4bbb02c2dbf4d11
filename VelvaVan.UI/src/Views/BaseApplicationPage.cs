using Pelvilix.MVVM.ViewModels;
using Pelvilix.MVVM.Views.Pages;
using VelvaVan.Standard.Models.App.Enums;
using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    /// <summary>
    /// The app's page: the framework's page on the app's commands, with its view model made from
    /// T when the page is made.
    /// </summary>
    public abstract class BaseApplicationPage<T> : BaseApplicationContentPage<T, enCustomCommand> where T : IBaseViewModel
    {
        #region Constructors

        /// <summary>
        /// Without contentPadding (the loading and error pages) the page keeps no safe-area
        /// padding and its content reaches the screen's edges.
        /// </summary>
        protected BaseApplicationPage(bool hasNavigationBar = true, bool useBottomSafeArea = true, bool useTopSafeArea = true,
            bool isNavigateToRootPageDuringLogout = false, double bottomPadding = double.MinValue, bool contentPadding = true)
            : base(hasNavigationBar, useBottomSafeArea, useTopSafeArea, isNavigateToRootPageDuringLogout, bottomPadding)
        {
            if (!contentPadding)
                Padding = new Thickness(0);
        }

        #endregion
    }
}
