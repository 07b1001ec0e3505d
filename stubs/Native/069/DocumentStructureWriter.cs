// Stands in for the native half of part 069's DocumentStructureWriter (the design metadata writer
// that saves the document structure manifest, "bubble.json"). The tree is kept in managed nodes
// behind the native node pointers and written as JSON on Close.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using autodesk.cloudplatform.designmetadata;

namespace ExtractorToolkitInterop
{
    public unsafe partial class DocumentStructureWriter
    {
        private sealed class Node
        {
            public string type;
            public string name;
            public string role;
            public string status;
            public string urn;
            public string mime;
            public List<Dictionary<string, object>> properties;
            public List<Dictionary<string, object>> messages;
            public List<string> phaseNames;
            public List<string> viewSets;
            public List<Node> children = new List<Node>();
        }

        private static long s_nextNode;
        private Dictionary<IntPtr, Node> m_nodes;
        private Dictionary<string, IntPtr> m_folders;
        private string m_dmdFileName;

        private IntPtr NewNode(Node node)
        {
            // The handle is the next value of a counter shared by every writer, not a node
            // address. It only keys m_nodes and must never be dereferenced. It starts at 1, so it
            // is never IntPtr.Zero and the null check on Close holds.
            var ptr = new IntPtr(System.Threading.Interlocked.Increment(ref s_nextNode));
            m_nodes[ptr] = node;
            return ptr;
        }

        private Node NodeOf(void* ptr) => m_nodes[(IntPtr)ptr];

        private void initialize(string srcfilename, string outputPath, string dmdfilename, IMessageCodeGetter msgGetter)
        {
            m_nodes = new Dictionary<IntPtr, Node>();
            m_folders = new Dictionary<string, IntPtr>();
            m_msgGetter = msgGetter;
            m_outputPath = outputPath;
            m_dmdFileName = dmdfilename;
            // m_dmd holds the root's handle cast to a pointer. Every later NodeOf(m_dmd) looks the
            // root up by that key, so this must run before any add or Close.
            m_dmd = (DesignMetadata*)NewNode(new Node { type = "design", name = Path.GetFileName(srcfilename), status = "success" });
        }

        public void addFileProperty(string name, string value, string className)
        {
            var root = NodeOf(m_dmd);
            root.properties = root.properties ?? new List<Dictionary<string, object>>();
            root.properties.Add(new Dictionary<string, object> { ["name"] = name, ["value"] = value, ["category"] = className });
        }

        public void setRootStatus(bool success)
        {
            NodeOf(m_dmd).status = success ? "success" : "failed";
        }

        private void addMessages(DesignTreeNode* node, IList<GeometryNodeMessage> messages)
        {
            if (messages == null) return;
            var n = NodeOf(node);
            n.messages = n.messages ?? new List<Dictionary<string, object>>();
            foreach (var msg in messages)
            {
                string code = msg.Code.ToString();
                string text = m_msgGetter?.getMessage(code) ?? string.Empty;
                if (msg.Parameters != null && msg.Parameters.Count > 0 && text.Length > 0)
                {
                    text = string.Format(text, msg.Parameters.ToArray());
                }
                n.messages.Add(new Dictionary<string, object>
                {
                    ["type"] = MessageTypeConverter.ConvertMessageType(msg.Type).ToString().ToLower(),
                    ["code"] = code,
                    ["message"] = text
                });
            }
        }

        private string Relative(string path, string outputFolder)
        {
            if (path == null || string.IsNullOrEmpty(outputFolder)) return path;
            string folder = outputFolder.TrimEnd('\\', '/');
            return path.StartsWith(folder, StringComparison.OrdinalIgnoreCase) ? path.Substring(folder.Length).TrimStart('\\', '/').Replace('\\', '/') : path;
        }

        private void addResource(DesignTreeNode* node, ResourceNodeInfomation resInfo, string outputFolder)
        {
            NodeOf(node).children.Add(new Node
            {
                type = "resource",
                role = resInfo.Role,
                urn = Relative(resInfo.URN, outputFolder),
                mime = resInfo.MineType,
                status = resInfo.Status
            });
        }

        public void add2dSection(View2DInformation info, string outputFolder) => addSection(info, outputFolder, "2d");

        public void add3dSection(View3DInformation info, string outputFolder) => addSection(info, outputFolder, "3d");

        private void addSection(GeometryNodeInformation info, string outputFolder, string role)
        {
            var folder = GetOrCreateViewTypeFolder(role == "2d" ? "2D Views" : "3D Views", info.ViewType.ToString(), info.ViewType, info.SubFolderName);
            var node = new Node
            {
                type = "geometry",
                role = role,
                name = info.ViewName,
                status = GeometryNodeInformation.GetStatusAsString(info.Status),
                urn = Relative(info.FilePath, outputFolder)
            };
            var ptr = NewNode(node);
            NodeOf(folder).children.Add(node);
            addMessages((DesignTreeNode*)ptr, info.Messages);
            addPhaseNamesAndViewSets(true, info, (DesignTreeNode*)ptr);
        }

        private void addPhaseNamesForViewable(GeometryNodeInformation info, DesignTreeNode* node)
        {
            if (info.PhaseNames != null && info.PhaseNames.Count > 0) NodeOf(node).phaseNames = new List<string>(info.PhaseNames);
        }

        private void addViewSetsForViewable(GeometryNodeInformation info, DesignTreeNode* node)
        {
            if (info.ViewSets != null && info.ViewSets.Count > 0) NodeOf(node).viewSets = new List<string>(info.ViewSets);
        }

        private DesignTreeFolderNode* GetOrCreateRootFolder(string rootFolderName)
        {
            if (!m_folders.TryGetValue("\n" + rootFolderName, out var ptr))
            {
                ptr = CreateFolder(rootFolderName, (void*)(IntPtr)m_dmd);
                m_folders["\n" + rootFolderName] = ptr;
            }
            return (DesignTreeFolderNode*)ptr;
        }

        private IntPtr CreateFolder(string name, void* parent)
        {
            var node = new Node { type = "folder", name = name };
            NodeOf(parent).children.Add(node);
            return NewNode(node);
        }

        private DesignTreeFolderNode* CreateViewTypeFolder(string name, DesignTreeFolderNode* parent) =>
            (DesignTreeFolderNode*)CreateFolder(name, parent);

        private DesignTreeFolderNode* GetCachedViewTypeFolder(string folderName, string subFolderName) =>
            m_folders.TryGetValue(folderName + "\n" + subFolderName, out var ptr) ? (DesignTreeFolderNode*)ptr : null;

        private void CacheViewTypeFolder(string folderName, string subFolderName, DesignTreeFolderNode* folder)
        {
            m_folders[folderName + "\n" + subFolderName] = (IntPtr)folder;
        }

        private string addThumbnailNode(string thumbnail, DesignTreeNode* node, int trimlength, int factor)
        {
            if (!File.Exists(thumbnail)) return null;
            string size = (100 * factor).ToString();
            string path = Path.Combine(Path.GetDirectoryName(thumbnail), Path.GetFileNameWithoutExtension(thumbnail) + "_" + size + ".png");
            File.Copy(thumbnail, path, true);
            // The thumbnail is copied byte for byte, not resized, to name_<100*factor>.png beside
            // the source. For example, factor 2 gives thumb_200.png. A missing source adds no node
            // and returns null.
            NodeOf(node).children.Add(new Node { type = "resource", role = "thumbnail", mime = "image/png", urn = path.Substring(Math.Min(trimlength, path.Length)).TrimStart('\\', '/') });
            return path;
        }

        private static Dictionary<string, object> ToJson(Node n)
        {
            var d = new Dictionary<string, object> { ["type"] = n.type };
            if (n.name != null) d["name"] = n.name;
            if (n.role != null) d["role"] = n.role;
            if (n.status != null) d["status"] = n.status;
            if (n.urn != null) d["urn"] = n.urn;
            if (n.mime != null) d["mime"] = n.mime;
            if (n.properties != null) d["properties"] = n.properties;
            if (n.messages != null && n.messages.Count > 0) d["messages"] = n.messages;
            if (n.phaseNames != null) d["phaseNames"] = n.phaseNames;
            if (n.viewSets != null) d["viewSets"] = n.viewSets;
            if (n.children.Count > 0) d["children"] = n.children.ConvertAll(ToJson);
            return d;
        }

        private void DocumentStructureWriter_Close(DesignMetadata* dmd)
        {
            if (dmd == null) return;
            string folder = Path.GetDirectoryName(Path.GetFullPath(m_dmdFileName));
            Directory.CreateDirectory(folder);
            // Nothing reaches disk before this point: the whole managed tree is written as one
            // JavaScriptSerializer document.
            File.WriteAllText(m_dmdFileName, new JavaScriptSerializer().Serialize(ToJson(NodeOf(dmd))));
        }

        private void releaseDmd()
        {
            m_nodes?.Clear();
            m_folders?.Clear();
            // After this, every handle handed out earlier is unknown, and NodeOf would throw
            // KeyNotFoundException.
            m_dmd = null;
        }
    }

    public partial class Image
    {
        // No native preview reader here: the image stays empty.
        private static void extractPreviewFromRvtFile(string filePath, ATL.CImage image) { }

        private static System.Drawing.Bitmap GeneratePreviewAtWidth(System.Drawing.Bitmap bitmap, int width)
        {
            if (bitmap == null || bitmap.Width == 0) return null;
            int height = Math.Max(1, bitmap.Height * width / bitmap.Width);
            var result = new System.Drawing.Bitmap(width, height);
            using (var g = System.Drawing.Graphics.FromImage(result)) g.DrawImage(bitmap, 0, 0, width, height);
            return result;
        }
    }
}
