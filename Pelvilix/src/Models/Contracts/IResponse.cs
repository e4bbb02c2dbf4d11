namespace Pelvilix.Models.Contracts
{
    /// <summary>
    /// The outcome of a web call, whatever its model.
    /// </summary>
    public interface IResponse
    {
    }
}
