namespace VelvaVan.Standard.Models.Web.Responses
{
#if PELVILIX
    using Pelvilix.Data;
#endif
    
    public record SilentLoginResponse
    {

    }
}
