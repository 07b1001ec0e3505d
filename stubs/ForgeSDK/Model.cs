// Stands in for the cloud platform SDK's model namespace (Autodesk.Forge.Model): the dictionary a JSON
// answer is read into, and the version list of an item.
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.Forge.Model
{
    public class DynamicDictionary
    {
        public Dictionary<string, object> Dictionary { get; } = new Dictionary<string, object>();

        public IEnumerable<KeyValuePair<string, object>> Items() => Dictionary;
    }

    /// <summary>A JSON answer: objects become dictionaries, arrays dictionaries keyed "0", "1", ...</summary>
    public class DynamicJsonResponse : DynamicDictionary
    {
        private readonly string m_json;

        public DynamicJsonResponse(string json)
        {
            m_json = json;
            Fill(this, JToken.Parse(json));
        }

        private DynamicJsonResponse() { }

        private static void Fill(DynamicDictionary dd, JToken token)
        {
            if (token is JObject obj)
            {
                foreach (var p in obj.Properties()) dd.Dictionary[p.Name] = Convert(p.Value);
            }
            else if (token is JArray arr)
            {
                for (int i = 0; i < arr.Count; i++) dd.Dictionary[i.ToString()] = Convert(arr[i]);
            }
        }

        private static object Convert(JToken token)
        {
            if (token is JObject || token is JArray)
            {
                var child = new DynamicJsonResponse();
                Fill(child, token);
                return child;
            }
            return (token as JValue)?.Value;
        }

        public T ToObject<T>() => JsonConvert.DeserializeObject<T>(m_json ?? "{}");

        public override string ToString() => m_json;
    }

    public class Versions
    {
        [JsonProperty("data")]
        public List<Version> Data { get; set; }
    }

    public class Version
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("attributes")]
        public VersionAttributes Attributes { get; set; }

        [JsonProperty("relationships")]
        public VersionRelationships Relationships { get; set; }
    }

    public class VersionAttributes
    {
        [JsonProperty("versionNumber")]
        public int? VersionNumber { get; set; }

        [JsonProperty("extension")]
        public BaseAttributesExtensionObject Extension { get; set; }
    }

    public class BaseAttributesExtensionObject
    {
        [JsonProperty("data")]
        public JObject Data { get; set; }
    }

    public class VersionRelationships
    {
        [JsonProperty("derivatives")]
        public JsonApiRelationshipsLinksDerivatives Derivatives { get; set; }
    }

    public class JsonApiRelationshipsLinksDerivatives
    {
        [JsonProperty("data")]
        public JsonApiTypeId Data { get; set; }
    }

    public class JsonApiTypeId
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
