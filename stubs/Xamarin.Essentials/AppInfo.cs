// Stand-in for Xamarin.Essentials' AppInfo: the running app's name, package and version, taken from
// the program's entry assembly unless the host sets them.
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        #region Fields

        private static string _name;
        private static string _packageName;
        private static string _versionString;
        private static string _buildString;

        #endregion

        #region Properties

        public static string Name
        {
            get => _name ?? EntryAssembly.GetName().Name;
            set => _name = value;
        }

        public static string PackageName
        {
            get => _packageName ?? EntryAssembly.GetName().Name;
            set => _packageName = value;
        }

        /// <summary>
        /// Major.minor.build of the entry assembly's version, e.g. "1.4.2" for 1.4.2.17.
        /// </summary>
        public static string VersionString
        {
            get => _versionString ?? EntryAssembly.GetName().Version?.ToString(3);
            set => _versionString = value;
        }

        /// <summary>
        /// The revision of the entry assembly's version, e.g. "17" for 1.4.2.17.
        /// </summary>
        public static string BuildString
        {
            get => _buildString ?? EntryAssembly.GetName().Version?.Revision.ToString();
            set => _buildString = value;
        }

        private static Assembly EntryAssembly => Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly;

        #endregion

        #region Methods

        public static void ShowSettingsUI()
        {
            Platform.Print($"open the settings of {PackageName}");
        }

        #endregion
    }
}
