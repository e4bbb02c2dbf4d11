namespace Pelvilix.Enums
{
    /// <summary>
    /// Runtime platform of the device; Unknown is first, so an unset platform reads as Unknown.
    /// </summary>
    public enum enPlatform
    {
        Unknown,
        Android,
        iOS,
        UWP,
        macOS
    }
}
