namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Creates the local database context.
    /// </summary>
    public interface IDbContextProvider<TDbContext>
    {
        bool IsDisposeContextForEveryTransaction { get; }

        TDbContext CreateContext();
    }
}
