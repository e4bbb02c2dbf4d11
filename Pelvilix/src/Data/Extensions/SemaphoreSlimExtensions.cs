using System;
using System.Threading;
using System.Threading.Tasks;

namespace Pelvilix.Data.Extensions
{
    public static class SemaphoreSlimExtensions
    {
        /// <summary>
        /// Releases the semaphore; a release of a semaphore that is already free does nothing.
        /// </summary>
        public static void ReleaseSemaphore(this SemaphoreSlim semaphore)
        {
            try
            {
                semaphore.Release();
            }
            catch (SemaphoreFullException)
            {
            }
        }

        /// <summary>
        /// Runs the operation holding the semaphore. While another operation holds it, this one is
        /// dropped, or, with isIgnoreOthers false, waits for its turn.
        /// </summary>
        public static async Task ExecuteOperationWithSemaphoreAndIgnoreOthers(this SemaphoreSlim semaphore, Func<Task> operation, bool isIgnoreOthers = true)
        {
            if (isIgnoreOthers)
            {
                if (!await semaphore.WaitAsync(0))
                    return;
            }
            else
            {
                await semaphore.WaitAsync();
            }

            try
            {
                await operation();
            }
            finally
            {
                semaphore.ReleaseSemaphore();
            }
        }
    }
}
