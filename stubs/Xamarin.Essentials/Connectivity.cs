// Stand-in for Xamarin.Essentials' Connectivity: the network of this machine as the host says it is.
// The host switches it on and off by setting NetworkAccess, which raises ConnectivityChanged.
using System;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess networkAccess)
        {
            NetworkAccess = networkAccess;
        }

        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        #region Fields

        private static NetworkAccess _networkAccess = NetworkAccess.Internet;

        #endregion

        #region Events

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Internet until the host sets another value; a change raises ConnectivityChanged on the
        /// setting thread.
        /// </summary>
        public static NetworkAccess NetworkAccess
        {
            get => _networkAccess;
            set
            {
                if (_networkAccess == value)
                {
                    return;
                }

                _networkAccess = value;
                ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(value));
            }
        }

        #endregion
    }
}
