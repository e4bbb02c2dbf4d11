using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Xamarin.Essentials;

namespace Pelvilix.Data.Models
{
    /// <summary>
    /// The app's local SQLite database. A derived context registers each entity set in
    /// RegisterDbSets (run on construction and again whenever it chooses), so the store reaches
    /// every set by its entity type.
    /// </summary>
    public abstract class BaseDbContext : DbContext
    {
        #region Fields

        private readonly Dictionary<Type, object> _dbSetsFactory = new Dictionary<Type, object>();

        #endregion

        #region Constructors

        protected BaseDbContext()
        {
            RegisterDbSets();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Name of the database file in the app's data folder.
        /// </summary>
        public string FileName { get; set; }

        #endregion

        #region Methods

        public string GetLocalDataBasePath()
        {
            return Path.Combine(FileSystem.AppDataDirectory, FileName);
        }

        /// <summary>
        /// The set registered for T.
        /// </summary>
        internal BaseDbSet<T> GetDbSet<T>() where T : class
        {
            return (BaseDbSet<T>)_dbSetsFactory[typeof(T)];
        }

        /// <summary>
        /// Registers the set under the type, replacing the one registered before; the loader
        /// takes an optional filter and reads the items with their children.
        /// </summary>
        protected void RegisterDbSetInFactory<T>(Type type, BaseDbSet<T> dbSet, Func<Expression<Func<T, bool>>, Task<List<T>>> itemsLoader = null) where T : class
        {
            dbSet.ItemsLoader = itemsLoader;
            _dbSetsFactory[type] = dbSet;
        }

        protected abstract void RegisterDbSets();

        /// <summary>
        /// Applies the pending migrations of the context's assembly.
        /// </summary>
        protected internal virtual Task MigrateProtected()
        {
            return Database.MigrateAsync();
        }

        protected abstract Task<bool> TruncateTable(string tableName);

        protected internal abstract Task<bool> TruncateTables(IEnumerable<string> tablesNames);

        #endregion
    }
}
