using System;
using System.IO;
using Xamarin.Essentials;

namespace Pelvilix.Services
{
    /// <summary>
    /// Keeps the web responses of the routes given to the HTTP logger in a file in the app's data
    /// folder, so it can be sent along with a support request.
    /// </summary>
    public static class HttpLogger
    {
        #region Fields

        private static readonly object _lock = new object();

        #endregion

        #region Properties

        public static string FilePath { get; } = Path.Combine(FileSystem.AppDataDirectory, "http-analytics.log");

        #endregion

        #region Methods

        public static void Log(string message)
        {
            lock (_lock)
            {
                File.AppendAllText(FilePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {message}{Environment.NewLine}");
            }
        }

        #endregion
    }
}
