namespace Pelvilix.Enums
{
    /// <summary>
    /// Kind of a message shown to the user.
    /// </summary>
    public enum enMessageType
    {
        Notification,
        Alert,
        Error
    }
}
