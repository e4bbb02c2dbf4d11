/*
 * A generic envelope whose payload of type T sits under the JSON key data.
 */
namespace VelvaVan.Data.Models.Web.Responses
{
    using Newtonsoft.Json;

    public class DataResponse<T>
    {
        [JsonProperty("data")]
        public T Data { get; set; }
    }
}
