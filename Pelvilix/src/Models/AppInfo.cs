/*
 * An immutable record of the app's name, package name, build string and version string, all set
 * once by the constructor and read-only afterwards.
 */
namespace Pelvilix.Models
{
    public class AppInfo
    {
        public AppInfo(string name, string packageName, string buildString, string versionString)
        {
            Name = name;
            PackageName = packageName;
            BuildString = buildString;
            VersionString = versionString;
        }

        public string Name { get; }

        public string PackageName { get; }

        public string BuildString { get; }

        public string VersionString { get; }
    }
}
