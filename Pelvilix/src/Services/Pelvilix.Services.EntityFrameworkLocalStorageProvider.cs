using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Pelvilix.Data.Models;
using Pelvilix.Models.Exceptions;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// The local database over an EF Core context from the app's context provider: a new context
    /// for each call when the provider asks for it, else one kept for all. Calls run one at a
    /// time; a full storage is thrown as FullStorageException.
    /// </summary>
    public class EntityFrameworkLocalStorageProvider<TDbContext> : ILocalStorageProvider where TDbContext : BaseDbContext
    {
        #region Fields

        /// <summary>
        /// SQLite's result code for a full disk or database.
        /// </summary>
        private const int csSqliteFull = 13;

        private readonly IDbContextProvider<TDbContext> _dbContextProvider;
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);
        private TDbContext _dbContext;

        #endregion

        #region Constructors

        public EntityFrameworkLocalStorageProvider(IDbContextProvider<TDbContext> dbContextProvider)
        {
            _dbContextProvider = dbContextProvider;
        }

        #endregion

        #region Properties

        public string FilePath
        {
            get
            {
                using var dbContext = _dbContextProvider.CreateContext();
                return dbContext.GetLocalDataBasePath();
            }
        }

        #endregion

        #region Methods

        public Task Migrate()
        {
            return Execute(async x =>
            {
                await x.MigrateProtected();
                return true;
            });
        }

        public Task<List<T>> GetItemsAsync<T>(Expression<Func<T, bool>> filter, bool isWithChildren) where T : class
        {
            return Execute(x => x.GetDbSet<T>().GetItemsAsync(filter, isWithChildren));
        }

        public Task<bool> AddItemAsync<T>(T item) where T : class
        {
            return Save(item, EntityState.Added);
        }

        public Task<bool> UpdateItemAsync<T>(T item) where T : class
        {
            return Save(item, EntityState.Modified);
        }

        public Task<bool> DeleteItemAsync<T>(T item) where T : class
        {
            return Save(item, EntityState.Deleted);
        }

        public Task<bool> TruncateTables(IEnumerable<string> tablesNames)
        {
            return Execute(x => x.TruncateTables(tablesNames));
        }

        /// <summary>
        /// An update or delete touches the one entry: the items it refers to stay untracked, and
        /// with change detection off the save does not go looking for them. An added item comes
        /// with the items it refers to that the store does not hold yet (a request's ticket, its
        /// documents), which its VerifyBeforeAdd has made ready; those already stored are left as
        /// they are.
        /// </summary>
        private Task<bool> Save<T>(T item, EntityState state) where T : class
        {
            return Execute(async x =>
            {
                x.ChangeTracker.AutoDetectChangesEnabled = false;
                try
                {
                    if (state == EntityState.Added)
                        x.ChangeTracker.TrackGraph(item, node => node.Entry.State = node.Entry.Entity == (object)item || node.Entry.GetDatabaseValues() == null ? EntityState.Added : EntityState.Unchanged);
                    else
                        x.Entry(item).State = state;
                    return await x.SaveChangesAsync() > 0;
                }
                finally
                {
                    x.ChangeTracker.Clear();
                    x.ChangeTracker.AutoDetectChangesEnabled = true;
                }
            });
        }

        private async Task<TResult> Execute<TResult>(Func<TDbContext, Task<TResult>> function)
        {
            await _semaphoreSlim.WaitAsync();
            var isDisposeContext = _dbContextProvider.IsDisposeContextForEveryTransaction;
            var dbContext = isDisposeContext ? _dbContextProvider.CreateContext() : _dbContext ??= _dbContextProvider.CreateContext();
            try
            {
                return await function(dbContext);
            }
            catch (Exception ex) when (ex.GetBaseException() is SqliteException { SqliteErrorCode: csSqliteFull })
            {
                throw new FullStorageException();
            }
            finally
            {
                if (isDisposeContext)
                    await dbContext.DisposeAsync();

                _semaphoreSlim.Release();
            }
        }

        #endregion
    }
}
