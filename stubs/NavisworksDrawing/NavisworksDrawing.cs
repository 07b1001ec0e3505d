// Stand-in for the coordination model drawing library (Autodesk.CoordinationModelDB.NavisworksDrawing):
// a cloud model view loaded from its data source, its objects (ids, external ids, properties by
// category) and bounding box. The library's own view format and renderer are not rebuilt: the data
// source is read as the stand-in's JSON form of a view,
//   { "bbox": [x0,y0,z0,x1,y1,z1],
//     "objects": [ { "id": 1, "externalId": "e1", "name": "Wall", "properties": { "Item": { "Type": "Wall" } } } ] }
// fetched from an http(s) URL (with the registered provider's token) or read from a file. Rendering
// and picking are the renderer's: RenderScene draws nothing and Pick finds nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Autodesk.NavisworksDrawing;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.DirectContext3D;
using Newtonsoft.Json.Linq;

namespace Autodesk.CoordinationModelDB.NavisworksDrawing
{
    public class NavisworksDrawing
    {
        private class DrawingObject
        {
            public ulong Id;
            public string ExternalId;
            public string Name;
            public Dictionary<string, Dictionary<string, string>> Properties = new Dictionary<string, Dictionary<string, string>>();
        }

        private readonly List<DrawingObject> m_objects = new List<DrawingObject>();
        private readonly List<Color> m_materialColors = new List<Color>();
        private Outline m_box;

        private NavisworksDrawing() { }

        /// <summary>Loads the view of the data source; throws when it can't be read.</summary>
        public static NavisworksDrawing Create(string dataSource)
        {
            if (string.IsNullOrEmpty(dataSource)) throw new ArgumentException("No data source.");
            string json;
            if (Uri.TryCreate(dataSource, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                using (WebClient client = new WebClient())
                {
                    string token = AuthenticationProvider.Instance?.GetToken();
                    if (!string.IsNullOrEmpty(token)) client.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;
                    client.Encoding = System.Text.Encoding.UTF8;
                    json = client.DownloadString(uri);
                }
            }
            else
            {
                json = File.ReadAllText(uri != null && uri.IsFile ? uri.LocalPath : dataSource);
            }

            NavisworksDrawing drawing = new NavisworksDrawing();
            JObject root = JObject.Parse(json);
            if (root["bbox"] is JArray box && box.Count == 6)
            {
                double[] v = box.Select(t => (double)t).ToArray();
                drawing.m_box = new Outline(new XYZ(v[0], v[1], v[2]), new XYZ(v[3], v[4], v[5]));
            }
            foreach (JObject o in (root["objects"] as JArray ?? new JArray()).OfType<JObject>())
            {
                DrawingObject obj = new DrawingObject { Id = (ulong)o["id"], ExternalId = (string)o["externalId"] ?? "", Name = (string)o["name"] ?? "" };
                foreach (JProperty category in (o["properties"] as JObject ?? new JObject()).Properties())
                    obj.Properties[category.Name] = ((JObject)category.Value).Properties().ToDictionary(p => p.Name, p => (string)p.Value);
                drawing.m_objects.Add(obj);
            }
            return drawing;
        }

        public void Close()
        {
            m_objects.Clear();
            m_materialColors.Clear();
        }

        private DrawingObject Find(ulong id) => m_objects.FirstOrDefault(o => o.Id == id);

        /// <summary>The external id of an object; empty for an unknown id.</summary>
        public string GetObjectExternalId(ulong id) => Find(id)?.ExternalId ?? "";

        /// <summary>Keeps a color the picking pass draws with.</summary>
        public void RegisterMaterialColor(Color color)
        {
            if (!m_materialColors.Any(c => c.Red == color.Red && c.Green == color.Green && c.Blue == color.Blue))
                m_materialColors.Add(color);
        }

        /// <summary>Draws the view (the renderer's work; the stand-in draws nothing).</summary>
        public void RenderScene(DisplayStyle displayStyle, Dictionary<ulong, Color> objectsColoring) { }

        public Outline GetBoundingBox() => m_box;

        /// <summary>The properties of every object: the object name under the name category, then each category's properties.</summary>
        public void GetAllParametersInfo(string nameCategoryTitle, ref IList<ExternalDataPropertyInfo> info)
        {
            foreach (DrawingObject obj in m_objects)
                AddInfo(obj, nameCategoryTitle, info);
        }

        public void GetObjectParametersInfo(ulong id, string nameCategoryTitle, ref IList<ExternalDataPropertyInfo> info)
        {
            DrawingObject obj = Find(id);
            if (obj != null) AddInfo(obj, nameCategoryTitle, info);
        }

        private static void AddInfo(DrawingObject obj, string nameCategoryTitle, IList<ExternalDataPropertyInfo> info)
        {
            IEnumerable<KeyValuePair<string, string>> keys = new[] { new KeyValuePair<string, string>(nameCategoryTitle, "Name") }
                .Concat(obj.Properties.SelectMany(c => c.Value.Keys.Select(k => new KeyValuePair<string, string>(c.Key, k))));
            foreach (KeyValuePair<string, string> key in keys)
                if (!info.Any(i => i.CategoryName == key.Key && i.KeyName == key.Value))
                    info.Add(new ExternalDataPropertyInfo { CategoryName = key.Key, KeyName = key.Value, DisplayName = key.Value });
        }

        /// <summary>A property value of an object; "Name" outside the object's categories is its name; empty when there is none.</summary>
        public string GetObjectParameterValue(ulong id, string category, string name)
        {
            DrawingObject obj = Find(id);
            if (obj == null) return "";
            if (category != null && obj.Properties.TryGetValue(category, out Dictionary<string, string> values) && values.TryGetValue(name, out string value))
                return value ?? "";
            return name == "Name" ? obj.Name : "";
        }

        /// <summary>Maps the external ids found in the view to their object ids; unknown ids are left out.</summary>
        public void GetExternalIdsMapping(List<string> externalIds, ref IDictionary<string, ulong> mapping)
        {
            foreach (string externalId in externalIds)
            {
                DrawingObject obj = m_objects.FirstOrDefault(o => o.ExternalId == externalId);
                if (obj != null) mapping[externalId] = obj.Id;
            }
        }

        /// <summary>The objects drawn under a screen box (the renderer's picking pass; the stand-in finds none).</summary>
        public IList<ulong> Pick(Camera camera, Rectangle clipRect, List<ClipPlane> clipPlanes, int xMin, int yMin, int xMax, int yMax, double eps)
            => new List<ulong>();
    }
}
