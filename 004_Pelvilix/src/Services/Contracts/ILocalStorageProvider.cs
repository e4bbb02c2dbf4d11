namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The local database file.
    /// </summary>
    public interface ILocalStorageProvider
    {
        string FilePath { get; }
    }
}
