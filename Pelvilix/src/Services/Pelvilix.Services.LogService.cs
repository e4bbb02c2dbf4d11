using System;
using System.Diagnostics;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// The app's log. Each entry goes to the trace listeners (the local log file among them, once
    /// the analytics provider is added); exceptions also go to the UI provider when one is
    /// configured.
    /// </summary>
    public static class LogService
    {
        #region Fields

        private static ILogServiceUIProvider _logServiceUIProvider;

        #endregion

        #region Methods

        public static void Log(Exception ex, string info = "", string method = "")
        {
            Write($"{method} {info}{Environment.NewLine}{ex}", "Error");
            _logServiceUIProvider?.Log(ex, info);
        }

        public static void Log(string message, string method = "")
        {
            Write($"{method} {message}", "Info");
        }

        [Conditional("DEBUG")]
        public static void Debug(string message, string method)
        {
            Write($"{method} {message}", "Debug");
        }

        internal static void SetUIProvider(ILogServiceUIProvider logServiceUIProvider)
        {
            _logServiceUIProvider = logServiceUIProvider;
        }

        private static void Write(string message, string category)
        {
            Trace.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {message}", category);
        }

        #endregion
    }
}
