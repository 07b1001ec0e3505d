/*
 * Exposes a box as Max and Min coordinates, both of which Json.NET requires when serializing and
 * deserializing.
 */
using Newtonsoft.Json;

namespace Autodesk.RevitExtractor.Artifact.Levels
{
    public interface IBoundingBox
    {
        [JsonProperty(Required = Required.Always)]
        Coordinate Max { get; }
        [JsonProperty(Required = Required.Always)]
        Coordinate Min { get; }
    }
}
