/*
 * An immutable snapshot of version-tracking values, filled entirely from its constructor. Nothing
 * here computes or checks them, so each property returns exactly what the caller passed in. The
 * two history sequences are stored as given; a lazy sequence is enumerated again on each read.
 */
using System.Collections.Generic;

namespace Pelvilix.Models
{
    /// <summary>
    /// The versions and builds of the app this device has run, taken at one moment.
    /// </summary>
    public class VersionTracking
    {
        /// <summary>
        /// The arguments are positional and several share a type: three bools and many strings.
        /// Swapping two of them still compiles, so callers must follow this exact order, which
        /// starts with the current-build flag rather than the version fields.
        /// </summary>
        public VersionTracking(bool isFirstLaunchForCurrentBuild, IEnumerable<string> buildHistory, string currentBuild, string currentVersion,
            string firstInstalledBuild, string firstInstalledVersion, bool isFirstLaunchEver, bool isFirstLaunchForCurrentVersion,
            string previousBuild, string previousVersion, IEnumerable<string> versionHistory)
        {
            IsFirstLaunchForCurrentBuild = isFirstLaunchForCurrentBuild;
            BuildHistory = buildHistory;
            CurrentBuild = currentBuild;
            CurrentVersion = currentVersion;
            FirstInstalledBuild = firstInstalledBuild;
            FirstInstalledVersion = firstInstalledVersion;
            IsFirstLaunchEver = isFirstLaunchEver;
            IsFirstLaunchForCurrentVersion = isFirstLaunchForCurrentVersion;
            PreviousBuild = previousBuild;
            PreviousVersion = previousVersion;
            VersionHistory = versionHistory;
        }

        /// <summary>
        /// Every property is get-only and set once in the constructor, so a snapshot never changes
        /// after it is built.
        /// </summary>
        public bool IsFirstLaunchForCurrentBuild { get; }

        public IEnumerable<string> BuildHistory { get; }

        public string CurrentBuild { get; }

        public string CurrentVersion { get; }

        public string FirstInstalledBuild { get; }

        public string FirstInstalledVersion { get; }

        public bool IsFirstLaunchEver { get; }

        public bool IsFirstLaunchForCurrentVersion { get; }

        public string PreviousBuild { get; }

        public string PreviousVersion { get; }

        public IEnumerable<string> VersionHistory { get; }
    }
}
