namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The cookies of the address the cookie service provider names.
    /// </summary>
    public interface ICookieService
    {
        void DumpAllCookiesToLog();
    }
}
