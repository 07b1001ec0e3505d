using Newtonsoft.Json;

namespace Autodesk.RevitExtractor.Artifact.Levels
{
    /// <summary>A point of a bounding box in model units.</summary>
    public class Coordinate
    {
        [JsonProperty(Required = Required.Always)]
        public double X { get; set; }
        [JsonProperty(Required = Required.Always)]
        public double Y { get; set; }
        [JsonProperty(Required = Required.Always)]
        public double Z { get; set; }
    }
}
