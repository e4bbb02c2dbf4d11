// Stand-in for Xamarin.Essentials' Platform: on a phone it ties Essentials to the running app; here
// it is where the host (the phone's part on this machine) reads the device's requests and tells it
// which file the next picker hands back.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        #region Fields

        private static TextWriter _output;

        #endregion

        #region Properties

        /// <summary>
        /// Where browser, launcher, e-mail, dialer and settings requests are printed; the console
        /// unless the host sets another writer.
        /// </summary>
        public static TextWriter Output
        {
            get => _output ?? Console.Out;
            set => _output = value;
        }

        /// <summary>
        /// Full path of the file the next file or media picker hands back. It is used once; with
        /// none set, the picker is cancelled and hands back null.
        /// </summary>
        public static string NextFile { get; set; }

        #endregion

        #region Methods

        internal static void Print(string request)
        {
            Output.WriteLine(request);
        }

        internal static FileResult TakeNextFile(string picker)
        {
            var path = NextFile;
            NextFile = null;

            Print(path == null ? $"{picker}: cancelled (no file given)" : $"{picker}: {path}");
            return path == null ? null : new FileResult(path);
        }

        #endregion
    }
}
