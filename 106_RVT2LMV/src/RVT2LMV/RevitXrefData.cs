using System.Collections.Generic;

namespace RVT2LMV
{
    /// <summary>
    /// The class is used to store the link xref path and its corresponding path in CompositeDesign.
    /// </summary>
    public partial class RevitXrefData
    {
        // the revit info
        private System.ValueType m_rvtInfo;
        // the Revit linked docs
        IList<RevitXrefData> m_rvtLinks;
        // other linked docs, not Revit model
        IList<KeyValuePair<string, string>> m_OtherLinks;

        /// <summary>
        /// A single shared instance is created lazily and is never reset.
        /// </summary>
        static RevitXrefData m_inst;
        bool m_isPreparedLinkData;

        RevitXrefData()
        {
            // None of the members shown here set the link lists or RvtInfo, so the getters return
            // null until other code fills them.
            m_isPreparedLinkData = false;
        }

        public static RevitXrefData Instance()
        {
            if (m_inst == null)
            {
                m_inst = new RevitXrefData();
            }
            return m_inst;
        }

        public bool IsPreparedLinkData { get { return m_isPreparedLinkData; } }
        public System.ValueType RvtInfo { get { return m_rvtInfo; } }
        public IList<RevitXrefData> RvtLinks { get { return m_rvtLinks; } }
        public IList<KeyValuePair<string, string>> OtherLinks { get { return m_OtherLinks; } }

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(RevitXrefData));
    }
}
