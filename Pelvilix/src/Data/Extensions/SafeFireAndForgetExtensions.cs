using System;
using System.Threading.Tasks;
using Pelvilix.Services;

namespace Pelvilix.Data.Extensions
{
    public static class SafeFireAndForgetExtensions
    {
        /// <summary>
        /// Runs the task without waiting for it; its exception is logged and handed to onException
        /// instead of being lost or tearing the app down.
        /// </summary>
        public static async void SafeFireAndForget(this Task task, bool continueOnCapturedContext = false, Action<Exception> onException = null)
        {
            try
            {
                await task.ConfigureAwait(continueOnCapturedContext);
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(SafeFireAndForget));
                onException?.Invoke(ex);
            }
        }

        public static void SafeFireAndForget(this Task task, ref bool continueOnCapturedContext, ref Action<Exception> onException)
        {
            task.SafeFireAndForget(continueOnCapturedContext, onException);
        }
    }
}
