using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Pelvilix.Data.Models
{
    /// <summary>
    /// One entity set of a BaseDbContext, with the loader that reads its items with their
    /// children when one is registered.
    /// </summary>
    public class BaseDbSet<T> where T : class
    {
        #region Constructors

        public BaseDbSet(DbSet<T> dbSet)
        {
            DbSet = dbSet;
        }

        #endregion

        #region Properties

        public DbSet<T> DbSet { get; }

        internal Func<Expression<Func<T, bool>>, Task<List<T>>> ItemsLoader { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The items are not tracked. Without a loader, the rows alone are read either way.
        /// </summary>
        public Task<List<T>> GetItemsAsync(Expression<Func<T, bool>> filter, bool isWithChildren)
        {
            if (isWithChildren && ItemsLoader != null)
                return ItemsLoader(filter);

            return (filter != null ? DbSet.Where(filter) : DbSet).AsNoTracking().ToListAsync();
        }

        #endregion
    }
}
