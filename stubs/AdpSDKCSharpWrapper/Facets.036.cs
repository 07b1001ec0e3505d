// Stand-in for the analytics desktop SDK's facet classes (Autodesk.ADPDesktopSDK.Facets): plain
// data holders that the SDK stand-in records as they are sent.
using System;
using System.Collections.Generic;

namespace Autodesk.ADPDesktopSDK.Facets
{
    public partial class Product
    {
        public string ProductLineName { get; set; }
        public string ProductId { get; set; }
        public string ProductIdProvider { get; set; }
        public string ProductBuildId { get; set; }
        public string ProductReleaseId { get; set; }
        public string ProductMasterId { get; set; }
        public Dictionary<string, string> Meta { get; } = new Dictionary<string, string>();

        public void SetProductMeta(string name, string value) => Meta[name] = value;
    }

    public partial class User
    {
        public List<UserInfoData> UserInfo { get; set; }

        public partial class UserInfoData
        {
            public string ProviderName { get; set; }
            public string UserId { get; set; }
            public bool LoggedIn { get; set; }
        }
    }

    public partial class Core
    {
        [Flags]
        public enum TypeEnum
        {
            Waypoint = 1,
            Content = 2,
            Access = 4,
            STATUS_CODE = 8,
            DIALOG_ERROR = 16,
            EVENT = 5
        }

        [Flags]
        public enum ScopeEnum
        {
            Usage = 1,
            Export = 2,
            Import = 4,
            Interactive = 8,
            Write = 16,
            Tool = 32,
            App = 64,
            ADP = 128,
            BIM360 = 256,
            AIP = 512,
            APPLICATION = 65,
            DOCUMENT = 66,
            VIEW = 67
        }

        readonly Dictionary<Type, object> facets = new Dictionary<Type, object>();

        public Core()
        {
        }

        public TypeEnum Type { get; set; }
        public ScopeEnum Scope { get; set; }
        public IEnumerable<object> Facets => facets.Values;

        /// <summary>The facet of type T of this event, added on first use.</summary>
        public T Facet<T>() where T : new()
        {
            if (!facets.TryGetValue(typeof(T), out var facet))
                facets[typeof(T)] = facet = new T();
            return (T)facet;
        }
    }

    public partial class Component
    {
        public string ComponentName { get; set; }
        public string ComponentType { get; set; }
        public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();

        public void SetComponentAttribute(string name, string value) => Attributes[name] = value;
    }

    public partial class Content
    {
        public string ContentId { get; set; }
        public string ContentType { get; set; }
        public long ContentSize { get; set; }
    }
}
