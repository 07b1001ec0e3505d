// Stand-in for the host API's external resources (Autodesk.Revit.DB: ExternalResourceType(s),
// ExternalResourceReference, IExternalResourceServer, the load context, contents, data and results,
// KeynoteEntries, ClassificationEntries, the link and browser types): resources such as keynote tables
// that the host loads through the server that a reference names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Autodesk.Revit.DB.ExternalService;

namespace Autodesk.Revit.DB
{
    public partial class ExternalResourceType : IEquatable<ExternalResourceType>
    {
        internal ExternalResourceType(Guid guid, string name)
        {
            Guid = guid;
            Name = name;
        }

        public Guid Guid { get; }
        internal string Name { get; }

        public bool Equals(ExternalResourceType other) => !(other is null) && other.Guid == Guid;
        public override bool Equals(object obj) => Equals(obj as ExternalResourceType);
        public override int GetHashCode() => Guid.GetHashCode();
        public override string ToString() => Name;

        public static bool operator ==(ExternalResourceType a, ExternalResourceType b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ExternalResourceType a, ExternalResourceType b) => !(a == b);
    }

    public partial class ExternalResourceTypes
    {
        /// <summary>The resource types of the host. The ids are the stand-in's own.</summary>
        public static partial class BuiltInExternalResourceTypes
        {
            public static readonly ExternalResourceType KeynoteTable = new ExternalResourceType(new Guid("6b1d2e4f-0002-4e0b-9d1a-000000000001"), "KeynoteTable");
            public static readonly ExternalResourceType AssemblyCodeTable = new ExternalResourceType(new Guid("6b1d2e4f-0002-4e0b-9d1a-000000000002"), "AssemblyCodeTable");
            public static readonly ExternalResourceType RevitLink = new ExternalResourceType(new Guid("6b1d2e4f-0002-4e0b-9d1a-000000000003"), "RevitLink");
            public static readonly ExternalResourceType CADLink = new ExternalResourceType(new Guid("6b1d2e4f-0002-4e0b-9d1a-000000000004"), "CADLink");
            public static readonly ExternalResourceType DecalImage = new ExternalResourceType(new Guid("6b1d2e4f-0002-4e0b-9d1a-000000000005"), "DecalImage");
            public static readonly ExternalResourceType DWFMarkup = new ExternalResourceType(new Guid("6b1d2e4f-0002-4e0b-9d1a-000000000006"), "DWFMarkup");
            public static readonly ExternalResourceType IFCLink = new ExternalResourceType(new Guid("6b1d2e4f-0002-4e0b-9d1a-000000000007"), "IFCLink");
            public static readonly ExternalResourceType PointCloud = new ExternalResourceType(new Guid("6b1d2e4f-0002-4e0b-9d1a-000000000008"), "PointCloud");
            public static readonly ExternalResourceType Image = new ExternalResourceType(new Guid("6b1d2e4f-0002-4e0b-9d1a-000000000009"), "Image");

            /// <summary>The type of this name (the model file's text); null when none.</summary>
            internal static ExternalResourceType FromName(string name)
            {
                foreach (ExternalResourceType t in new[] { KeynoteTable, AssemblyCodeTable, RevitLink, CADLink, DecalImage, DWFMarkup, IFCLink, PointCloud, Image })
                    if (t.Name == name) return t;
                return null;
            }
        }
    }

    public enum ResourceVersionStatus { Current, OutOfDate, Unknown }

    public enum LoadOperationType { Automatic, Explicit }

    public enum ExternalResourceLoadStatus { Uninitialized, Failure, Success, ResourceAlreadyCurrent }

    /// <summary>A reference to a resource of a server: its reference information, version and in-session path.</summary>
    public partial class ExternalResourceReference
    {
        private readonly Dictionary<string, string> m_information;

        internal ExternalResourceReference(Guid serverId, IDictionary<string, string> referenceInformation, string version, string inSessionPath)
        {
            ServerId = serverId;
            m_information = new Dictionary<string, string>(referenceInformation);
            Version = version ?? "";
            InSessionPath = inSessionPath ?? "";
        }

        public Guid ServerId { get; }
        public string Version { get; }
        public string InSessionPath { get; internal set; }

        public IDictionary<string, string> GetReferenceInformation() => new Dictionary<string, string>(m_information);
    }

    public interface IExternalResourceServer : IExternalServer
    {
        bool SupportsExternalResourceType(ExternalResourceType resourceType);
        ResourceVersionStatus GetResourceVersionStatus(ExternalResourceReference reference);
        bool AreSameResources(IDictionary<string, string> referenceInformation1, IDictionary<string, string> referenceInformation2);
        string GetInSessionPath(ExternalResourceReference reference, string savedPath);
        void LoadResource(Guid loadRequestId, ExternalResourceType resourceType, ExternalResourceReference resourceReference, ExternalResourceLoadContext loadContext, ExternalResourceLoadContent content);
        void GetTypeSpecificServerOperations(ExternalResourceServerExtensions extensions);
        void SetupBrowserData(ExternalResourceBrowserData browserData);
        bool IsResourceWellFormed(ExternalResourceReference extRef);
        string GetIconPath();
        string GetShortName();
        string GetInformationLink();
    }

    public partial class ExternalResourceLoadContext
    {
        internal ExternalResourceLoadContext(LoadOperationType type) { LoadOperationType = type; }
        public LoadOperationType LoadOperationType { get; }
    }

    public partial class ExternalResourceLoadContent
    {
        public ExternalResourceLoadStatus LoadStatus { get; set; } = ExternalResourceLoadStatus.Uninitialized;
        public string Version { get; set; } = "";
    }

    /// <summary>One entry of a keynote or assembly-code table.</summary>
    public partial class KeyBasedTreeEntry
    {
        internal KeyBasedTreeEntry(string key, string parentKey, string text)
        {
            Key = key;
            ParentKey = parentKey ?? "";
            Text = text ?? "";
        }

        public string Key { get; }
        public string ParentKey { get; }
        public string Text { get; }
    }

    /// <summary>What a load of a keynote or assembly-code table reports besides its entries.</summary>
    public partial class KeyBasedTreeEntriesLoadResults
    {
        internal readonly List<FailureMessage> FailureMessages = new List<FailureMessage>();
        internal readonly List<string> FileReadErrors = new List<string>();

        public IList<FailureMessage> GetFailureMessages() => new List<FailureMessage>(FailureMessages);

        /// <summary>The lines of the file that could not be read, as "line N: text".</summary>
        public IList<string> GetFileReadErrors() => new List<string>(FileReadErrors);
    }

    /// <summary>The entries a server loads for a keynote or assembly-code table: added, then built into the table.</summary>
    public partial class KeyBasedTreeEntriesLoadContent : ExternalResourceLoadContent
    {
        private readonly List<KeyBasedTreeEntry> m_added = new List<KeyBasedTreeEntry>();
        private List<KeyBasedTreeEntry> m_built;
        private KeyBasedTreeEntriesLoadResults m_results = new KeyBasedTreeEntriesLoadResults();

        internal KeyBasedTreeEntriesLoadContent() { }

        /// <summary>Adds an entry; an empty key or a key added already is refused with false.</summary>
        public bool AddEntry(KeyBasedTreeEntry entry)
        {
            if (m_built != null) throw new Exceptions.InvalidOperationException("The entries are built already.");
            if (entry == null || string.IsNullOrEmpty(entry.Key) || m_added.Exists(e => e.Key == entry.Key)) return false;
            m_added.Add(entry);
            return true;
        }

        /// <summary>Drops the entries and results of an earlier load.</summary>
        public void Reset()
        {
            m_added.Clear();
            m_built = null;
            m_results = new KeyBasedTreeEntriesLoadResults();
        }

        /// <summary>Builds the table from the added entries; an entry whose parent is missing is reported and left out.</summary>
        public void BuildEntries()
        {
            List<KeyBasedTreeEntry> built = new List<KeyBasedTreeEntry>();
            foreach (KeyBasedTreeEntry entry in m_added)
            {
                if (entry.ParentKey.Length > 0 && !m_added.Exists(e => e.Key == entry.ParentKey))
                {
                    m_results.FailureMessages.Add(new FailureMessage(BuiltInFailures.KeyBasedTreeFileFailures.ParentKeyNotFound)
                        .SetDescription("The parent key '" + entry.ParentKey + "' of '" + entry.Key + "' does not exist."));
                    continue;
                }
                built.Add(entry);
            }
            m_built = built;
        }

        public static bool IsEntriesBuilt(KeyBasedTreeEntriesLoadContent content) => content != null && content.m_built != null;

        public KeyBasedTreeEntriesLoadResults GetLoadResults() => m_results;

        /// <summary>The built entries (empty before BuildEntries).</summary>
        internal IList<KeyBasedTreeEntry> Entries => m_built ?? new List<KeyBasedTreeEntry>();

        internal KeyBasedTreeEntriesLoadResults Results => m_results;
    }

    /// <summary>Reads keynote tables: tab-separated lines "key, text[, parent key]".</summary>
    public static partial class KeynoteEntries
    {
        public static bool LoadKeynoteEntriesFromFile(string filePath, KeyBasedTreeEntriesLoadContent content)
        {
            return KeyBasedTreeFile.Read(filePath, content, f => f.Length >= 2 ? new KeyBasedTreeEntry(f[0], f.Length > 2 ? f[2] : "", f[1]) : null);
        }
    }

    /// <summary>Reads assembly-code tables: tab-separated lines "key, text, level[, category]"; the parent is the nearest earlier entry one level up.</summary>
    public static partial class ClassificationEntries
    {
        public static bool LoadClassificationEntriesFromFile(string filePath, KeyBasedTreeEntriesLoadContent content)
        {
            List<KeyValuePair<int, string>> levels = new List<KeyValuePair<int, string>>();
            return KeyBasedTreeFile.Read(filePath, content, f =>
            {
                if (f.Length < 3 || !int.TryParse(f[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out int level)) return null;
                KeyValuePair<int, string> parent = levels.FindLast(p => p.Key == level - 1);
                levels.Add(new KeyValuePair<int, string>(level, f[0]));
                return new KeyBasedTreeEntry(f[0], parent.Value, f[1]);
            });
        }
    }

    internal static class KeyBasedTreeFile
    {
        /// <summary>
        /// Adds one entry per line. A file that can't be opened fails the load (CannotOpenFileForRead); a line
        /// that can't be read is a file read error (FileReadError) and fails the load after the other lines.
        /// </summary>
        internal static bool Read(string filePath, KeyBasedTreeEntriesLoadContent content, Func<string[], KeyBasedTreeEntry> entry)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(filePath);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                content.Results.FailureMessages.Add(new FailureMessage(BuiltInFailures.KeyBasedTreeFileFailures.CannotOpenFileForRead)
                    .SetDescription("Cannot open the file " + filePath + " for reading."));
                return false;
            }
            bool ok = true;
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0) continue;
                KeyBasedTreeEntry e = entry(lines[i].Split('\t'));
                if (e == null || !content.AddEntry(e))
                {
                    content.Results.FileReadErrors.Add("line " + (i + 1) + ": " + lines[i]);
                    content.Results.FailureMessages.Add(new FailureMessage(BuiltInFailures.KeyBasedTreeFileFailures.FileReadError)
                        .SetDescription("Line " + (i + 1) + " of " + filePath + " can't be read."));
                    ok = false;
                }
            }
            return ok;
        }
    }

    /// <summary>A load of one resource as the host hands it to the UI server.</summary>
    public partial class ExternalResourceLoadData
    {
        private readonly ExternalResourceLoadContent m_content;
        private readonly ExternalResourceLoadContext m_context;

        internal ExternalResourceLoadData(ExternalResourceType type, ExternalResourceReference reference, ExternalResourceLoadContext context, ExternalResourceLoadContent content)
        {
            ExternalResourceType = type;
            ExternalResourceReference = reference;
            m_context = context;
            m_content = content;
        }

        public ExternalResourceType ExternalResourceType { get; }
        public ExternalResourceReference ExternalResourceReference { get; }
        public ExternalResourceLoadStatus LoadStatus { get; internal set; }

        public ExternalResourceLoadContent GetLoadContent() => m_content;
        public ExternalResourceLoadContext GetLoadContext() => m_context;
    }

    /// <summary>The content of a link load: the path the link is read from.</summary>
    public partial class LinkLoadContent : ExternalResourceLoadContent
    {
        internal LinkLoadContent() { }

        internal ModelPath LinkDataPath { get; private set; }

        public void SetLinkDataPath(ModelPath path) => LinkDataPath = path;
    }

    public interface IGetLocalPathForOpenCallback
    {
        string GetLocalPathForOpen(ExternalResourceReference desiredReference);
    }

    public partial class RevitLinkOperations
    {
        internal RevitLinkOperations() { }

        internal IGetLocalPathForOpenCallback GetLocalPathForOpenCallback { get; private set; }

        public void SetGetLocalPathForOpenCallback(IGetLocalPathForOpenCallback callback) => GetLocalPathForOpenCallback = callback;
    }

    public partial class ExternalResourceServerExtensions
    {
        private readonly RevitLinkOperations m_linkOperations = new RevitLinkOperations();

        internal ExternalResourceServerExtensions() { }

        public RevitLinkOperations GetRevitLinkOperations() => m_linkOperations;
    }

    public partial class ExternalResourceBrowserData
    {
        internal ExternalResourceBrowserData() { }
    }
}
