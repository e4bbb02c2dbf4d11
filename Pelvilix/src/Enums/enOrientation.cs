namespace Pelvilix.Enums
{
    /// <summary>
    /// Display orientation; Unknown is first, so an unset value reads as Unknown.
    /// </summary>
    public enum enOrientation
    {
        Unknown,
        Portrait,
        Landscape
    }
}
