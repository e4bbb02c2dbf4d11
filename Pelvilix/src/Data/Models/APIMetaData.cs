using System;

namespace Pelvilix.Data.Models
{
    /// <summary>
    /// One route of the web API and the request or response type that goes with it.
    /// </summary>
    public class APIMetaData
    {
        public APIMetaData(Type model, string route)
        {
            Model = model;
            Route = route;
        }

        public Type Model { get; }

        public string Route { get; }
    }
}
