namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The address whose cookies the app keeps.
    /// </summary>
    public interface ICookieServiceProvider
    {
        string Url { get; }
    }
}
