/*
 * Wraps a sequence of GUIDs sent as the JSON "ids" array; the getter-only Ids keeps whatever
 * sequence the constructor received.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests
{
    public class BasePostAllIds
    {
        public BasePostAllIds(IEnumerable<Guid> solutionIDs)
        {
            Ids = solutionIDs;
        }

        [JsonProperty("ids")]
        public IEnumerable<Guid> Ids { get; }
    }
}
