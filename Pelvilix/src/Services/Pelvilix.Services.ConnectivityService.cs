/*
 * Reports the device as connected whenever the essentials service gives any network access other
 * than None. When the device is offline, it opens a modal page through the navigation service.
 * Otherwise it returns a completed task and does not navigate.
 */
using System.Threading.Tasks;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    public class ConnectivityService : IConnectivityService
    {
        #region Constructors

        public ConnectivityService(IEssentialsService essentialsService,
            INavigationService navigationService)
        {
            _essentialsService = essentialsService;
            _navigationService = navigationService;
        }

        #endregion
        #region Fields

        private readonly IEssentialsService _essentialsService;
        private readonly INavigationService _navigationService;

        #endregion
        #region Properties

        /// <summary>
        /// Local, ConstrainedInternet and Unknown all count as connected here, so only None gives
        /// false.
        /// </summary>
        public bool IsConnected => _essentialsService.NetworkAccess != enNetworkAccess.None;

        #endregion
        #region Methods

        public Task NavigateToNoConnectionPage()
        {
            if (IsConnected)
            {
                return Task.CompletedTask;
            }
            else
            {
                return _navigationService.NavigateModal("csNoConnectionPage");
            }
        }

        #endregion
    }
}
