using System;
using System.Collections.Generic;
using Pelvilix.Models.Contracts;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Objects kept in memory by type and key.
    /// </summary>
    public interface ICacheService
    {
        /// <summary>
        /// Kept under its own key.
        /// </summary>
        void AddOrUpdate(ICacheable item);

        void AddOrUpdate(ICacheable item, string key);

        bool Exists<T>(Guid key);

        bool Exists<T>(string key);

        /// <summary>
        /// Default when there is none.
        /// </summary>
        T GetItem<T>(Guid key);

        T GetItem<T>(string key);

        /// <summary>
        /// All the objects of T, or null when they were not all set together (SetItems) since
        /// the last Clean.
        /// </summary>
        List<T> GetItems<T>();

        /// <summary>
        /// Replaces the objects of T with these, the whole set of T.
        /// </summary>
        void SetItems<T>(IEnumerable<T> items) where T : ICacheable;

        void Remove(ICacheable item);

        void Clean();
    }
}
