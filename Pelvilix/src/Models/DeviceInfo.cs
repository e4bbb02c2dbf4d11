/*
 * Holds a fixed snapshot of the device: its type, idiom, manufacturer, model, name, platform and
 * version string. All of these are given to the constructor and cannot change afterwards.
 */
using Pelvilix.Enums;

namespace Pelvilix.Models
{
    public class DeviceInfo
    {
        public DeviceInfo(enDeviceType deviceType, enDeviceIdiom idiom, string manufacturer, string model, string name, enPlatform platform, string versionString)
        {
            DeviceType = deviceType;
            Idiom = idiom;
            Manufacturer = manufacturer;
            Model = model;
            Name = name;
            Platform = platform;
            VersionString = versionString;
        }

        public enDeviceType DeviceType { get; }

        public enDeviceIdiom Idiom { get; }

        public string Manufacturer { get; }

        public string Model { get; }

        public string Name { get; }

        public enPlatform Platform { get; }

        public string VersionString { get; }
    }
}
