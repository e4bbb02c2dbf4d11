namespace VelvaVan.Standard.Models.Contracts
{
    /// <summary>
    /// A country as the server lists it.
    /// </summary>
    public interface ICountry
    {
        string Code { get; }
        string Name { get; }
    }
}
