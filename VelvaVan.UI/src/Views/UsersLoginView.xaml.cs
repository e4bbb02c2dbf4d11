/*
 * Shows a login web form in a WebView and adjusts how it looks on iOS. On iOS screens at least a
 * minimum logical width wide, the first height change on a phone scales the web view once. When
 * navigation lands on a cloud SSO page other than customer selection, the page is hidden while
 * injected scripts hide one block and replace another, then shown again. Every navigating and
 * navigated event is passed on to the command bus.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Core.Settings;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.MVVM.Views.Pages;
using Pelvilix.Services;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UsersLoginView : BaseApplicationPage<UsersLoginViewModel>
    {
        public UsersLoginView() : base(false, true, true)
        {
            InitializeComponent();

            // Pixel width divided by density gives the width in device-independent units; scaling
            // is only wired up when that width reaches the minimum constant.
            if (_essentialsService.DeviceRuntimePlatform == enPlatform.iOS &&
                _essentialsService.DeviceDisplay.MainDisplayInfo.Width / _essentialsService.DeviceDisplay.MainDisplayInfo.Density >= CommonConstants.csMinimumSupportedWidthByLoginWebForm)
            {
                webview.PropertyChanged += Webview_PropertyChanged;
            }
        }

        private void Webview_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == HeightProperty.PropertyName && Device.Idiom == TargetIdiom.Phone)
                {
                    // The scale is the logical width over the applied-width constant: if the
                    // logical width is twice the constant, ScaleX is 2 and ScaleY is 1.96.
                    var scaleWebView = _essentialsService.DeviceDisplay.MainDisplayInfo.Width / _essentialsService.DeviceDisplay.MainDisplayInfo.Density / CommonConstants.csAppliedWidthByLoginWebFormForMiniumSupportedWidth;
                    webview.ScaleX = scaleWebView;
                    webview.ScaleY = scaleWebView * 0.98;
                    // Unsubscribing makes the scaling happen once, so later height changes don't
                    // rescale.
                    webview.PropertyChanged -= Webview_PropertyChanged;
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex);
            }
        }

        private async Task HideRegisterBlockAsync()
        {
            try
            {
                // The page is made invisible and inert so the unmodified form is not seen or
                // touched while scripts run.
                IsBusy = true;
                IsEnabled = false;
                Opacity = 0;

                await Task.Delay(TimeSpan.FromSeconds(1));//Костыль - чтобы смогло прогрузиться.

                // Retries every 500 ms until the first .content-benefits element exists, then
                // hides it.
                var jsHideFirst = "function hide(){element=document.querySelectorAll('.content-benefits')[0];if(element!=undefined){element.style.display='none';}else{setTimeout(hide, 500);}}hide();";
                await webview.ExecuteJavaScriptAsync(jsHideFirst);

                // Replaces the content of .login-page-back with a registration notice on a white
                // background.
                var jsHideSecond = "function addLabel(){elementLoginBack=document.querySelectorAll('.login-page-back')[0];if(elementLoginBack!=undefined){elementLoginBack.innerHTML=\"<div style='position:absolute;bottom:50px' class='forgot-password-link'>*To Learn About Registration Please Visit the Elteza WebSite</div>\";elementLoginBack.style.backgroundColor = 'white';}{setTimeout(addLabel, 500);}}addLabel();";
                await webview.ExecuteJavaScriptAsync(jsHideSecond);

                await Task.Delay(TimeSpan.FromSeconds(1));//Костыль - для отображения перехода.
            }
            catch(Exception ex)
            {
                LogService.Log(ex);
            }

            // Restored after the try/catch, so a failed script still leaves the page visible and
            // usable.
            IsBusy = false;
            IsEnabled = true;
            Opacity = 1;
        }

        void WebView_OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            // A null Url counts as no match.
            if (_essentialsService.DeviceRuntimePlatform == enPlatform.iOS && (e.Url?.Contains(GlobalSettings.CloudSSO) ?? false) && !e.Url.Contains("customer-selection"))
                HideRegisterBlockAsync().SafeFireAndForget();

            // Raised on every platform, whether or not the block was hidden.
            _commandsBus.RaiseCommand(enCommand.WebViewNavigated, e);
        }

        void WebView_OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            _commandsBus.RaiseCommand(enCommand.WebViewNavigating, e);
        }
    }
}
