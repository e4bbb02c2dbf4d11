using System;
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Pelvilix.Data.Converters
{
    /// <summary>
    /// Reads a T the server may send loosely: null or an empty string gives default(T), and a
    /// lone item where T is a list gives a list of that item. T is written as it is.
    /// </summary>
    public class JsonTemplatedConverter<T> : JsonConverter<T>
    {
        public override T ReadJson(JsonReader reader, Type objectType, T existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            if (token.Type == JTokenType.Null || (token.Type == JTokenType.String && string.IsNullOrEmpty((string)token)))
                return default;

            if (token.Type != JTokenType.Array && typeof(T) != typeof(string) && typeof(IEnumerable).IsAssignableFrom(typeof(T)))
                token = new JArray(token);

            return token.ToObject<T>(serializer);
        }

        public override void WriteJson(JsonWriter writer, T value, JsonSerializer serializer)
            => serializer.Serialize(writer, value);
    }
}
