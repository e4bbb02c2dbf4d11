using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Pelvilix.Models.Contracts;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Local repository of the app's entities: the local store with the cache in front of it.
    /// An item is stored alone; its own AddOrUpdate, VerifyBeforeDelete and Delete carry the
    /// change to its children. "With children" reads go through the set's loader, "without
    /// children" (and "base") reads take the rows alone.
    /// </summary>
    public interface IDomainEntitiesService
    {
        /// <summary>
        /// Applies the store's pending migrations, then the app's data migration.
        /// </summary>
        Task<bool> RunMigrationIfNeeded();

        /// <summary>
        /// A null filter reads every item.
        /// </summary>
        Task<List<T>> GetItemsAsync<T>(Expression<Func<T, bool>> filter = null) where T : class, IBaseEntity;

        Task<List<T>> GetItemsWithoutChildrenAsync<T>(Expression<Func<T, bool>> filter = null) where T : class, IBaseEntity;

        Task<List<T>> GetBaseItemsAsync<T>() where T : class, IBaseEntity;

        /// <summary>
        /// Null when there is none.
        /// </summary>
        Task<T> GetItemAsync<T>(Guid id) where T : class, IBaseEntity;

        Task<T> GetItemWithoutChildrenAsync<T>(Guid id) where T : class, IBaseEntity;

        /// <summary>
        /// Read with children once, then kept in the cache.
        /// </summary>
        Task<List<T>> GetItemsFromCacheAsync<T>() where T : class, IBaseEntity;

        /// <summary>
        /// The cached items when there are, else the rows alone (not cached).
        /// </summary>
        Task<List<T>> GetItemsFromCacheWithoutChildrenAsync<T>() where T : class, IBaseEntity;

        /// <summary>
        /// Read without children once, then kept in the cache.
        /// </summary>
        Task<List<T>> GetBaseItemsFromCacheAsync<T>() where T : class, IBaseEntity;

        Task<T> GetItemFromCacheAsync<T>(Guid id) where T : class, IBaseEntity;

        Task<bool> AddItem<T>(T item) where T : class, IBaseEntity;

        /// <summary>
        /// Adds the item when it is not stored yet, else updates it.
        /// </summary>
        Task<bool> AddOrUpdateItem<T>(T item) where T : class, IBaseEntity;

        Task<bool> AddOrUpdateItems<T>(IEnumerable<T> items) where T : class, IBaseEntity;

        Task<bool> UpdateItemAsync<T>(T item) where T : class, IBaseEntity;

        Task UpdateItemsAsync<T>(IEnumerable<T> items) where T : class, IBaseEntity;

        /// <summary>
        /// False for a null item or one that is not stored.
        /// </summary>
        Task<bool> DeleteItemAsync<T>(T item) where T : class, IBaseEntity;

        Task<bool> DeleteItemsAsync<T>(IEnumerable<T> items) where T : class, IBaseEntity;

        Task<bool> TruncateTables(IEnumerable<string> tablesNames);
    }
}
