using System;
using System.Threading;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Extensions
{
    /// <summary>
    /// A scope that keeps the current page busy: the busy screen shows when it starts and hides
    /// when it is disposed, which also releases the semaphore the caller entered, if any. The
    /// commands go out on the main thread, where the shell marks the page's view model.
    /// </summary>
    public sealed class ExecuteWithIsBusyOnTheCurrentPage : IDisposable
    {
        #region Fields

        private readonly string _operation;
        private readonly SemaphoreSlim _semaphore;
        private readonly ICommandsBus _commandsBus;
        private readonly IEssentialsService _essentialsService;
        private bool _isDisposed;

        #endregion

        #region Constructors

        public ExecuteWithIsBusyOnTheCurrentPage(string operation = "", string text = "", SemaphoreSlim semaphore = null)
        {
            _operation = operation;
            _semaphore = semaphore;
            _commandsBus = DependencyService.Instance.Get<ICommandsBus>();
            _essentialsService = DependencyService.Instance.Get<IEssentialsService>();

            LogService.Log($"busy: {_operation}", nameof(ExecuteWithIsBusyOnTheCurrentPage));
            _essentialsService.ExecuteInMainThread(() => _commandsBus.RaiseCommand(enCommand.ShowBusyScreen, text));
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            if (_isDisposed)
                return;

            _isDisposed = true;
            _essentialsService.ExecuteInMainThread(() => _commandsBus.RaiseCommand(enCommand.HideBusyScreen));
            _semaphore?.ReleaseSemaphore();
            LogService.Log($"not busy: {_operation}", nameof(ExecuteWithIsBusyOnTheCurrentPage));
        }

        #endregion
    }
}
