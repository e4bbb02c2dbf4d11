/*
 * Wraps one hidden Xamarin.Forms WebView so callers can point it at a URI, hear about navigation
 * as bare URLs, and take the control itself to place in a layout.
 */
using Pelvilix.Services.Contracts;
using System;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Views.Controls
{
    /// <inheritdoc cref="IWebViewControlService" />
    public class WebViewControlService
        : IWebViewControlService
    {
        /// <summary>
        /// The single WebView built in the constructor, shared by every member.
        /// </summary>
        private readonly WebView _webView;

        public WebViewControlService()
        {
            _webView = new WebView
            {
                IsVisible = false
            };
            // Subscribed once, so each page load raises Navigating before Navigated.
            _webView.Navigating += WebViewNavigating;
            _webView.Navigated += WebViewNavigated;
        }

        private void WebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            // With no subscribers the URL is dropped.
            Navigated?.Invoke(e.Url);
        }

        private void WebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            Navigating?.Invoke(e.Url);
        }

        /// <inheritdoc cref="IWebViewControlService.Navigated" />
        public event NavigationDelegate? Navigated;

        /// <inheritdoc cref="IWebViewControlService.Navigating" />
        public event NavigationDelegate? Navigating;

        /// <inheritdoc cref="IWebViewControlService.SetSource" />
        public void SetSource(Uri uri)
        {
            // The Uri converts implicitly to a URL source, which starts a navigation.
            _webView.Source = uri;
        }

        /// <inheritdoc cref="IWebViewControlService.GetWebView" />
        public object GetWebView()
        {
            // Returned as object, so callers must cast it to WebView to use it.
            return _webView;
        }
    }
}
