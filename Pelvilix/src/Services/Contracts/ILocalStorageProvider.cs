using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The local database: its file, its migrations and its rows. Each write stores the one item
    /// given, not the items it refers to.
    /// </summary>
    public interface ILocalStorageProvider
    {
        string FilePath { get; }

        Task Migrate();

        /// <summary>
        /// With children, the items come through the loader their set is registered with.
        /// </summary>
        Task<List<T>> GetItemsAsync<T>(Expression<Func<T, bool>> filter, bool isWithChildren) where T : class;

        Task<bool> AddItemAsync<T>(T item) where T : class;

        Task<bool> UpdateItemAsync<T>(T item) where T : class;

        Task<bool> DeleteItemAsync<T>(T item) where T : class;

        Task<bool> TruncateTables(IEnumerable<string> tablesNames);
    }
}
