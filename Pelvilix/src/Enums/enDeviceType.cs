namespace Pelvilix.Enums
{
    /// <summary>
    /// Whether the device is real or emulated; Unknown is first, so an unset value reads as Unknown.
    /// </summary>
    public enum enDeviceType
    {
        Unknown,
        Physical,
        Virtual
    }
}
