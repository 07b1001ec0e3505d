/*
 * Describes where render results go: a storage type plus a string-to-string map of paths, attached
 * to jobs through JobParams.Storage. Also declares the UserType codes and a ResponseJob pairing a
 * job id with a camera name.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.RaaS.API
{
    [Serializable]
    public class ResultStorage
    {
        private ResultStorageType mStorageType = ResultStorageType.Unknown;
        private Dictionary<string, string> mStoragePaths;

        /// <summary>
        /// Leaves Paths null and the type Unknown; only the typed constructor creates an empty map.
        /// </summary>
        public ResultStorage()
        {
        }

        public ResultStorage(ResultStorageType type)
        {
            mStorageType = type;
            mStoragePaths = new Dictionary<string, string>();
        }

        public string Type
        {
            get { return mStorageType.ToString(); }
            // Accepts a ResultStorageType name in any case; an unknown name or null throws from
            // Enum.Parse.
            set { mStorageType = (ResultStorageType)Enum.Parse(typeof(ResultStorageType), value, true); }
        }

        public Dictionary<string, string> Paths
        {
            get { return mStoragePaths; }
            set { mStoragePaths = value; }
        }
    }

    /// <summary>
    /// User.Type stores these as an int, defaulting to Neon (1).
    /// </summary>
    public enum UserType
    {
        Unknown = 0,
        Neon = 1,
        HS = 2,
    }

    [Serializable]
    public class ResponseJob
    {
        public string JobId;
        public string CameraName;
    }
}
