// Stand-in for Xamarin.Essentials' VersionTracking: the versions and builds of the app that have
// been started on this machine, kept over Preferences (versiontracking.json). Track() records the
// current launch; the properties tell what the last Track() found.
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The previous version or build is the entry just before the current one in the history, so
    /// with history 1.0|2.0 and 1.0 running again this gives null; Xamarin.Essentials takes the
    /// next-to-last entry and would give 1.0.
    /// </summary>
    public static class VersionTracking
    {
        #region Constants

        private const string csSharedName = "versiontracking";
        private const string csVersionsKey = "VersionTracking.Versions";
        private const string csBuildsKey = "VersionTracking.Builds";
        private const char csSeparator = '|';

        #endregion

        #region Fields

        private static List<string> _versions = new List<string>();
        private static List<string> _builds = new List<string>();

        #endregion

        #region Properties

        public static bool IsFirstLaunchEver { get; private set; }

        public static bool IsFirstLaunchForCurrentVersion { get; private set; }

        public static bool IsFirstLaunchForCurrentBuild { get; private set; }

        public static string CurrentVersion => AppInfo.VersionString;

        public static string CurrentBuild => AppInfo.BuildString;

        /// <summary>
        /// The version started before the current one, or null when there was none.
        /// </summary>
        public static string PreviousVersion => Previous(_versions, CurrentVersion);

        public static string PreviousBuild => Previous(_builds, CurrentBuild);

        public static string FirstInstalledVersion => _versions.FirstOrDefault();

        public static string FirstInstalledBuild => _builds.FirstOrDefault();

        /// <summary>
        /// Oldest first.
        /// </summary>
        public static IEnumerable<string> VersionHistory => _versions.ToList();

        public static IEnumerable<string> BuildHistory => _builds.ToList();

        #endregion

        #region Methods

        public static void Track()
        {
            _versions = Read(csVersionsKey);
            _builds = Read(csBuildsKey);

            IsFirstLaunchEver = !_versions.Any() && !_builds.Any();
            IsFirstLaunchForCurrentVersion = !_versions.Contains(CurrentVersion);
            IsFirstLaunchForCurrentBuild = !_builds.Contains(CurrentBuild);

            if (IsFirstLaunchForCurrentVersion)
            {
                _versions.Add(CurrentVersion);
                Preferences.Set(csVersionsKey, string.Join(csSeparator, _versions), csSharedName);
            }

            if (IsFirstLaunchForCurrentBuild)
            {
                _builds.Add(CurrentBuild);
                Preferences.Set(csBuildsKey, string.Join(csSeparator, _builds), csSharedName);
            }
        }

        #endregion

        #region Helpers

        private static List<string> Read(string key)
        {
            var value = Preferences.Get(key, (string)null, csSharedName);
            return string.IsNullOrEmpty(value) ? new List<string>() : value.Split(csSeparator).ToList();
        }

        private static string Previous(List<string> history, string current)
        {
            var index = history.IndexOf(current);
            return index > 0 ? history[index - 1] : null;
        }

        #endregion
    }
}
