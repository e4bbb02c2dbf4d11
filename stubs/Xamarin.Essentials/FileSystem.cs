// Stand-in for Xamarin.Essentials' FileSystem: the app's folders on this machine, under the user's
// local application data folder unless the host sets others. Each is created when asked for.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        #region Fields

        private static string _appDataDirectory;
        private static string _cacheDirectory;

        #endregion

        #region Properties

        /// <summary>
        /// The app's own data folder (preferences live here).
        /// </summary>
        public static string AppDataDirectory
        {
            get => Created(_appDataDirectory ?? Path.Combine(AppRoot, "files"));
            set => _appDataDirectory = value;
        }

        public static string CacheDirectory
        {
            get => Created(_cacheDirectory ?? Path.Combine(AppRoot, "cache"));
            set => _cacheDirectory = value;
        }

        private static string AppRoot => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
                                                      AppInfo.PackageName);

        #endregion

        #region Helpers

        private static string Created(string directory)
        {
            Directory.CreateDirectory(directory);
            return directory;
        }

        #endregion
    }
}
