// Stand-in for the cloud platform SDK's models (Autodesk.Forge.Model): the dynamic dictionary that JSON
// answers are read into (objects by key, arrays by index "0", "1", ...) and the typed version list.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.Forge.Model
{
    public class DynamicDictionary : DynamicObject
    {
        public DynamicDictionary() { }

        public Dictionary<string, object> Dictionary { get; } = new Dictionary<string, object>();

        public IEnumerable<KeyValuePair<string, object>> Items() => Dictionary;

        public override bool TryGetMember(GetMemberBinder binder, out object result) => Dictionary.TryGetValue(binder.Name, out result);

        internal static object FromToken(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    DynamicDictionary obj = new DynamicDictionary();
                    foreach (JProperty p in ((JObject)token).Properties())
                        obj.Dictionary[p.Name] = FromToken(p.Value);
                    return obj;
                case JTokenType.Array:
                    DynamicDictionary arr = new DynamicDictionary();
                    int i = 0;
                    foreach (JToken item in (JArray)token)
                        arr.Dictionary[(i++).ToString(CultureInfo.InvariantCulture)] = FromToken(item);
                    return arr;
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }
    }

    /// <summary>A JSON answer: its objects and arrays as dynamic dictionaries; <see cref="ToObject{T}"/> reads it as a model.</summary>
    public class DynamicJsonResponse : DynamicDictionary
    {
        private readonly JToken m_json;

        public DynamicJsonResponse(string json)
        {
            m_json = string.IsNullOrWhiteSpace(json) ? new JObject() : JToken.Parse(json);
            if (FromToken(m_json) is DynamicDictionary d)
                foreach (KeyValuePair<string, object> kv in d.Dictionary)
                    Dictionary[kv.Key] = kv.Value;
        }

        public T ToObject<T>() => m_json.ToObject<T>();
    }

    public class JsonApiLink
    {
        [JsonProperty("type")] public string Type { get; set; }
        [JsonProperty("id")] public string Id { get; set; }
    }

    public class JsonApiRelationship
    {
        [JsonProperty("data")] public JsonApiLink Data { get; set; }
    }

    public class BaseAttributesExtensionObject
    {
        [JsonProperty("type")] public string Type { get; set; }
        [JsonProperty("version")] public string Version { get; set; }
        [JsonProperty("data")] public object Data { get; set; }
    }

    public class VersionAttributes
    {
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("displayName")] public string DisplayName { get; set; }
        [JsonProperty("versionNumber")] public int? VersionNumber { get; set; }
        [JsonProperty("extension")] public BaseAttributesExtensionObject Extension { get; set; }
    }

    public class VersionRelationships
    {
        [JsonProperty("item")] public JsonApiRelationship Item { get; set; }
        [JsonProperty("derivatives")] public JsonApiRelationship Derivatives { get; set; }
    }

    public class Version
    {
        [JsonProperty("type")] public string Type { get; set; }
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("attributes")] public VersionAttributes Attributes { get; set; }
        [JsonProperty("relationships")] public VersionRelationships Relationships { get; set; }
    }

    public class Versions
    {
        [JsonProperty("data")] public List<Version> Data { get; set; }
    }
}
