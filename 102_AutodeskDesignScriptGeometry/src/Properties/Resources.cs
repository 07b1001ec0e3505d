// Written for the build: the strongly typed reader of this library's Properties/Resources.resx (its
// designer file is not in the sources).
using System.Globalization;
using System.Resources;

namespace Autodesk.DesignScript.Geometry.Properties
{
    /// <summary>
    /// Each string property reads from the embedded resource on every access.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Built on first read and reused afterwards. The base name must equal the embedded
                // resource's full name, or GetString throws MissingManifestResourceException.
                return resourceManager ?? (resourceManager = new ResourceManager("Autodesk.DesignScript.Geometry.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        /// <summary>
        /// Null by default, in which case ResourceManager uses the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null when the key is absent from the resource file.
        /// </summary>
        internal static string NullIDesignScriptEntityException { get { return ResourceManager.GetString("NullIDesignScriptEntityException", Culture); } }
        internal static string OwnerExistingException { get { return ResourceManager.GetString("OwnerExistingException", Culture); } }
        internal static string ModelerExtentsExceeded { get { return ResourceManager.GetString("ModelerExtentsExceeded", Culture); } }
        internal static string ConversionException { get { return ResourceManager.GetString("ConversionException", Culture); } }
        internal static string FileNotFound { get { return ResourceManager.GetString("FileNotFound", Culture); } }
        internal static string OutsideAllowableModelingRange { get { return ResourceManager.GetString("OutsideAllowableModelingRange", Culture); } }
    }
}
