/*
 * Moves between pages by route or by type and keeps the table of known routes. Registration and
 * lookup work on that same table.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Pelvilix.Services.Contracts
{
    public interface INavigationService
    {
        Task Navigate<T>() where T : class, new();

        Task Navigate(string route, object parameter = null, bool animated = true);

        Task NavigateModal(string route, object parameter = null);

        Task PopAsync(int countOfPages = 1, bool animated = true);

        Task PopToRootAsync();

        Task PopModalAsync();

        /// <summary>
        /// Returns the service itself, so registrations chain. Each entry pairs a route with its
        /// page type and says whether it opens modally.
        /// </summary>
        INavigationService RegisterRoute((string Route, Type Page, bool IsModal) route);

        IList<(string Route, Type Page, bool IsModal)> GetRegisteredRoutes();

        /// <summary>
        /// Lets a caller check a route before navigating to it.
        /// </summary>
        bool IsRouteRegistered(string route);

        IBasePage GetCurrentVisiblePage();
    }
}
