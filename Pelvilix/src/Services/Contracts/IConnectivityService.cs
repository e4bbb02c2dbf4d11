/*
 * Exposes a connection flag and an awaitable no-connection navigation.
 */
using System.Threading.Tasks;

namespace Pelvilix.Services.Contracts
{
    public interface IConnectivityService
    {
        bool IsConnected { get; }

        Task NavigateToNoConnectionPage();
    }
}
