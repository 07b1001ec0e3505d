/*
 * Keeps a model path, a caller-supplied map of file names to strings and a description path; a
 * private lookup returns a file name's mapped string.
 */
using System.Collections.Generic;

namespace RVT2LMV
{
    public partial class RvtDesignDescription
    {
        string m_rvtPath;
        Dictionary<string, string> m_xrefMap;
        string m_designDesPath;

        public RvtDesignDescription(string rvtPath, Dictionary<string, string> xrefMap, string designDesFilePath)
        {
            m_rvtPath = rvtPath;
            m_xrefMap = xrefMap;
            m_designDesPath = designDesFilePath;
        }

        /// <summary>
        /// Returns null when the name is not a key; a null fileName makes ContainsKey throw.
        /// </summary>
        private string GetFileURN(string fileName)
        {
            if (m_xrefMap.ContainsKey(fileName))
            {
                return m_xrefMap[fileName];
            }
            return null;
        }
    }
}
