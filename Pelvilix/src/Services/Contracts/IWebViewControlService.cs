using System;

namespace Pelvilix.Services.Contracts
{
    public delegate void NavigationDelegate(string url);

    /// <summary>
    /// A web view kept apart from any page, followed through the addresses it goes to.
    /// </summary>
    public interface IWebViewControlService
    {
        /// <summary>
        /// Raised with the address of each page the web view has loaded.
        /// </summary>
        event NavigationDelegate Navigated;

        /// <summary>
        /// Raised with the address the web view is about to go to.
        /// </summary>
        event NavigationDelegate Navigating;

        /// <summary>
        /// Loads the address in the web view.
        /// </summary>
        void SetSource(Uri uri);

        /// <summary>
        /// The web view itself, to be placed in a page.
        /// </summary>
        object GetWebView();
    }
}
