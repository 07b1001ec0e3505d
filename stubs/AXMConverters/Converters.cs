// Stand-in for the sketch engine's converter libraries: ATFWrapper (sketch history <-> the translation
// framework's XML, .atfx), WSMUtilsDotNetWrapper (helpers over the engine's histories) and
// RFAToAXMDotNetWrapper (writes a sketch file from a converted model). They work on the in-memory engine of
// the WSMDotNetWrapper stand-in. The .atfx here is a plain XML list of bodies:
//   <ATFX source="..."><Body name="..." layer="..." /></ATFX>
// which the host API stand-in also reads (import) and writes (export).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using WSMDotNetWrapper;

namespace ATFWrapper
{
    public static class AXMConverter
    {
        /// <summary>Writes the bodies of a history, and those of the histories its groups reference, less the excluded objects.</summary>
        public static bool ConvertAXM2XML(ulong historyId, ref List<KeyValuePair<ulong, ulong>> excludeIds, string axmFilePath, string atfxmlFilePath)
        {
            if (!WsmEngine.Histories.ContainsKey(historyId)) return false;
            HashSet<KeyValuePair<ulong, ulong>> excluded = new HashSet<KeyValuePair<ulong, ulong>>(excludeIds);
            XElement root = new XElement("ATFX", new XAttribute("source", Path.GetFileName(axmFilePath)));
            AddBodies(root, historyId, excluded, 0);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(atfxmlFilePath)));
            root.Save(atfxmlFilePath);
            return true;
        }

        private static void AddBodies(XElement root, ulong historyId, HashSet<KeyValuePair<ulong, ulong>> excluded, int depth)
        {
            if (depth > 16 || !WsmEngine.Histories.TryGetValue(historyId, out WsmHistory h)) return;
            foreach (WsmObject o in h.Objects.Values)
            {
                if (o.Owner != APIWSMConstants.APIINVALID_ID || excluded.Contains(new KeyValuePair<ulong, ulong>(historyId, o.Id))) continue;
                if (o.Type == APIWSMConstants.APIObjectType.nBodyType || o.Type == APIWSMConstants.APIObjectType.nMeshType)
                {
                    string layer = "";
                    bool visible = true;
                    WSMAPI.APIGetObjectLayerInfo(historyId, o.Id, ref layer, ref visible);
                    root.Add(new XElement("Body", new XAttribute("name", o.Name), new XAttribute("layer", layer)));
                }
                else if (o.Type == APIWSMConstants.APIObjectType.nGroupType)
                {
                    foreach (WsmObject instance in h.Objects.Values.Where(i => i.Owner == o.Id).ToList())
                        if (!excluded.Contains(new KeyValuePair<ulong, ulong>(historyId, instance.Id)))
                            AddBodies(root, o.RefHistory, excluded, depth + 1);
                }
            }
        }

        /// <summary>Reads an .atfx into a new history of bodies; modelRef is that history.</summary>
        public static bool ConvertXML2AXM(string atfxmlFilePath, ref ulong modelRef)
        {
            if (!File.Exists(atfxmlFilePath)) return false;
            XDocument doc = XDocument.Load(atfxmlFilePath);
            WsmHistory h = WsmEngine.NewHistory();
            foreach (XElement body in doc.Root.Elements("Body"))
                h.Add(new WsmObject { Type = APIWSMConstants.APIObjectType.nBodyType, Name = (string)body.Attribute("name") ?? "" });
            modelRef = h.Id;
            return true;
        }
    }
}

namespace ATFWrapperAPI
{
    /// <summary>Version of the translation framework's XML that the converter writes.</summary>
    public static class ATFXMLVersion
    {
        public const string Current = "1";
    }
}

namespace WSMUtilsDotNetWrapper
{
    public static class WSMUtilsAPI
    {
        /// <summary>Deletes the history's hidden objects and whatever they own.</summary>
        public static void DeleteHiddenObjects(ulong historyId)
        {
            if (!WsmEngine.Histories.TryGetValue(historyId, out WsmHistory h)) return;
            List<ulong> hidden = h.Objects.Values.Where(o => !o.Visible && o.Type != APIWSMConstants.APIObjectType.nLayerType).Select(o => o.Id).ToList();
            foreach (WsmObject o in h.Objects.Values.ToList())
                if (hidden.Contains(o.Id) || hidden.Any(id => WsmEngine.IsOwnedBy(h, o, id))) h.Objects.Remove(o.Id);
        }

        public static bool GetStringAttributeForObject(ulong historyId, ulong objectId, string key, out string value)
        {
            value = null;
            WsmObject o = WsmEngine.Get(historyId, objectId);
            return o != null && o.Attributes.TryGetValue(key, out value);
        }

        /// <summary>A group that stands for a section plane (string attribute SectionPlane = true).</summary>
        public static bool IsSectionPlane(ulong historyId, ulong groupId)
        {
            return GetStringAttributeForObject(historyId, groupId, "SectionPlane", out string value) && value == "true";
        }
    }
}

namespace RFAToAXMDotNetWrapper
{
    /// <summary>Writes a sketch file (the engine's text form) from a converted model history and a list of levels.</summary>
    public class AXMGenerator
    {
        public bool Generate(ulong modelRef, ref string axmPath, object materials, object options, List<KeyValuePair<string, double>> levels)
        {
            if (!WsmEngine.Histories.TryGetValue(modelRef, out WsmHistory h)) return false;
            List<string> lines = new List<string> { "units imperial" };
            ulong id = 1;
            List<ulong> levelIds = new List<ulong>();
            if (levels != null)
                foreach (KeyValuePair<string, double> level in levels)
                {
                    levelIds.Add(id);
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "level {0} name={1};elevation={2}", id++, level.Key, level.Value));
                }
            foreach (WsmObject o in h.Objects.Values.Where(o => o.Type == APIWSMConstants.APIObjectType.nBodyType))
                lines.Add(string.Format(CultureInfo.InvariantCulture, "body {0} name={1}{2}", id++, o.Name,
                    levelIds.Count > 0 ? ";levels=" + levelIds[0] : ""));
            File.WriteAllLines(axmPath, lines);
            return true;
        }
    }
}
