// Stand-in for the native half of the modeling engine's .NET wrapper (part 079, WSMDotNetWrapper): the
// sketch engine itself (histories of objects) behind WSMAPI, the transform members of APITransf3d that read
// the native matrix, and the sketch file reader (APIAXMReader with its sun data and units).
// The engine keeps its histories in memory. A sketch file (.axm) here is the engine's plain text form, one
// line each:
//   units metric|imperial
//   sun lat=DEG;lon=DEG;tz=HOURS;date=YYYY-MM-DD;time=HOURS
//   history N                      (the lines after it go into history N; the file's first history is 0)
//   KIND ID key=value;key=value    KIND: body face edge coedge vertex level layer group instance mesh linemesh pointmesh
// keys: name, visible (true|false), owner (id), levels (ids), layers (ids), from/to (x,y,z of an edge),
// smooth, edge (the edge a coedge uses), history (the history N a group references), at (x,y,z of an instance),
// elevation (a level's), coords/indices/partitions (a line mesh: numbers separated by spaces), attr.NAME (a string attribute).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace WSMDotNetWrapper
{
    internal sealed class WsmObject
    {
        public ulong Id;
        public APIWSMConstants.APIObjectType Type;
        public string Name = "";
        public bool Visible = true;
        public ulong Owner = APIWSMConstants.APIINVALID_ID;
        public List<ulong> Levels = new List<ulong>();
        public List<ulong> Layers = new List<ulong>();
        public ulong Edge = APIWSMConstants.APIINVALID_ID;
        public Dictionary<string, string> Attributes = new Dictionary<string, string>();
        public double[] From, To, At = new double[3];
        public bool Smooth;
        public double Elevation;
        public ulong RefHistory = APIWSMConstants.APIINVALID_ID;
        public float[] Coords;
        public int[] Indices, Partitions;
    }

    internal sealed class WsmHistory
    {
        public ulong Id;
        public readonly SortedDictionary<ulong, WsmObject> Objects = new SortedDictionary<ulong, WsmObject>();
        public ulong NextId = 1;

        public WsmObject Add(WsmObject o)
        {
            if (o.Id == 0 || o.Id == APIWSMConstants.APIINVALID_ID) o.Id = NextId;
            NextId = Math.Max(NextId, o.Id + 1);
            Objects[o.Id] = o;
            return o;
        }
    }

    /// <summary>The engine's state: its histories, by id.</summary>
    internal static class WsmEngine
    {
        internal static readonly Dictionary<ulong, WsmHistory> Histories = new Dictionary<ulong, WsmHistory>();
        private static ulong s_nextHistory = 1;

        internal static WsmHistory NewHistory()
        {
            WsmHistory h = new WsmHistory { Id = s_nextHistory++ };
            Histories[h.Id] = h;
            return h;
        }

        internal static WsmObject Get(ulong history, ulong id)
        {
            return Histories.TryGetValue(history, out WsmHistory h) && h.Objects.TryGetValue(id, out WsmObject o) ? o : null;
        }

        internal static readonly Dictionary<string, APIWSMConstants.APIObjectType> Kinds = new Dictionary<string, APIWSMConstants.APIObjectType>
        {
            { "body", APIWSMConstants.APIObjectType.nBodyType }, { "face", APIWSMConstants.APIObjectType.nFaceType },
            { "edge", APIWSMConstants.APIObjectType.nEdgeType }, { "coedge", APIWSMConstants.APIObjectType.nCoedgeType },
            { "vertex", APIWSMConstants.APIObjectType.nVertexType }, { "level", APIWSMConstants.APIObjectType.nLevelType },
            { "layer", APIWSMConstants.APIObjectType.nLayerType }, { "group", APIWSMConstants.APIObjectType.nGroupType },
            { "instance", APIWSMConstants.APIObjectType.nInstanceType }, { "mesh", APIWSMConstants.APIObjectType.nMeshType },
            { "linemesh", APIWSMConstants.APIObjectType.nLineMeshType }, { "pointmesh", APIWSMConstants.APIObjectType.nPointMeshType },
        };

        internal static double[] Numbers(string text) =>
            text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();

        internal static List<ulong> Ids(string text) =>
            text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => ulong.Parse(s, CultureInfo.InvariantCulture)).ToList();

        /// <summary>Reads a sketch file into a history; its other histories (history N) become new histories.</summary>
        internal static bool Load(ulong historyId, string path)
        {
            if (!Histories.TryGetValue(historyId, out WsmHistory current) || !File.Exists(path)) return false;
            Dictionary<string, WsmHistory> byNumber = new Dictionary<string, WsmHistory> { { "0", current } };
            List<KeyValuePair<WsmObject, string>> groups = new List<KeyValuePair<WsmObject, string>>();
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] head = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (head[0] == "units" || head[0] == "sun" || head[0] == "version") continue;
                if (head[0] == "history")
                {
                    if (!byNumber.TryGetValue(head[1], out current)) byNumber[head[1]] = current = NewHistory();
                    continue;
                }
                if (!Kinds.TryGetValue(head[0], out APIWSMConstants.APIObjectType type) || head.Length < 2) return false;
                WsmObject o = new WsmObject { Id = ulong.Parse(head[1], CultureInfo.InvariantCulture), Type = type };
                foreach (KeyValuePair<string, string> kv in Fields(head.Length > 2 ? head[2] : ""))
                {
                    switch (kv.Key)
                    {
                        case "name": o.Name = kv.Value; break;
                        case "visible": o.Visible = kv.Value != "false"; break;
                        case "owner": o.Owner = ulong.Parse(kv.Value, CultureInfo.InvariantCulture); break;
                        case "levels": o.Levels = Ids(kv.Value); break;
                        case "layers": o.Layers = Ids(kv.Value); break;
                        case "edge": o.Edge = ulong.Parse(kv.Value, CultureInfo.InvariantCulture); break;
                        case "from": o.From = Numbers(kv.Value); break;
                        case "to": o.To = Numbers(kv.Value); break;
                        case "at": o.At = Numbers(kv.Value); break;
                        case "smooth": o.Smooth = kv.Value == "true"; break;
                        case "elevation": o.Elevation = double.Parse(kv.Value, CultureInfo.InvariantCulture); break;
                        case "history": groups.Add(new KeyValuePair<WsmObject, string>(o, kv.Value)); break;
                        case "coords": o.Coords = Numbers(kv.Value).Select(d => (float)d).ToArray(); break;
                        case "indices": o.Indices = Numbers(kv.Value).Select(d => (int)d).ToArray(); break;
                        case "partitions": o.Partitions = Numbers(kv.Value).Select(d => (int)d).ToArray(); break;
                        default:
                            if (kv.Key.StartsWith("attr.")) o.Attributes[kv.Key.Substring(5)] = kv.Value;
                            break;
                    }
                }
                current.Add(o);
            }
            foreach (KeyValuePair<WsmObject, string> g in groups)
            {
                if (!byNumber.TryGetValue(g.Value, out WsmHistory referenced)) byNumber[g.Value] = referenced = NewHistory();
                g.Key.RefHistory = referenced.Id;
            }
            return true;
        }

        /// <summary>key=value pairs separated by ';'.</summary>
        internal static IEnumerable<KeyValuePair<string, string>> Fields(string text)
        {
            foreach (string pair in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) yield return new KeyValuePair<string, string>(pair.Substring(0, eq).Trim(), pair.Substring(eq + 1).Trim());
            }
        }

        /// <summary>Whether owner is the object's owner, its owner's owner, and so on.</summary>
        internal static bool IsOwnedBy(WsmHistory h, WsmObject o, ulong owner)
        {
            for (int depth = 0; o != null && depth < 64; depth++)
            {
                if (o.Owner == owner) return true;
                h.Objects.TryGetValue(o.Owner, out o);
            }
            return false;
        }
    }

    public partial class WSMAPI
    {
        private static readonly ulong Invalid = APIWSMConstants.APIINVALID_ID;

        public static bool APICreateHistory(ref ulong historyId)
        {
            historyId = WsmEngine.NewHistory().Id;
            return true;
        }

        public static bool APIDeleteAllHistories()
        {
            WsmEngine.Histories.Clear();
            return true;
        }

        public static bool APILoadAXMFile(ulong historyId, string path) => WsmEngine.Load(historyId, path);

        public static bool APIGetAllObjectsByTypeReadOnly(ulong historyId, APIWSMConstants.APIObjectType type, out ArrayList ids)
        {
            ids = new ArrayList();
            if (!WsmEngine.Histories.TryGetValue(historyId, out WsmHistory h)) return false;
            foreach (WsmObject o in h.Objects.Values) if (o.Type == type) ids.Add(o.Id);
            return true;
        }

        public static bool APIGetAllNonOwnedReadOnly(ulong historyId, out ArrayList ids)
        {
            ids = new ArrayList();
            if (!WsmEngine.Histories.TryGetValue(historyId, out WsmHistory h)) return false;
            foreach (WsmObject o in h.Objects.Values) if (o.Owner == Invalid) ids.Add(o.Id);
            return true;
        }

        /// <summary>The objects of a type that the object owns (at any depth) or that use it (a coedge its edge).</summary>
        public static bool APIGetObjectsByTypeReadOnly(ulong historyId, ulong objectId, APIWSMConstants.APIObjectType type, out ArrayList ids, bool bAllOwned)
        {
            ids = new ArrayList();
            if (WsmEngine.Get(historyId, objectId) == null) return false;
            WsmHistory h = WsmEngine.Histories[historyId];
            foreach (WsmObject o in h.Objects.Values)
                if (o.Type == type && (o.Edge == objectId || (bAllOwned ? WsmEngine.IsOwnedBy(h, o, objectId) : o.Owner == objectId)))
                    ids.Add(o.Id);
            return true;
        }

        public static bool APIGetObjectTypeReadOnly(ulong historyId, ulong objectId, out APIWSMConstants.APIObjectType type)
        {
            WsmObject o = WsmEngine.Get(historyId, objectId);
            type = o == null ? APIWSMConstants.APIObjectType.nUnSpecifiedType : o.Type;
            return o != null;
        }

        /// <summary>A group's referenced history; for an instance, that of the group owning it.</summary>
        public static bool APIGetGroupReferencedHistoryReadOnly(ulong historyId, ulong objectId, out ulong referencedHistory)
        {
            WsmObject o = WsmEngine.Get(historyId, objectId);
            if (o != null && o.Type == APIWSMConstants.APIObjectType.nInstanceType) o = WsmEngine.Get(historyId, o.Owner);
            referencedHistory = o != null && o.Type == APIWSMConstants.APIObjectType.nGroupType ? o.RefHistory : Invalid;
            return referencedHistory != Invalid;
        }

        public static bool APIGetHistoryReferencingGroupsReadOnly(ulong historyId, out List<Tuple<ulong, ulong>> groups)
        {
            groups = new List<Tuple<ulong, ulong>>();
            foreach (WsmHistory h in WsmEngine.Histories.Values)
                foreach (WsmObject o in h.Objects.Values)
                    if (o.Type == APIWSMConstants.APIObjectType.nGroupType && o.RefHistory == historyId) groups.Add(Tuple.Create(h.Id, o.Id));
            return WsmEngine.Histories.ContainsKey(historyId);
        }

        public static bool APIGetInstanceTransf3dReadOnly(ulong historyId, ulong instanceId, out APITransf3d transform)
        {
            transform = new APITransf3d();
            WsmObject o = WsmEngine.Get(historyId, instanceId);
            if (o == null || o.Type != APIWSMConstants.APIObjectType.nInstanceType) return false;
            // Only the translation entries in column 3 are set, from the file's at value, and
            // every other entry keeps what a new APITransf3d holds. So nothing in a sketch file
            // can give an instance rotation or scale here, unlike the engine, whose instance
            // transforms also carry rotation and scale.
            for (ulong i = 0; i < 3; i++) transform.setValue(i, 3, o.At[i]);
            return true;
        }

        public static bool APIGetObjectLayersReadOnly(ulong historyId, ulong objectId, out ArrayList layers)
        {
            WsmObject o = WsmEngine.Get(historyId, objectId);
            layers = o == null ? new ArrayList() : new ArrayList(o.Layers);
            return o != null;
        }

        /// <summary>The name and visibility of the object's first layer; left as given when it has none.</summary>
        public static bool APIGetObjectLayerInfo(ulong historyId, ulong objectId, ref string layerName, ref bool visible)
        {
            WsmObject o = WsmEngine.Get(historyId, objectId);
            if (o == null) return false;
            if (o.Layers.Count == 0) return true;
            WsmObject layer = WsmEngine.Get(historyId, o.Layers[0]);
            if (layer == null) return false;
            layerName = layer.Name;
            visible = layer.Visible;
            return true;
        }

        public static bool APICreateLayer(ulong historyId, string name, bool visible, out ulong layerId)
        {
            layerId = Invalid;
            if (!WsmEngine.Histories.TryGetValue(historyId, out WsmHistory h)) return false;
            layerId = h.Add(new WsmObject { Type = APIWSMConstants.APIObjectType.nLayerType, Name = name, Visible = visible }).Id;
            return true;
        }

        public static bool APIAddObjectsLayers(ulong historyId, ArrayList layerIds, ArrayList objectIds)
        {
            foreach (ulong id in objectIds)
            {
                WsmObject o = WsmEngine.Get(historyId, id);
                if (o == null) return false;
                foreach (ulong layer in layerIds) if (!o.Layers.Contains(layer)) o.Layers.Add(layer);
            }
            return true;
        }

        public static bool APIGetObjectPropertiesReadOnly(ulong historyId, ulong objectId, out string name, out bool visible)
        {
            WsmObject o = WsmEngine.Get(historyId, objectId);
            name = o?.Name;
            visible = o != null && o.Visible;
            return o != null;
        }

        public static bool APIGetObjectNameReadOnly(ulong historyId, ulong objectId, out string name)
        {
            WsmObject o = WsmEngine.Get(historyId, objectId);
            name = o == null ? "" : o.Name;
            return o != null;
        }

        public static bool APIGetObjectLevelsReadOnly(ulong historyId, ulong objectId, ArrayList levels)
        {
            WsmObject o = WsmEngine.Get(historyId, objectId);
            if (o == null) return false;
            foreach (ulong level in o.Levels) levels.Add(level);
            return true;
        }

        public static bool APIGetEdgeOrVertexMarkedSmoothReadOnly(ulong historyId, ulong objectId, ref bool smooth)
        {
            WsmObject o = WsmEngine.Get(historyId, objectId);
            if (o == null) return false;
            smooth = o.Smooth;
            return true;
        }

        public static bool APIGetEdgePointsReadOnly(ulong historyId, ulong edgeId, out APIPoint3d start, out APIPoint3d end)
        {
            WsmObject o = WsmEngine.Get(historyId, edgeId);
            bool ok = o != null && o.From != null && o.To != null;
            start = ok ? new APIPoint3d(o.From[0], o.From[1], o.From[2]) : new APIPoint3d();
            end = ok ? new APIPoint3d(o.To[0], o.To[1], o.To[2]) : new APIPoint3d();
            return ok;
        }

        public static bool APIGetLineMeshDataReadOnly(ulong historyId, ulong objectId, ref float[] coords, ref int[] indices, ref int[] partitions)
        {
            WsmObject o = WsmEngine.Get(historyId, objectId);
            if (o == null || o.Coords == null || o.Indices == null || o.Partitions == null) return false;
            coords = o.Coords;
            indices = o.Indices;
            partitions = o.Partitions;
            return true;
        }

        /// <summary>A level's name and elevation (in the file's length unit).</summary>
        public static bool APIGetLevelInfoReadOnly(ulong historyId, ulong levelId, out string name, out double elevation)
        {
            WsmObject o = WsmEngine.Get(historyId, levelId);
            name = o?.Name;
            elevation = o == null ? 0 : o.Elevation;
            return o != null && o.Type == APIWSMConstants.APIObjectType.nLevelType;
        }
    }

    public unsafe partial class APITransf3d
    {
        public APITransf3d op_Multiply(APITransf3d t)
        {
            APITransf3d r = new APITransf3d();
            for (ulong i = 0; i < 4; i++)
                for (ulong j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (ulong k = 0; k < 4; k++) s += op_FunctionCall(i, k) * t.op_FunctionCall(k, j);
                    r.setValue(i, j, s);
                }
            return r;
        }

        public APIPoint3d op_Multiply(APIPoint3d p)
        {
            double[] r = new double[3];
            for (ulong i = 0; i < 3; i++)
                r[i] = op_FunctionCall(i, 0) * p.x + op_FunctionCall(i, 1) * p.y + op_FunctionCall(i, 2) * p.z + op_FunctionCall(i, 3);
            return new APIPoint3d(r[0], r[1], r[2]);
        }

        public APIVector3d xDir() => new APIVector3d(op_FunctionCall(0, 0), op_FunctionCall(1, 0), op_FunctionCall(2, 0));
        public APIVector3d yDir() => new APIVector3d(op_FunctionCall(0, 1), op_FunctionCall(1, 1), op_FunctionCall(2, 1));
        public APIVector3d zDir() => new APIVector3d(op_FunctionCall(0, 2), op_FunctionCall(1, 2), op_FunctionCall(2, 2));
        public APIPoint3d origin() => new APIPoint3d(op_FunctionCall(0, 3), op_FunctionCall(1, 3), op_FunctionCall(2, 3));
    }

    public enum UnitMeasure { Imperial, Metric }

    public class APISunData
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double UTCTimeZone { get; set; }
        public int SunLocationYear { get; set; }
        public int SunLocationMonth { get; set; }
        public int SunLocationDay { get; set; }
        public double SunLocationTime { get; set; }
    }

    public class APIGBSData
    {
    }

    /// <summary>Reads a sketch file's header: version, units, sun data.</summary>
    public class APIAXMReader
    {
        private readonly Dictionary<string, string> m_header = new Dictionary<string, string>();

        public APIAXMReader(string axmFilePath, object options)
        {
            if (!File.Exists(axmFilePath)) return;
            foreach (string raw in File.ReadLines(axmFilePath))
            {
                string[] head = raw.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (head.Length == 2 && (head[0] == "units" || head[0] == "sun" || head[0] == "version")) m_header[head[0]] = head[1];
            }
        }

        public ulong GetFileMajorVersion() =>
            m_header.TryGetValue("version", out string v) ? ulong.Parse(v, CultureInfo.InvariantCulture) : APIWSMConstants.APIAXM_MAJOR_FILE_VERSION;

        public ulong GetFileForwardCompatibilityVersion() => APIWSMConstants.APIAXM_FORWARD_COMPATIBILITY_VERSION;

        public UnitMeasure GetUnitMeasure() =>
            m_header.TryGetValue("units", out string u) && u.Trim() == "metric" ? UnitMeasure.Metric : UnitMeasure.Imperial;

        /// <summary>The sun line's data; null when the file has none.</summary>
        public APISunData GetAPISunData()
        {
            if (!m_header.TryGetValue("sun", out string sun)) return null;
            Dictionary<string, string> f = WsmEngine.Fields(sun).ToDictionary(kv => kv.Key, kv => kv.Value);
            string[] date = f.TryGetValue("date", out string d) ? d.Split('-') : new[] { "2000", "1", "1" };
            Func<string, double> num = k => f.TryGetValue(k, out string s) ? double.Parse(s, CultureInfo.InvariantCulture) : 0;
            return new APISunData
            {
                Latitude = num("lat"), Longitude = num("lon"), UTCTimeZone = num("tz"), SunLocationTime = num("time"),
                SunLocationYear = int.Parse(date[0], CultureInfo.InvariantCulture),
                SunLocationMonth = int.Parse(date[1], CultureInfo.InvariantCulture),
                SunLocationDay = int.Parse(date[2], CultureInfo.InvariantCulture),
            };
        }

        public APIGBSData GetAPIGBSData() => new APIGBSData();
    }
}
