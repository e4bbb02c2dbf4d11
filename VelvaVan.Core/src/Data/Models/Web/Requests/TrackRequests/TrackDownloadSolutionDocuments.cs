/*
 * Holds one string that Newtonsoft.Json reads and writes under the key DocName, not Name.
 */
using Newtonsoft.Json;
using System.Linq.Expressions;
using System.Net.NetworkInformation;

namespace VelvaVan.Data.Models.Web.Requests.TrackRequests;
public record TrackDownloadSolutionDocuments
{

    [JsonProperty("DocName")]
    public string Name { get; set; }
}
