namespace VelvaVan.Core.Models.Web.Requests
{
    /// <summary>
    /// Request type with no members, so it carries no data.
    /// </summary>
    public class RevokeTokenRequest
    {
    }
}
