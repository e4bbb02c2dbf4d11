using System;
using System.Diagnostics;
using System.IO;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// Keeps the log in a file in the app's data folder, so it can be sent along with a support
    /// request.
    /// </summary>
    public class AnalyticsServiceFileProvider : IAnalyticsServiceFileProvider
    {
        public AnalyticsServiceFileProvider()
        {
            FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "analytics.log");
            Trace.Listeners.Add(new TextWriterTraceListener(FilePath));
            Trace.AutoFlush = true;
        }

        public string FilePath { get; }
    }
}
