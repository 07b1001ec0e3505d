// Stand-in for the host CAD program: its model file, a plain text form of the in-memory document.
// One element per line, six fields separated by '|':
//   id | category | name | level id | parameters | location
// category: a BuiltInCategory name (OST_Levels, OST_Rooms, OST_MEPSpaces, ...) or any other text;
// parameters: Name=Value pairs separated by ';'; location: empty, "pt x,y,z", "line x,y,z x,y,z"
// or "box x,y,z x,y,z" (an extent: min and max corner; the location point is its centre), or for a
// toposurface (OST_Site) "points x,y,z x,y,z x,y,z ...". Families, their types and macro modules: ModelFile.Forms.cs.
// Lines starting with '#' and blank lines are skipped. '|' and ';' cannot appear in values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Revit;
using Autodesk.Revit.DB;

namespace Host
{
    public static partial class ModelFile
    {
        internal static Document Read(HostContext context, string path)
        {
            Document doc = context.NewDocument(path);
            int lineNo = 0;
            foreach (string raw in File.ReadAllLines(path))
            {
                lineNo++;
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.Split('|');
                if (f.Length != 6) throw new FormatException(path + ":" + lineNo + ": expected 6 fields separated by '|'");
                for (int i = 0; i < f.Length; i++) f[i] = f[i].Trim();
                if (f[0].Length == 0 && f[1] == MacroModuleCategory) { doc.MacroModules.Add(ReadMacroModule(f, path + ":" + lineNo)); continue; }

                Element e = doc.AddElement(new ElementId(long.Parse(f[0])), Category.FromText(f[1]));
                e.SetNameQuietly(f[2]);
                if (f[3].Length > 0) e.LevelId = new ElementId(long.Parse(f[3]));
                foreach (string pair in f[4].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = pair.IndexOf('=');
                    if (eq <= 0) throw new FormatException(path + ":" + lineNo + ": a parameter is written Name=Value");
                    e.Values[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1).Trim();
                }
                ReadLocation(e, f[5], path + ":" + lineNo);
            }
            ReadFamilies(doc);
            return doc;
        }

        private static void ReadLocation(Element e, string text, string where)
        {
            if (text.Length == 0) return;
            string[] p = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (p[0])
            {
                case "pt" when p.Length == 2:
                    e.Location = new LocationPoint(XYZ.Parse(p[1]));
                    break;
                case "line" when p.Length == 3:
                    e.Location = new LocationCurve(Line.CreateBound(XYZ.Parse(p[1]), XYZ.Parse(p[2])));
                    break;
                case "box" when p.Length == 3:
                    e.Extent = new BoundingBoxXYZ { Min = XYZ.Parse(p[1]), Max = XYZ.Parse(p[2]) };
                    e.Location = new LocationPoint(e.Extent.Center);
                    break;
                case "points" when p.Length > 3 && e is TopographySurface surface:
                    surface.SetPoints(p.Skip(1).Select(XYZ.Parse));
                    break;
                default:
                    throw new FormatException(where + ": location is 'pt x,y,z', 'line x,y,z x,y,z', 'box x,y,z x,y,z' or for a toposurface 'points x,y,z x,y,z x,y,z ...'");
            }
        }

        internal static void Write(Document doc, string path)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("# id | category | name | level id | parameters | location");
            foreach (Element e in doc.AllElements)
            {
                List<string> pairs = new List<string>();
                foreach (KeyValuePair<string, string> v in e.Values) pairs.Add(v.Key + "=" + v.Value);
                sb.Append(e.Id.Value).Append(" | ")
                  .Append(e.Category.ToText()).Append(" | ")
                  .Append(e.Name).Append(" | ")
                  .Append(e.LevelId == ElementId.InvalidElementId ? "" : e.LevelId.ToString()).Append(" | ")
                  .Append(string.Join(";", pairs)).Append(" | ")
                  .AppendLine(LocationText(e));
            }
            WriteMacroModules(doc, sb);
            File.WriteAllText(path, sb.ToString());
        }

        private static string LocationText(Element e)
        {
            if (e is TopographySurface surface && surface.Points.Count > 0) return "points " + string.Join(" ", surface.Points.Select(p => p.ToText()));
            if (e.Extent != null) return "box " + e.Extent.Min.ToText() + " " + e.Extent.Max.ToText();
            if (e.Location is LocationPoint lp) return "pt " + lp.Point.ToText();
            if (e.Location is LocationCurve lc) return "line " + lc.Curve.GetEndPoint(0).ToText() + " " + lc.Curve.GetEndPoint(1).ToText();
            return "";
        }
    }
}
