// Stand-in for the host API members the shared views add-in (part 076) reads about a model file:
// whether a document is a cloud model (Document.IsModelInCloud in Views.082.cs) and its cloud path and local
// cache (GetCloudModelPath, ModelPath.GetProjectGUID/GetModelGUID, Collaborate.LocalCloudCache), central-model
// server paths (ModelPathUtils.IsValidUserVisibleFullServerPath: "RSN://server/path"), the file format a
// model file was saved in against the document's own (BasicFileInfo, DocumentVersion), and the
// application's journal file. The stand-in host opens models from local files only: none is a cloud model.
using System;
using Autodesk.Revit.IO;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>The cloud path of a cloud model; a document that is not one throws.</summary>
        public ModelPath GetCloudModelPath()
        {
            if (!IsModelInCloud) throw new Exceptions.InvalidOperationException("The document is not a cloud model.");
            return new ModelPath(PathName);
        }

        /// <summary>The version the document is in: the format this host saves.</summary>
        public static DocumentVersion GetDocumentVersion(Document document) => new DocumentVersion(RvtVersionChecker.SavedByFormat);
    }

    public partial class ModelPath
    {
        public Guid GetProjectGUID() => Guid.Empty;
        public Guid GetModelGUID() => Guid.Empty;
    }

    public static partial class ModelPathUtils
    {
        /// <summary>True for a central-model server path as the user sees it: "RSN://" then a server name and a path below it.</summary>
        public static bool IsValidUserVisibleFullServerPath(string strPath)
        {
            const string prefix = "RSN://";
            if (strPath == null || !strPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) return false;
            string rest = strPath.Substring(prefix.Length);
            int slash = rest.IndexOf('/');
            return slash > 0 && slash < rest.Length - 1;
        }
    }

    /// <summary>The file format a model is in.</summary>
    public partial class DocumentVersion
    {
        internal DocumentVersion(string format) { Format = format; }
        internal string Format { get; }
        public bool IsEqual(DocumentVersion other) => other != null && other.Format == Format;
    }

    /// <summary>The basic information of a model file, read without opening it.</summary>
    public partial class BasicFileInfo
    {
        private readonly RevitFileInfo m_info;
        private BasicFileInfo(RevitFileInfo info) { m_info = info; }

        public static BasicFileInfo Extract(string file) => new BasicFileInfo(RvtVersionChecker.GetFileInfo(file));

        public DocumentVersion GetDocumentVersion() => new DocumentVersion(m_info.Format);
    }
}

namespace Autodesk.Revit.DB.Collaborate
{
    /// <summary>The local cache of cloud models: empty here (no cloud model is ever opened).</summary>
    public static partial class LocalCloudCache
    {
        public static string getModel(Guid projectGuid, Guid modelGuid) => string.Empty;
        public static string getLinkedModel(Guid projectGuid, Guid modelGuid) => string.Empty;
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public string RecordingJournalFilename => System.IO.Path.GetFullPath(Context.JournalPath);
    }
}
