using System.Collections.Generic;
using Pelvilix.Data.Models;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The routes of the web API, one for each request or response type.
    /// </summary>
    public interface IHttpApiMappingProvider
    {
        IEnumerable<APIMetaData> GetAPIRoutes();
    }
}
