using System;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Data.Extensions
{
    /// <summary>
    /// A scope for work that needs the internet: offline, it opens the no-connection page and
    /// throws before the work starts.
    /// </summary>
    public sealed class ExecuteWithInternetOrThrowAnExceptionAndOpenConnectionPage : IDisposable
    {
        public ExecuteWithInternetOrThrowAnExceptionAndOpenConnectionPage(string operationName)
        {
            var connectivityService = DependencyService.Instance.Get<IConnectivityService>();
            if (!connectivityService.IsConnected)
            {
                connectivityService.NavigateToNoConnectionPage().SafeFireAndForget();
                throw new InvalidOperationException($"{operationName} needs the internet");
            }
        }

        public void Dispose()
        {
        }
    }
}
