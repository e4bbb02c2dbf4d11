/*
 * Carries the new network reachability to the handlers of a connectivity change.
 */
using Pelvilix.Enums;

namespace Pelvilix.Data.Models.EventArgs
{
    public class ConnectivityChangedEventArgs : System.EventArgs
    {
        public ConnectivityChangedEventArgs(enNetworkAccess networkAccess)
        {
            NetworkAccess = networkAccess;
        }

        public enNetworkAccess NetworkAccess { get; }
    }
}
