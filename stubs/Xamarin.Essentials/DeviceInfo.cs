// Stand-in for Xamarin.Essentials' DeviceInfo and DeviceDisplay: this machine, taken as a virtual
// phone. The display is a phone's (1080 x 1920 pixels at density 3, portrait) unless the host sets
// another.
using System.Runtime.InteropServices;

namespace Xamarin.Essentials
{
    #region DeviceInfo

    public enum DeviceType
    {
        Unknown,
        Physical,
        Virtual
    }

    public static class DeviceInfo
    {
        public static DeviceType DeviceType => DeviceType.Virtual;

        public static string Manufacturer => RuntimeInformation.OSDescription;

        public static string Model => RuntimeInformation.OSArchitecture.ToString();

        public static string Name => System.Environment.MachineName;

        public static string VersionString => System.Environment.OSVersion.Version.ToString();
    }

    #endregion

    #region DeviceDisplay

    public enum DisplayOrientation
    {
        Unknown,
        Portrait,
        Landscape
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density, DisplayOrientation orientation)
        {
            Width = width;
            Height = height;
            Density = density;
            Orientation = orientation;
        }

        /// <summary>
        /// In pixels.
        /// </summary>
        public double Width { get; }

        public double Height { get; }

        public double Density { get; }

        public DisplayOrientation Orientation { get; }
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo { get; set; } = new DisplayInfo(1080, 1920, 3, DisplayOrientation.Portrait);
    }

    #endregion
}
