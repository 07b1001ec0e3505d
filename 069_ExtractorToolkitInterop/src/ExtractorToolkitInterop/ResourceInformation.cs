/*
 * Plain data holders describing resources to attach to the document structure, with JSON
 * conversion through JavaScriptSerializer. ResourceNodeInformationGroup collects several
 * ResourceNodeInfomation entries together with a directory path, and
 * DocumentStructureWriter.addFileResourceGroup walks its InfoList.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace ExtractorToolkitInterop
{
    public class ResourceNodeInfomation
    {
        public string URN;
        public string BubbleURN;
        public string Role;
        public string MineType;
        public bool NeedSubBubbleJson;

        private string m_status;

        /// <summary>
        /// JavaScriptSerializer writes public fields and public properties. The output therefore
        /// carries URN, BubbleURN, Role, MineType, NeedSubBubbleJson and Status.
        /// </summary>
        public static string JSONStringify(ResourceNodeInfomation msg)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string jsonString = serializer.Serialize(msg);

            return jsonString;
        }

        /// <summary>
        /// Any parse failure, such as malformed JSON, yields null instead of an exception, so
        /// callers must check the result.
        /// </summary>
        public static ResourceNodeInfomation JSONParse(string jsonString)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            ResourceNodeInfomation result = null;
            try
            {
                result = serializer.Deserialize<ResourceNodeInfomation>(jsonString);
            }
            catch (System.Exception)
            {
                return null;
            }
            return result;
        }

        public string Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        public ResourceNodeInfomation(
            string urn,
            string bubbleURN,
            string role,
            string mineType,
            bool needSubBubbleJson)               
        {
            URN = urn;
            BubbleURN = bubbleURN;
            Role = role;
            MineType = mineType;
            NeedSubBubbleJson = needSubBubbleJson;
        }

        /// <summary>
        /// JavaScriptSerializer needs this parameterless constructor to create instances. The
        /// strings start empty, so values missing from the JSON stay empty rather than null. Status
        /// starts null and NeedSubBubbleJson false.
        /// </summary>
        public ResourceNodeInfomation()
        {
            URN = string.Empty;
            BubbleURN = string.Empty;
            Role = string.Empty;
            MineType = string.Empty;
            m_status = null;
        }
    }

    public class ResourceNodeInformationGroup
    {
        private IList<ResourceNodeInfomation> mList;
        private string mDirectoryPath;

        /// <summary>
        /// InfoList starts as an empty list, so iterating a new group adds nothing instead of
        /// failing.
        /// </summary>
        public ResourceNodeInformationGroup()
        {
            mList = new List<ResourceNodeInfomation>();
            mDirectoryPath = string.Empty;
        }

        public string DirectoryPath
        {
            get { return mDirectoryPath; }
            set { mDirectoryPath = value; }
        }

        public IList<ResourceNodeInfomation> InfoList
        {
            get { return mList; }
            set { mList = value; }
        }
    }
}
