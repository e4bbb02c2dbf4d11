// Stand-in for Xamarin.Essentials' MainThread: the main thread is the one Xamarin.Forms'
// Device.PlatformServices (set by the host) runs, reached through Device.BeginInvokeOnMainThread.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static bool IsMainThread => !Device.IsInvokeRequired;

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread)
            {
                action();
            }
            else
            {
                Device.BeginInvokeOnMainThread(action);
            }
        }

        public static Task InvokeOnMainThreadAsync(Action action)
        {
            if (IsMainThread)
            {
                action();
                return Task.CompletedTask;
            }

            return Device.InvokeOnMainThreadAsync(action);
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            return IsMainThread ? funcTask() : Device.InvokeOnMainThreadAsync(funcTask);
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            return IsMainThread ? funcTask() : Device.InvokeOnMainThreadAsync(funcTask);
        }
    }
}
