// Stand-in for the structural modules' framework library: REX.Common.REXController (reads the run context's
// product section), REX.Common.REXAccessibility (module locations) and the product's local common object with
// its licence service. The licence service stands in for the product licensing: it refuses every request.
using System;
using System.IO;
using Autodesk.REX.Framework;

namespace REX.Common
{
    public static partial class REXController
    {
        /// <summary>The product's name: its interface type in lower case.</summary>
        public static string GetProductName(ref REXContext Context)
        {
            if (Context == null) return "";
            return Context.Product.Type.ToString().ToLower();
        }

        /// <summary>A value of the product's data (loaded by REXEnvironment.LoadProduct), or "" when it has none.</summary>
        public static string GetProductData(ref REXContext Context, string Name)
        {
            if (Context == null) return "";
            object value = REXContext.GetObject(Name, Context.Product.Data);
            return value == null ? "" : value.ToString();
        }

        public static string GetProductSubName(ref REXContext Context)
        {
            string subName = GetProductData(ref Context, "REX_ProductSubName");
            return string.IsNullOrEmpty(subName) ? GetProductSubNameDefault(ref Context) : subName;
        }

        public static string GetProductSubNameDefault(ref REXContext Context)
        {
            return GetProductData(ref Context, "REX_ProductSubNameDefault");
        }

        public static string GetProductVersionName(ref REXContext Context)
        {
            return Context == null ? "" : Context.Product.VersionName;
        }

        /// <summary>The product's local common object: always the licensing stand-in, which refuses.</summary>
        public static IREXLocalCommon GetREXLocalCommon(ref REXContext Context)
        {
            return new REXLocalCommon();
        }
    }

    /// <summary>Stand-in for the product's local common object.</summary>
    public partial class REXLocalCommon : IREXLocalCommon2
    {
        private static readonly IREXLicenseService service = new REXLicenseServiceRefusing();
        public IREXLicenseService LicenseService { get { return service; } }
    }

    /// <summary>Stand-in for the licence service: no licence is ever granted (every feature is at the free level).</summary>
    public partial class REXLicenseServiceRefusing : IREXLicenseService
    {
        public void Initialize() { }
        public void UnInitialize() { }
        public void Refresh() { }
        public REXLevel Level(string feature) { return REXLevel.REXLevelFree; }
        public void About(int parent, string artwork, string trademarks, string language) { }
    }

    public static partial class REXAccessibility
    {
        /// <summary>The module's assembly: &lt;module folder&gt;/&lt;Module&gt;.dll under the environment's modules path.</summary>
        public static string GetStandardExtensionFullPath(REXEnvironment Env, string Module)
        {
            return Path.Combine(Env.GetModulePath(REXEnvironment.PathType.REX_PATH_PRODUCT, Module), Module + ".dll");
        }

        /// <summary>A module is external when it has no folder under the current environment's modules path.</summary>
        public static bool IsExternalModule(string ModuleName)
        {
            if (string.IsNullOrEmpty(ModuleName) || REXEnvironment.Current == null) return true;
            return !Directory.Exists(REXEnvironment.Current.GetModulePath(REXEnvironment.PathType.REX_PATH_PRODUCT, Path.GetFileNameWithoutExtension(ModuleName)));
        }
    }
}
