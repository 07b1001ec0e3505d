// Stand-in for the translation framework's (ATF) consumers: each writes the object tree a producer made to an
// output file, applying the processor options (unit scale, flattened hierarchy, structure only). Mesh files
// (.stl, .stlb, .obj) get the triangles (and polylines in .obj); every other file gets the tree as XML.
// The data exchange (FDX) consumer writes JSON on a worker and reports its fulfillment status; its log goes to the console.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;

namespace ATF
{
    /// <summary>
    /// Consume chooses the output format from the file extension, matched without regard to case.
    /// For mesh files it gathers the leaves that carry geometry, or none when only the structure is
    /// asked for, and writes them in one pass; any other extension goes to Tree.WriteXml, which
    /// recurses through WriteNode or, when the hierarchy is flattened, puts every leaf under one
    /// node named after the root. Every coordinate passes through Tree.Coords, which multiplies it
    /// by the scale and prints it in round-trip form with the invariant culture, so a scale of 0.5
    /// turns 2 into "1". In .obj output the vertex numbers start at 1 and keep counting across all
    /// shapes, because each triangle or polyline writes its own vertices before its face or line.
    /// Unless an update finds no earlier file, FDXConsumer returns true once its worker starts, so
    /// its outcome is known only by polling GetFulfillmentStatus.
    /// </summary>
    public interface IConsumer
    {
        /// <summary>Writes the tree; false when the consumer could not write.</summary>
        bool Consume(Node root, ProcessorOptions options);
        UTF16String GetFileName();
    }

    public static class ConsumerFactory
    {
        public static IConsumer CreateFileConsumer(UTF16String fileName) => new FileConsumer(fileName.ToString());
    }

    internal sealed class FileConsumer : IConsumer
    {
        private readonly string m_fileName;
        internal FileConsumer(string fileName) { m_fileName = fileName; }

        public UTF16String GetFileName() => new UTF16String(m_fileName);

        public bool Consume(Node root, ProcessorOptions options)
        {
            double scale = options.UnitScaleSettings.ScaleFromNative();
            bool geometry = options.HierarchyOption != FilterOptions.HierarchyOptionEnum.StructureOnly;
            List<Node> shapes = geometry ? Tree.Leaves(root).Where(n => n.HasGeometry).ToList() : new List<Node>();
            string ext = Path.GetExtension(m_fileName).ToLowerInvariant();
            StringBuilder sb = new StringBuilder();
            if (ext == ".stl" || ext == ".stlb")
            {
                sb.Append("solid ").Append(root.Name).Append('\n');
                foreach (double[][] t in shapes.SelectMany(n => n.Triangles))
                {
                    sb.Append("facet normal 0 0 0\nouter loop\n");
                    foreach (double[] p in t) sb.Append("vertex ").Append(Tree.Coords(p, scale)).Append('\n');
                    sb.Append("endloop\nendfacet\n");
                }
                sb.Append("endsolid ").Append(root.Name).Append('\n');
            }
            else if (ext == ".obj")
            {
                int next = 1;
                foreach (Node n in shapes)
                {
                    sb.Append("o ").Append(n.Name).Append('\n');
                    foreach (double[][] t in n.Triangles)
                    {
                        foreach (double[] p in t) sb.Append("v ").Append(Tree.Coords(p, scale)).Append('\n');
                        sb.Append("f ").Append(next).Append(' ').Append(next + 1).Append(' ').Append(next + 2).Append('\n');
                        next += 3;
                    }
                    foreach (double[][] line in n.Polylines)
                    {
                        foreach (double[] p in line) sb.Append("v ").Append(Tree.Coords(p, scale)).Append('\n');
                        sb.Append('l');
                        for (int i = 0; i < line.Length; i++) sb.Append(' ').Append(next + i);
                        sb.Append('\n');
                        next += line.Length;
                    }
                }
            }
            else
            {
                return Tree.WriteXml(m_fileName, root, options, scale, geometry);
            }
            File.WriteAllText(m_fileName, sb.ToString());
            return true;
        }
    }

    internal static class Tree
    {
        internal static IEnumerable<Node> Leaves(Node node)
        {
            if (node.Children.Count == 0) { yield return node; yield break; }
            foreach (Node child in node.Children)
                foreach (Node leaf in Leaves(child)) yield return leaf;
        }

        internal static string Coords(double[] p, double scale) =>
            string.Join(" ", p.Select(v => (v * scale).ToString("R", CultureInfo.InvariantCulture)));

        internal static bool WriteXml(string fileName, Node root, ProcessorOptions options, double scale, bool geometry)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter w = XmlWriter.Create(fileName, settings))
            {
                w.WriteStartElement("atf");
                w.WriteAttributeString("unitScale", scale.ToString("R", CultureInfo.InvariantCulture));
                if (options.FlattenSettings.FlattenHierarchy)
                {
                    w.WriteStartElement("node");
                    w.WriteAttributeString("name", root.Name);
                    foreach (Node leaf in Leaves(root).Where(n => n != root)) WriteNode(w, leaf, scale, geometry);
                    w.WriteEndElement();
                }
                else WriteNode(w, root, scale, geometry);
                w.WriteEndElement();
            }
            return true;
        }

        private static void WriteNode(XmlWriter w, Node node, double scale, bool geometry)
        {
            w.WriteStartElement("node");
            w.WriteAttributeString("name", node.Name);
            if (node.Id.Length > 0) w.WriteAttributeString("id", node.Id);
            foreach (KeyValuePair<string, string> p in node.Properties)
            {
                w.WriteStartElement("property");
                w.WriteAttributeString("name", p.Key);
                w.WriteAttributeString("value", p.Value);
                w.WriteEndElement();
            }
            if (geometry)
            {
                foreach (double[][] t in node.Triangles) w.WriteElementString("triangle", string.Join(" ", t.Select(p => Coords(p, scale))));
                foreach (double[][] l in node.Polylines) w.WriteElementString("polyline", string.Join(" ", l.Select(p => Coords(p, scale))));
                foreach (double[] p in node.Points) w.WriteElementString("point", Coords(p, scale));
            }
            foreach (Node child in node.Children) WriteNode(w, child, scale, geometry);
            w.WriteEndElement();
        }
    }

    public enum FDXConsumerLogVerbosityEnum { None, Error, Warning, Info, Verbose }

    public enum FDXFulfillmentStatusEnum { NotStarted, InProgress, Succeeded, Failed }

    /// <summary>
    /// Writes the elements with their properties as JSON lines on a worker thread. A full export writes the
    /// file anew; an update needs the file of an earlier export and appends the elements to it.
    /// </summary>
    public sealed class FDXConsumer : IConsumer
    {
        private readonly string m_fileName;
        private readonly bool m_update;
        private volatile FDXFulfillmentStatusEnum m_status = FDXFulfillmentStatusEnum.NotStarted;

        public FDXConsumer(UTF16String fileName, bool update, FDXConsumerLogVerbosityEnum verbosity)
        {
            m_fileName = fileName.ToString();
            m_update = update;
            Verbosity = verbosity;
        }

        public FDXConsumerLogVerbosityEnum Verbosity { get; }
        public UTF16String GetFileName() => new UTF16String(m_fileName);
        public FDXFulfillmentStatusEnum GetFulfillmentStatus() => m_status;

        public bool Consume(Node root, ProcessorOptions options)
        {
            if (m_update && !File.Exists(m_fileName))
            {
                Log(FDXConsumerLogVerbosityEnum.Error, "No earlier export to update: " + m_fileName);
                m_status = FDXFulfillmentStatusEnum.Failed;
                return false;
            }
            m_status = FDXFulfillmentStatusEnum.InProgress;
            new Thread(() =>
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (Node leaf in Tree.Leaves(root).Where(n => n != root))
                    {
                        sb.Append("{\"id\":\"").Append(Escape(leaf.Id)).Append("\",\"name\":\"").Append(Escape(leaf.Name)).Append('"');
                        foreach (KeyValuePair<string, string> p in leaf.Properties)
                            sb.Append(",\"").Append(Escape(p.Key)).Append("\":\"").Append(Escape(p.Value)).Append('"');
                        sb.Append("}\n");
                        Log(FDXConsumerLogVerbosityEnum.Verbose, "element " + leaf.Id);
                    }
                    if (m_update) File.AppendAllText(m_fileName, sb.ToString());
                    else File.WriteAllText(m_fileName, sb.ToString());
                    Log(FDXConsumerLogVerbosityEnum.Info, (m_update ? "updated " : "written ") + m_fileName);
                    m_status = FDXFulfillmentStatusEnum.Succeeded;
                }
                catch (Exception e)
                {
                    Log(FDXConsumerLogVerbosityEnum.Error, e.Message);
                    m_status = FDXFulfillmentStatusEnum.Failed;
                }
            }) { IsBackground = true }.Start();
            return true;
        }

        private void Log(FDXConsumerLogVerbosityEnum level, string message)
        {
            if (level == FDXConsumerLogVerbosityEnum.None || level > Verbosity) return;
            Console.WriteLine("[FDX] " + level + ": " + message);
        }

        private static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\"", "\\\"");
    }
}
