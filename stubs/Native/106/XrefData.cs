// Stands in for the native half of part 106's RevitXrefData (the links table read from a model
// file) and RvtDesignDescription (the design description file: the model and its links with their
// URNs). The stand-in model file carries no links table: a model is recorded with its own path and
// no links.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;

namespace RVT2LMV
{
    public partial class RevitXrefData
    {
        private string m_fileName;
        private string m_filePath;

        public string FileName => m_fileName;
        public string FilePath => m_filePath;

        /// <summary>Records the model (name and path) and its links; models already visited are skipped.</summary>
        public void PrepareLinkData(string rvtPath, string hostFolder, List<string> visited)
        {
            m_filePath = Path.GetFullPath(rvtPath);
            m_fileName = Path.GetFileName(rvtPath);
            m_rvtInfo = new KeyValuePair<string, string>(m_fileName, m_filePath);
            m_rvtLinks = new List<RevitXrefData>();
            m_OtherLinks = new List<KeyValuePair<string, string>>();
            if (!visited.Contains(m_filePath)) visited.Add(m_filePath);
            m_isPreparedLinkData = true;
            Log.InfoFormat("Prepared link data of {0}: {1} model links, {2} other links", m_fileName, m_rvtLinks.Count, m_OtherLinks.Count);
        }
    }

    public partial class RvtDesignDescription
    {
        /// <summary>Writes the design description: the model and each link with its URN (from the xref map).</summary>
        public void WriteDesignDescription(RevitXrefData xrefData)
        {
            var links = new List<object>();
            foreach (RevitXrefData link in xrefData.RvtLinks ?? new List<RevitXrefData>())
                links.Add(new Dictionary<string, object> { ["name"] = link.FileName, ["urn"] = GetFileURN(link.FileName) });
            foreach (var other in xrefData.OtherLinks ?? new List<KeyValuePair<string, string>>())
                links.Add(new Dictionary<string, object> { ["name"] = other.Key, ["path"] = other.Value, ["urn"] = GetFileURN(other.Key) });
            string name = Path.GetFileName(m_rvtPath);
            var description = new Dictionary<string, object>
            {
                ["name"] = name,
                ["urn"] = GetFileURN(name),
                ["links"] = links,
            };
            string folder = Path.GetDirectoryName(m_designDesPath);
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            File.WriteAllText(m_designDesPath, new JavaScriptSerializer().Serialize(description));
        }
    }
}
