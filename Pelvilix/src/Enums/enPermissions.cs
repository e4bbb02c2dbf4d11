namespace Pelvilix.Enums
{
    /// <summary>
    /// Device permissions the app checks and requests.
    /// </summary>
    public enum enPermissions
    {
        Camera,
        Photos,
        StorageRead,
        StorageWrite
    }
}
