using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Pelvilix.Models.Contracts;
using Pelvilix.Models.Exceptions;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// The app's entities in the local store, with the cache kept in step with every write made
    /// here. A failed write is logged and gives false; a full storage is thrown as
    /// FullStorageException.
    /// </summary>
    public class DomainEntitiesService : IDomainEntitiesService
    {
        #region Fields

        private readonly ILocalStorageProvider _localStorageProvider;
        private readonly ICacheService _cacheService;

        #endregion

        #region Constructors

        public DomainEntitiesService(ILocalStorageProvider localStorageProvider, ICacheService cacheService)
        {
            _localStorageProvider = localStorageProvider;
            _cacheService = cacheService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The data migration is taken from the container when it runs, since it works through
        /// this service itself.
        /// </summary>
        public async Task<bool> RunMigrationIfNeeded()
        {
            try
            {
                await _localStorageProvider.Migrate();

                var dataMigrationService = DependencyService.Instance.Get<IDataMigrationService>();
                return dataMigrationService == null || await dataMigrationService.Migrate();
            }
            catch (FullStorageException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogService.Log(ex, string.Empty, nameof(RunMigrationIfNeeded));
                return false;
            }
        }

        public Task<List<T>> GetItemsAsync<T>(Expression<Func<T, bool>> filter = null) where T : class, IBaseEntity
        {
            return _localStorageProvider.GetItemsAsync(filter, true);
        }

        public Task<List<T>> GetItemsWithoutChildrenAsync<T>(Expression<Func<T, bool>> filter = null) where T : class, IBaseEntity
        {
            return _localStorageProvider.GetItemsAsync(filter, false);
        }

        public Task<List<T>> GetBaseItemsAsync<T>() where T : class, IBaseEntity
        {
            return GetItemsWithoutChildrenAsync<T>();
        }

        public async Task<T> GetItemAsync<T>(Guid id) where T : class, IBaseEntity
        {
            return (await GetItemsAsync(ByID<T>(id))).FirstOrDefault();
        }

        public async Task<T> GetItemWithoutChildrenAsync<T>(Guid id) where T : class, IBaseEntity
        {
            return (await GetItemsWithoutChildrenAsync(ByID<T>(id))).FirstOrDefault();
        }

        public async Task<List<T>> GetItemsFromCacheAsync<T>() where T : class, IBaseEntity
        {
            var items = _cacheService.GetItems<T>();
            if (items == null)
            {
                items = await GetItemsAsync<T>();
                _cacheService.SetItems(items);
            }

            return items;
        }

        public async Task<List<T>> GetItemsFromCacheWithoutChildrenAsync<T>() where T : class, IBaseEntity
        {
            return _cacheService.GetItems<T>() ?? await GetItemsWithoutChildrenAsync<T>();
        }

        public async Task<List<T>> GetBaseItemsFromCacheAsync<T>() where T : class, IBaseEntity
        {
            var items = _cacheService.GetItems<T>();
            if (items == null)
            {
                items = await GetBaseItemsAsync<T>();
                _cacheService.SetItems(items);
            }

            return items;
        }

        public async Task<T> GetItemFromCacheAsync<T>(Guid id) where T : class, IBaseEntity
        {
            if (_cacheService.Exists<T>(id))
                return _cacheService.GetItem<T>(id);

            var item = await GetItemAsync<T>(id);
            if (item != null)
                _cacheService.AddOrUpdate(item);

            return item;
        }

        public Task<bool> AddItem<T>(T item) where T : class, IBaseEntity
        {
            return Save(item, x =>
            {
                x.VerifyBeforeAdd();
                return _localStorageProvider.AddItemAsync(x);
            });
        }

        /// <summary>
        /// The item is made ready as an added one first, stored or not: the entities give the keys
        /// there (a request's detail row takes its ticket's ID, a solution's typicals get its
        /// key), which tell whether it is stored and which an update needs too.
        /// </summary>
        public async Task<bool> AddOrUpdateItem<T>(T item) where T : class, IBaseEntity
        {
            item.VerifyBeforeAdd();
            return await IsStored(item) ? await UpdateItemAsync(item) : await AddItem(item);
        }

        /// <summary>
        /// Each item is stored as the type it is: items of a shared base type (the requests of a
        /// project) have no set of that type.
        /// </summary>
        public async Task<bool> AddOrUpdateItems<T>(IEnumerable<T> items) where T : class, IBaseEntity
        {
            var isSaved = true;
            foreach (var item in items.ToList())
                isSaved &= await AddOrUpdateItem((dynamic)item);

            return isSaved;
        }

        public Task<bool> UpdateItemAsync<T>(T item) where T : class, IBaseEntity
        {
            return Save(item, x =>
            {
                x.VerifyBeforeUpdate();
                return _localStorageProvider.UpdateItemAsync(x);
            });
        }

        public async Task UpdateItemsAsync<T>(IEnumerable<T> items) where T : class, IBaseEntity
        {
            foreach (var item in items.ToList())
                await UpdateItemAsync(item);
        }

        /// <summary>
        /// The item's VerifyBeforeDelete removes its children first.
        /// </summary>
        public async Task<bool> DeleteItemAsync<T>(T item) where T : class, IBaseEntity
        {
            try
            {
                if (item == null || !await IsStored(item))
                    return false;

                await item.VerifyBeforeDelete();
                var isDeleted = await _localStorageProvider.DeleteItemAsync(item) && await item.Delete();
                _cacheService.Remove(item);
                return isDeleted;
            }
            catch (FullStorageException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogService.Log(ex, typeof(T).Name, nameof(DeleteItemAsync));
                return false;
            }
        }

        public async Task<bool> DeleteItemsAsync<T>(IEnumerable<T> items) where T : class, IBaseEntity
        {
            var isDeleted = true;
            foreach (var item in items.ToList())
                isDeleted &= await DeleteItemAsync(item);

            return isDeleted;
        }

        public Task<bool> TruncateTables(IEnumerable<string> tablesNames)
        {
            return _localStorageProvider.TruncateTables(tablesNames);
        }

        /// <summary>
        /// Stores the item alone, then lets its AddOrUpdate store its children.
        /// </summary>
        private async Task<bool> Save<T>(T item, Func<T, Task<bool>> store) where T : class, IBaseEntity
        {
            try
            {
                if (!await store(item))
                    return false;

                _cacheService.AddOrUpdate(item);
                return await item.AddOrUpdate();
            }
            catch (FullStorageException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogService.Log(ex, typeof(T).Name, nameof(Save));
                return false;
            }
        }

        private async Task<bool> IsStored<T>(T item) where T : class, IBaseEntity
        {
            return (await GetItemsWithoutChildrenAsync(ByID<T>(item.ID))).Any();
        }

        private static Expression<Func<T, bool>> ByID<T>(Guid id) where T : class, IBaseEntity
        {
            return x => EF.Property<Guid>(x, nameof(IBaseEntity.ID)) == id;
        }

        #endregion
    }
}
