// Stand-in for the engine's graph (Dynamo.Graph: NodeModel, PortModel, ElementState, NoteModel,
// WorkspaceModel/HomeWorkspaceModel with its run, the JSON converters) and the engine mirror
// (ProtoCore.Mirror.MirrorData, ProtoCore.AST IdentifierNode). A graph file is the engine's JSON form:
// "Nodes" (ConcreteType, Id, InputValue, Inputs/Outputs ports), "Connectors" (Start port -> End port),
// "Inputs"/"Outputs" (nodes set as inputs/outputs) and "View" ("NodeViews" with Name, IsSetAsInput,
// IsSetAsOutput, ShowGeometry; "Camera").
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Dynamo.Graph.Notes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ProtoCore.AST.AssociativeAST;
using ProtoCore.Mirror;

namespace Dynamo.Graph
{
    public enum SaveContext { None, File, Copy, Undo, Preset }
}

namespace Dynamo.Graph.Nodes
{
    public enum ElementState { Dead, Active, Warning, PersistentWarning, Error, AstBuildBroken, Info }

    public class NodeInfo
    {
        public NodeInfo(string message) { Message = message; }
        public string Message { get; }
    }

    public partial class PortModel
    {
        public Guid GUID { get; set; } = Guid.NewGuid();
        public NodeModel Owner { get; set; }
        public List<PortModel> Connected { get; } = new List<PortModel>();
        public bool IsConnected => Connected.Count > 0;
    }

    /// <summary>A node of the graph. The plain node carries the value of its inputs on a run: the value of
    /// its one connected input, or the list of the values of several.</summary>
    public partial class NodeModel
    {
        public Guid GUID { get; set; } = Guid.NewGuid();
        public string Name { get; set; } = "";
        public bool IsVisible { get; set; } = true;
        public bool ShouldDisplayPreview { get; set; } = true;
        public bool IsFrozen { get; set; }
        public ElementState State { get; set; } = ElementState.Dead;
        public virtual bool IsInputNode => false;
        public bool IsSetAsInput { get; set; }
        /// <summary>A node whose outputs no other node reads.</summary>
        public virtual bool IsOutputNode => OutPorts.All(p => !p.IsConnected);
        public bool IsSetAsOutput { get; set; }
        public List<NodeInfo> NodeInfos { get; } = new List<NodeInfo>();
        public MirrorData CachedValue { get; internal set; }
        public List<PortModel> InPorts { get; } = new List<PortModel>();
        public List<PortModel> OutPorts { get; } = new List<PortModel>();

        public IdentifierNode AstIdentifierForPreview => new IdentifierNode("var_" + GUID.ToString("N"));

        public IdentifierNode GetAstIdentifierForOutputIndex(int outputIndex)
        {
            if (outputIndex < 0 || outputIndex >= OutPorts.Count) return null;
            return OutPorts.Count == 1 ? AstIdentifierForPreview : new IdentifierNode(AstIdentifierForPreview.Value + "_out" + outputIndex);
        }

        /// <summary>Sets the node's own input value (the value named "Value"); false when the node takes none.</summary>
        public virtual bool UpdateValue(string name, string value) => false;

        /// <summary>The value the node gives on a run from the values its inputs carry.</summary>
        protected internal virtual object Evaluate(IList<object> inputs)
        {
            // This stub computes a node's value directly in .NET from its input values, unlike
            // Dynamo, where a node builds script syntax trees that the engine's virtual machine
            // runs.
            if (inputs.Count == 0) return null;
            return inputs.Count == 1 ? inputs[0] : new ArrayList(inputs.ToArray());
        }

        /// <summary>Reads the node's own fields of the graph file.</summary>
        protected internal virtual void ReadJson(JObject json) { }
        /// <summary>The node's input value as written in a graph file; null when it has none.</summary>
        protected internal virtual JToken InputValueJson => null;

        internal void SetResult(object value)
        {
            CachedValue = new MirrorData(value);
            OnEvaluated(value);
        }
        protected virtual void OnEvaluated(object value) { }

        public XmlElement Serialize(XmlDocument xmlDoc, SaveContext context)
        {
            XmlElement element = xmlDoc.CreateElement(GetType().FullName);
            element.SetAttribute("guid", GUID.ToString());
            element.SetAttribute("nickname", Name);
            SerializeCore(element, context);
            return element;
        }
        protected virtual void SerializeCore(XmlElement element, SaveContext context) { }
    }
}

namespace Dynamo.Graph.Notes
{
    public class NoteModel
    {
        public string Text { get; set; }
        public Dynamo.Graph.Nodes.NodeModel PinnedNode { get; set; }
    }
}

namespace Dynamo.Graph.Connectors
{
    using Dynamo.Graph.Nodes;

    public partial class ConnectorModel
    {
        public PortModel Start { get; set; }
        public PortModel End { get; set; }
    }
}

namespace Dynamo.Graph.Workspaces
{
    using Dynamo.Graph.Connectors;
    using Dynamo.Graph.Nodes;

    public class ExtraNodeViewInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool? IsSetAsInput { get; set; }
        public bool? IsSetAsOutput { get; set; }
        public bool? ShowGeometry { get; set; }
    }

    public class ExtraWorkspaceViewInfo
    {
        public object Camera { get; set; }
        public IEnumerable<ExtraNodeViewInfo> NodeViews { get; set; } = new List<ExtraNodeViewInfo>();
    }

    public partial class WorkspaceModel
    {
        private readonly List<NodeModel> nodes = new List<NodeModel>();
        public string FileName { get; set; } = "";
        public string Name { get; set; } = "";
        public IEnumerable<NodeModel> Nodes => nodes;
        public List<NoteModel> Notes { get; } = new List<NoteModel>();
        public List<ConnectorModel> Connectors { get; } = new List<ConnectorModel>();

        internal void AddNode(NodeModel node) { nodes.Add(node); }

        /// <summary>Takes the node names and their input/output marks from the view part of a graph file.</summary>
        public void UpdateWithExtraWorkspaceViewInfo(ExtraWorkspaceViewInfo info)
        {
            if (info?.NodeViews == null) return;
            foreach (ExtraNodeViewInfo view in info.NodeViews)
            {
                Guid id;
                if (view?.Id == null || !Guid.TryParse(view.Id, out id)) continue;
                NodeModel node = nodes.FirstOrDefault(n => n.GUID == id);
                if (node == null) continue;
                if (view.Name != null) node.Name = view.Name;
                if (view.IsSetAsInput.HasValue) node.IsSetAsInput = view.IsSetAsInput.Value;
                if (view.IsSetAsOutput.HasValue) node.IsSetAsOutput = view.IsSetAsOutput.Value;
                if (view.ShowGeometry.HasValue) node.IsVisible = view.ShowGeometry.Value;
            }
        }
    }

    public class RunSettings
    {
        public bool RunEnabled { get; set; } = true;
    }

    public class HomeWorkspaceModel : WorkspaceModel
    {
        public RunSettings RunSettings { get; } = new RunSettings();

        /// <summary>Reads a graph file's JSON: nodes, connectors, input/output marks and node views.</summary>
        public static HomeWorkspaceModel FromJson(string json)
        {
            // Takes only the JSON text in this stub, unlike Dynamo's WorkspaceModel.FromJson,
            // which also takes the library services, engine controller, scheduler and node
            // factory, and uses them to resolve and build the nodes.
            JObject root = JObject.Parse(json);
            var workspace = new HomeWorkspaceModel { Name = (string)root["Name"] ?? "" };
            var ports = new Dictionary<string, PortModel>(StringComparer.OrdinalIgnoreCase);
            foreach (JObject jnode in (root["Nodes"] as JArray ?? new JArray()).OfType<JObject>())
            {
                NodeModel node = CreateNode((string)jnode["ConcreteType"]);
                node.GUID = Guid.Parse((string)jnode["Id"]);
                node.ReadJson(jnode);
                foreach (JObject jport in (jnode["Inputs"] as JArray ?? new JArray()).OfType<JObject>())
                    node.InPorts.Add(ports[(string)jport["Id"]] = new PortModel { GUID = Guid.Parse((string)jport["Id"]), Owner = node });
                foreach (JObject jport in (jnode["Outputs"] as JArray ?? new JArray()).OfType<JObject>())
                    node.OutPorts.Add(ports[(string)jport["Id"]] = new PortModel { GUID = Guid.Parse((string)jport["Id"]), Owner = node });
                workspace.AddNode(node);
            }
            foreach (JObject jconnector in (root["Connectors"] as JArray ?? new JArray()).OfType<JObject>())
            {
                PortModel start, end;
                if (!ports.TryGetValue((string)jconnector["Start"] ?? "", out start) || !ports.TryGetValue((string)jconnector["End"] ?? "", out end)) continue;
                start.Connected.Add(end);
                end.Connected.Add(start);
                var connector = new ConnectorModel { Start = start, End = end };
                start.Connectors.Add(connector);
                end.Connectors.Add(connector);
                workspace.Connectors.Add(connector);
            }
            MarkNodes(workspace, root["Inputs"], n => n.IsSetAsInput = true);
            MarkNodes(workspace, root["Outputs"], n => n.IsSetAsOutput = true);
            workspace.UpdateWithExtraWorkspaceViewInfo(Dynamo.ViewModels.WorkspaceViewModel.ExtraWorkspaceViewInfoFromJson(json));
            return workspace;
        }

        private static void MarkNodes(WorkspaceModel workspace, JToken list, Action<NodeModel> mark)
        {
            foreach (JObject entry in (list as JArray ?? new JArray()).OfType<JObject>())
            {
                Guid id;
                if (!Guid.TryParse((string)entry["Id"] ?? "", out id)) continue;
                NodeModel node = workspace.Nodes.FirstOrDefault(n => n.GUID == id);
                if (node == null) continue;
                mark(node);
                if (entry["Name"] != null && string.IsNullOrEmpty(node.Name)) node.Name = (string)entry["Name"];
            }
        }

        /// <summary>The node class named by a ConcreteType ("Namespace.Class, Assembly"); unknown classes give a plain node.</summary>
        private static NodeModel CreateNode(string concreteType)
        {
            string typeName = (concreteType ?? "").Split(',')[0].Trim();
            Type type = typeof(NodeModel).Assembly.GetType(typeName);
            if (type != null && typeof(NodeModel).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                return (NodeModel)Activator.CreateInstance(type);
            // An unknown or unloadable type gives a plain pass-through node in this stub, unlike
            // Dynamo, which loads such a node as a DummyNode placeholder that keeps its original
            // data.
            return new NodeModel();
        }

        /// <summary>Runs the graph: each node, after the nodes it reads, takes the values its inputs carry.</summary>
        public void Run()
        {
            // Runs synchronously in this stub as a recursive walk along connectors, with each
            // node's value cached in this dictionary for the one run, unlike Dynamo, whose home
            // workspace runs the graph through its scripting engine and scheduler.
            var values = new Dictionary<NodeModel, object>();
            var visiting = new HashSet<NodeModel>();
            foreach (NodeModel node in Nodes) Evaluate(node, values, visiting);
        }

        private object Evaluate(NodeModel node, Dictionary<NodeModel, object> values, HashSet<NodeModel> visiting)
        {
            object value;
            if (values.TryGetValue(node, out value)) return value;
            if (!visiting.Add(node))
            {
                node.State = ElementState.Error;
                node.NodeInfos.Add(new NodeInfo("The graph has a cycle through this node."));
                return null;
            }
            var inputs = new List<object>();
            foreach (PortModel port in node.InPorts)
            {
                PortModel source = port.Connected.FirstOrDefault();
                if (source == null) continue;
                object sourceValue = Evaluate(source.Owner, values, visiting);
                int index = source.Owner.OutPorts.IndexOf(source);
                // A node with several outputs hands its whole value to output 0 and item n of its
                // list value to output n in this stub, unlike Dynamo, where each output port has
                // its own identifier and value.
                inputs.Add(index > 0 && sourceValue is IList list && index < list.Count ? list[index] : sourceValue);
            }
            visiting.Remove(node);
            if (node.State != ElementState.Error)
            {
                node.NodeInfos.Clear();
                node.State = ElementState.Active;
            }
            value = node.State == ElementState.Error ? null : node.Evaluate(inputs);
            node.SetResult(value);
            values[node] = value;
            return value;
        }
    }

    /// <summary>Writes a workspace as a graph file's Nodes (with "$type"), Connectors, Inputs, Outputs and Bindings.</summary>
    public class WorkspaceWriteConverter : JsonConverter
    {
        public WorkspaceWriteConverter(object engine) { }
        public override bool CanConvert(Type objectType) => typeof(WorkspaceModel).IsAssignableFrom(objectType);
        public override bool CanRead => false;
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) => throw new NotSupportedException();

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var workspace = (WorkspaceModel)value;
            var root = new JObject
            {
                ["Name"] = workspace.Name,
                ["Nodes"] = new JArray(workspace.Nodes.Select(n =>
                {
                    var jnode = new JObject
                    {
                        ["$type"] = n.GetType().FullName + ", " + n.GetType().Assembly.GetName().Name,
                        ["Id"] = n.GUID.ToString("N"),
                        ["Inputs"] = new JArray(n.InPorts.Select(p => new JObject { ["Id"] = p.GUID.ToString("N") })),
                        ["Outputs"] = new JArray(n.OutPorts.Select(p => new JObject { ["Id"] = p.GUID.ToString("N") })),
                    };
                    if (n.InputValueJson != null) jnode["InputValue"] = n.InputValueJson;
                    return jnode;
                })),
                ["Connectors"] = new JArray(workspace.Connectors.Select(c => new JObject { ["Start"] = c.Start.GUID.ToString("N"), ["End"] = c.End.GUID.ToString("N") })),
                ["Inputs"] = new JArray(workspace.Nodes.Where(n => n.IsSetAsInput).Select(n => new JObject { ["Id"] = n.GUID.ToString("N"), ["Name"] = n.Name, ["Value"] = n.InputValueJson })),
                ["Outputs"] = new JArray(workspace.Nodes.Where(n => n.IsSetAsOutput).Select(n => new JObject { ["Id"] = n.GUID.ToString("N"), ["Name"] = n.Name })),
                ["Bindings"] = new JArray(),
            };
            root.WriteTo(writer);
        }
    }

    /// <summary>Connectors are written by the workspace writer; this converter takes no type of its own here.</summary>
    public class ConnectorConverter : JsonConverter
    {
        public ConnectorConverter(object logger) { }
        public override bool CanConvert(Type objectType) => false;
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) => throw new NotSupportedException();
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
    }

    /// <summary>The engine writes placeholder nodes with it; the stand-in has none.</summary>
    public class DummyNodeWriteConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => false;
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) => throw new NotSupportedException();
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
    }

    /// <summary>The engine writes typed function parameters with it; the stand-in has none.</summary>
    public class TypedParameterConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => false;
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) => throw new NotSupportedException();
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
    }

    /// <summary>References objects by their GUID.</summary>
    public class IdReferenceResolver : Newtonsoft.Json.Serialization.IReferenceResolver
    {
        private readonly Dictionary<string, object> byId = new Dictionary<string, object>();
        public void AddReference(object context, string reference, object value) { byId[reference] = value; }
        public string GetReference(object context, object value)
        {
            string id = (value as NodeModel)?.GUID.ToString() ?? Guid.NewGuid().ToString();
            byId[id] = value;
            return id;
        }
        public bool IsReferenced(object context, object value) => byId.ContainsValue(value);
        public object ResolveReference(object context, string reference) => byId.TryGetValue(reference, out object value) ? value : null;
    }
}

namespace ProtoCore.AST.AssociativeAST
{
    public partial class IdentifierNode
    {
        public IdentifierNode(string name) { Name = name; Value = name; }
        public string Name { get; }
        public string Value { get; }
    }
}

namespace ProtoCore.Mirror
{
    /// <summary>A value a node gave on a run; lists are collections of values.</summary>
    public partial class MirrorData
    {
        public MirrorData(object data) { Data = data; }
        public object Data { get; }
        public bool IsCollection => Data is IList;
        public bool IsNull => Data == null;
        public IEnumerable<MirrorData> GetElements() =>
            Data is IList list ? list.Cast<object>().Select(o => new MirrorData(o)).ToList() : new List<MirrorData>();
        public override string ToString() => Data == null ? "null" : Convert.ToString(Data, System.Globalization.CultureInfo.InvariantCulture);
    }
}
