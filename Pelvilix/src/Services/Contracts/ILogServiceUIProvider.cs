using System;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Shows logged exceptions to the user.
    /// </summary>
    public interface ILogServiceUIProvider
    {
        void Log(Exception ex, string info);
    }
}
