using System;

namespace Pelvilix.Models.Contracts
{
    /// <summary>
    /// An object the cache keeps under its key.
    /// </summary>
    public interface ICacheable
    {
        Guid Key { get; }
    }
}
