/*
 * A Json.NET converter that claims both Guid and string types. It reads the current token as a
 * plain object and writes values back through the serializer it is given.
 */
namespace VelvaVan.Data.Models.Web.Converters
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    public class GuidConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
            => objectType == typeof(Guid) || objectType == typeof(string);

        /// <summary>
        /// Returns the token's value as a plain object, without converting it to objectType.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) =>
            JToken.Load(reader).ToObject<object>();

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => serializer.Serialize(writer, value);
    }
}
