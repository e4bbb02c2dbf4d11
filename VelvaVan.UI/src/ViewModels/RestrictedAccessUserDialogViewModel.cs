#region Using Directives

using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.Models;
using VelvaVan.UI.ViewModels.Base;

#endregion

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// Dialog for users without access: offers logout and regional vendor websites.
    /// </summary>
    public class RestrictedAccessUserDialogViewModel : Base.BaseApplicationPopupViewModel<RestrictedPopupInfo>
    {
        #region Constructors

        public RestrictedAccessUserDialogViewModel()
        {
            LogoutCommand = new AsyncCommand(nameof(LogoutCommand), OnLogoutCommand);
            WebNavigateUsCommand = new AsyncCommand(nameof(WebNavigateUsCommand), OnWebNavigateUsCommand);
            WebNavigateCanadaCommand = new AsyncCommand(nameof(WebNavigateCanadaCommand), OnWebNavigateCanadaCommand);
            WebNavigateGermanyCommand = new AsyncCommand(nameof(WebNavigateGermanyCommand), OnWebNavigateGermanyCommand);
            WebNavigateOtherCommand = new AsyncCommand(nameof(WebNavigateOtherCommand), OnWebNavigateOtherCommand);
        }
        #endregion

        #region Public Properties

        public ICommand LogoutCommand { get; }
        public ICommand WebNavigateUsCommand { get; }
        public ICommand WebNavigateCanadaCommand { get; }
        public ICommand WebNavigateGermanyCommand { get; }
        public ICommand WebNavigateOtherCommand { get; }
        #endregion

        #region Private Methods
        private async Task OnLogoutCommand()
        {
            // Logout is not done here: the notice closes with the sign-in view that shows it, and
            // the log-out is raised as a command on the shared bus for its handler to perform.
            _commandsBus.RaiseCommand(enCommand.ClosePopupCommand);
            await _navigationService.PopModalAsync();
            _commandsBus.RaiseCommand(enCommand.LogOut);
        }

        private Task OnWebNavigateUsCommand()
        {
            // Each regional command opens a fixed address in the external browser and returns that
            // task so the async command can await it.
            return _essentialsService.OpenLinkOnWebBrowser("https://www.vendor.example");
        }

        private Task OnWebNavigateCanadaCommand()
        {
            return _essentialsService.OpenLinkOnWebBrowser("https://ca.vendor.example");
        }

        private Task OnWebNavigateGermanyCommand()
        {
            return _essentialsService.OpenLinkOnWebBrowser("https://de.vendor.example");
        }

        private Task OnWebNavigateOtherCommand()
        {
            // Fallback link for regions without their own site.
            return _essentialsService.OpenLinkOnWebBrowser("https://group.vendor.example/content/vendor/CP/XX/en.html");
        }

        protected override Task OnNavigatedProtectedWithModel(RestrictedPopupInfo p)
        {
            // Stores the popup info before the base call, so bindings to Model see it at once.
            Model = p;
            IsTitleVisible = false;
            IsNeedPadding = true;
            // 24-unit padding applies only when IsNeedPadding is true, which is set just above.
            FramePadding = 24;
            return base.OnNavigatedProtectedWithModel(p);
        }

        #endregion
    }
}
