/*
 * Pairs an enSettingKey with an untyped value, written to JSON as "key" and "value" and shown in
 * the debugger as key:value.
 */
using Newtonsoft.Json;
using VelvaVan.Standard.Models.App.Enums;
using System.Diagnostics;

namespace VelvaVan.Standard.Models.App.Entities
{
    [DebuggerDisplay("{" + nameof(Key) + "}:{" + nameof(Value) + "}")]
    public class KeyValueInfo
    {
        [JsonProperty("key")]
        public enSettingKey Key { get; set; }

        [JsonProperty("value")]
        public object Value { get; set; }
    }
}
