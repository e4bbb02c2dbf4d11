using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Entities;
using Pelvilix.Enums;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.Services.Implementations
{
    public class DbContextProvider : IDbContextProvider<ApplicationDbContext>
    {
        /// <summary>
        /// Callers dispose the context after each transaction.
        /// </summary>
        public bool IsDisposeContextForEveryTransaction => true;
        public ApplicationDbContext CreateContext()
        {
            // Every call builds a new context, and a new user service instance is fetched each
            // time, so IsJALLALIA is read from the current user at creation time.
            return new ApplicationDbContext
            {
                FileName = "localDB.db",
                IsJALLALIA = DependencyService.Instance.Get<IUserService>(enDependencyFetchTarget.NewInstanceForEachCall)?
                                                                   .CurrentUser?
                                                                   .IsJALLALIA
                                                                   ?? false
            };
        }
    }
}
