/*
 * Describes one material change for a job: a source and destination material, optional property
 * key/value pairs, a file URL and the kind of override. JobParams carries a list of these.
 * OverrideType exposes the nested Type enum by name and parses any case on set; an unknown name or
 * null throws.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.RaaS.API
{
    [Serializable]
    public class MaterialOverride
    {
        /// <summary>
        /// Starts Unknown, so an override whose kind is never set reads back as "Unknown".
        /// </summary>
        private Type mType = Type.Unknown;
        private string mMtlsrc;
        private string mMtldest;
        private Dictionary<string, string> mProperties;
        private string mFileUrl;

        /// <summary>
        /// Inside this class the nested enum named Type takes precedence over System.Type, so
        /// unqualified Type here means this enum.
        /// </summary>
        public enum Type
        {
            InstanceOverride,
            PropertyOverride,
            Both,
            Unknown,
        }
        public string OverrideType
        {
            get { return mType.ToString(); }
            set { mType = (Type)Enum.Parse(typeof(Type), value, true); }
        }

        public string MtlSrc
        {
            get { return mMtlsrc; }
            set { mMtlsrc = value; }
        }

        public string MtlDest
        {
            get { return mMtldest; }
            set { mMtldest = value; }
        }

        /// <summary>
        /// Properties starts null; assign a dictionary before adding entries.
        /// </summary>
        public Dictionary<string, string> Properties
        {
            get { return mProperties; }
            set { mProperties = value; }
        }

        public string FileUrl
        {
            get { return mFileUrl; }
            set { mFileUrl = value; }
        }

    }
}
