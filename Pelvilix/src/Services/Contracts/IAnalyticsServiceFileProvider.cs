namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The local file the log is kept in.
    /// </summary>
    public interface IAnalyticsServiceFileProvider
    {
        string FilePath { get; }
    }
}
