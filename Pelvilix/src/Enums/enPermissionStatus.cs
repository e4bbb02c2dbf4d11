namespace Pelvilix.Enums
{
    /// <summary>
    /// Result of a permission check; Unknown is first, so an unset status reads as Unknown.
    /// </summary>
    public enum enPermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }
}
