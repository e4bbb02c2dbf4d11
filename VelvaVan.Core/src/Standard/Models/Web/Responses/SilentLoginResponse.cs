namespace VelvaVan.Standard.Models.Web.Responses
{
#if PELVILIX
#endif
    
    public record SilentLoginResponse
    {

    }
}
