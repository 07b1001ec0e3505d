/*
 * Plain data holders for the host product, the optional parent host session and the current user,
 * which Service.StartUp hands to the session lifecycle event so that trackers can read them.
 */
#region IProductInfo

namespace Autodesk.Analytics.Core
{
    public class HostContextInfo
    {
        public string ParentId { get; set; }
        public string SessionId { get; set; }
    }

    public class ProductInfo
    {
        public string Name { get; set; }
        /// <summary>
        /// Left unset, ProductLineName, ProductIdProvider and MasterId keep these initializer
        /// values, and every other property stays null.
        /// </summary>
        public string ProductLineName { get; set; } = "DYN";

        public string ProductIdProvider { get; set; } = "upi1";

        public string Id { get; set; }

        public string VersionString { get; set; }

        public string AppVersion { get; set; }

        //="ENUS"
        public string Locale { get; set; }

        //="Win64"
        public string Platform { get; set; }

        //="win-x64"
        public string BuildId { get; set; }

        public string MasterId { get; set; } = "Win64";

        public string ReleaseId { get; set; }
    }
}

#endregion Product

#region User

namespace Autodesk.Analytics.Core
{
    public enum UserIdType
    {
        Anonymous,
        Oxygen,
        Ldap,
        Facebook,
    }

    public class UserInfo
    {
        /// <summary>
        /// A caller that passes only an id gets an Anonymous user, and the id is stored exactly as
        /// given, null included.
        /// </summary>
        public UserInfo(string id, UserIdType type = UserIdType.Anonymous)
        {
            Id = id;
            IdType = type;
        }

        public string Id { get; set; }
        public UserIdType IdType { get; set; }
    }
}

#endregion User
