// Written for the build from their use in this part: the request and response models of the runner's REST
// interface (the code generated from its API description is not in the sources). Graphs travel in the
// engine's JSON graph form.
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestDynamoCore.Models.Converters;

namespace IO.Swagger.Models
{
    /// <summary>
    /// Result of one run: the geometry of the nodes, the values they output and a picture of the
    /// view.
    /// </summary>
    public class ExecuteResponse
    {
        /// <summary>
        /// One RawGeometry per Id. Json.NET writes each byte[] buffer below as a base64 string.
        /// </summary>
        public List<RawGeometry> Geometry { get; set; }
        /// <summary>
        /// Each output is an Id with its value carried as text, whatever its type.
        /// </summary>
        public List<InputOutputData> Outputs { get; set; }
        /// <summary>A PNG of the 3D view, base64.</summary>
        public string Thumbnail { get; set; }
    }

    public class RawGeometry
    {
        public string Id { get; set; }
        /// <summary>
        /// A single Id can carry several entries, each with its own set of buffers.
        /// </summary>
        public List<RawGeometryEntry> GeometryEntries { get; set; }
    }

    /// <summary>Render buffers of a node's geometry: single floats (coordinates with Y up) and bytes.</summary>
    public class RawGeometryEntry
    {
        public bool RequiresPerVertexColoration { get; set; }
        public byte[] Colors { get; set; }
        public int ColorsStride { get; set; }
        public byte[] TriangleTextureCoordinates { get; set; }
        /// <summary>
        /// With three single floats of 4 bytes per vertex, each vertex takes 12 bytes, so one
        /// triangle takes 36.
        /// </summary>
        public byte[] TriangleVertices { get; set; }
        public byte[] TriangleNormals { get; set; }
        public byte[] TriangleVertexColors { get; set; }
        public byte[] PointVertices { get; set; }
        public byte[] PointVertexColors { get; set; }
        public byte[] LineStripVertices { get; set; }
        public byte[] LineStripCounts { get; set; }
        public byte[] LineStripColors { get; set; }
    }

    /// <summary>
    /// Id and value pair used for both inputs and outputs; Value stays a string, so callers parse
    /// it themselves.
    /// </summary>
    public class InputOutputData
    {
        public string Id { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Request to run a graph, with the nodes to leave out and the values to feed its inputs.
    /// </summary>
    public class ExecuteParametersGraph
    {
        /// <summary>
        /// Underlying values are None = 0 and Store = 1; for ResultsTypeEnum, Immediate = 0 and
        /// Deferred = 1.
        /// </summary>
        public enum ResultPolicyEnum { None, Store }
        public enum ResultsTypeEnum { Immediate, Deferred }

        public Graph Graph { get; set; }
        public List<string> ExcludedNodes { get; set; }
        public string Folder { get; set; }
        public string Project { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so a request can leave the policy unset rather than choosing None.
        /// </summary>
        public ResultPolicyEnum? ResultPolicy { get; set; }
        public ResultsTypeEnum? ResultsType { get; set; }
        public List<Graph> DependentGraphs { get; set; }
        public List<InputOutputData> Inputs { get; set; }
    }

    /// <summary>A graph in the engine's JSON form.</summary>
    public class Graph
    {
        public string Uuid { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The lists and the view start out empty rather than null, so callers can add to them
        /// without a null check and an unfilled graph still has empty collections.
        /// </summary>
        public List<Node> Nodes { get; set; } = new List<Node>();
        public List<Connector> Connectors { get; set; } = new List<Connector>();
        public List<InputOutputData> Inputs { get; set; } = new List<InputOutputData>();
        public List<InputOutputData> Outputs { get; set; } = new List<InputOutputData>();
        public View View { get; set; } = new View();

        /// <summary>
        /// Leaves out properties that are null. For example, a NodeView whose Excluded is null is
        /// written with only Id, Name and ShowGeometry.
        /// </summary>
        public string ToJson() { return JsonConvert.SerializeObject(this, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }); }
    }

    public class Port
    {
        public string Id { get; set; }
    }

    public class Connector
    {
        public string Start { get; set; }
        public string End { get; set; }
        public string Id { get; set; }
    }

    public class View
    {
        public List<NodeView> NodeViews { get; set; } = new List<NodeView>();
    }

    public class NodeView
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so "not given" stays apart from false; with ToJson a null flag is left out
        /// entirely.
        /// </summary>
        public bool? ShowGeometry { get; set; }
        public bool? Excluded { get; set; }
    }

    /// <summary>A node of a graph; NodeType names its kind and picks the class when read.</summary>
    [JsonConverter(typeof(NodeConverter))]
    public class Node
    {
        public string ConcreteType { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// Read by NodeConverter to choose which of the subclasses below to create.
        /// </summary>
        public string NodeType { get; set; }
        public List<Port> Inputs { get; set; }
        public List<Port> Outputs { get; set; }
        /// <summary>
        /// Holds the node's value as raw JSON of any shape (number, string, array, object) without
        /// converting it.
        /// </summary>
        public JToken InputValue { get; set; }
    }

    /// <summary>
    /// The subclasses add no members. They differ only by type, so a type test such as "is
    /// NumberInputNode" is what tells node kinds apart.
    /// </summary>
    public class BooleanInputNode : Node { }
    public class BooleanOutputNode : Node { }
    public class CodeBlockNode : Node { }
    public class ColorInputNode : Node { }
    public class ConvertBetweenUnitsNode : Node { }
    public class DateTimeInputNode : Node { }
    public class ExtensionNode : Node { }
    public class FloatOutputNode : Node { }
    public class FormulaNode : Node { }
    public class FunctionNode : Node { }
    public class InputNode : Node { }
    public class IntegerOutputNode : Node { }
    public class NumberInputNode : Node { }
    public class OutputNode : Node { }
    public class PythonScriptNode : Node { }
    public class StringInputNode : Node { }
    public class StringOutputNode : Node { }
}
