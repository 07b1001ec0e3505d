/*
 * Gives COM callers a read-only snapshot of one extension module. The constructor copies each
 * descriptive value from an IREXExtensionModule once and does not keep the source, so later
 * changes to it are not seen; the properties return those copies. Run either starts the module's
 * path as an executable or hands the module name to the Integrator that Manager shares among the
 * modules of one listing.
 */
using System;
using System.IO;
using Autodesk.REX.Framework;
using System.Runtime.InteropServices;

namespace Autodesk.REX.Loader
{
    [Guid("D6F66D65-726E-4D29-B5F4-708F71475183")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IRexExtensionModule))]
    [ComVisible(true)]
    public class ExtensionModule : IRexExtensionModule
    {
        /// <summary>
        /// Fields mirror the source module's properties; Version is kept as text, and integratorRef
        /// is the Integrator that Run delegates to.
        /// </summary>
        string name;
        string description;
        string fullDescription;
        string categoryName;
        string categoryDescription;
        string imageLargePath;
        string imagePath;
        long imageLarge;
        long image;
        string productContextName;
        string versionName;
        string version;
        string fullPath;
        bool isExternal;
        Integrator integratorRef;

        internal ExtensionModule(IREXExtensionModule extensionModule, Integrator integrator)
        {
            name = extensionModule.Name;
            description = extensionModule.Description;
            fullDescription = extensionModule.FullDescription;
            categoryName = extensionModule.CategoryName;
            categoryDescription = extensionModule.CategoryDescription;
            imageLargePath = extensionModule.ImageLargePath;
            imagePath = extensionModule.ImagePath;
            imageLarge = extensionModule.ImageLarge;
            image = extensionModule.Image;
            productContextName = extensionModule.ProductContextName;
            versionName = extensionModule.VersionName;
            // A missing Version is stored as an empty string instead of null.
            if (extensionModule.Version != null)
                version = extensionModule.Version.ToString();
            else
                version = "";
            fullPath = extensionModule.FullPath;
            isExternal = extensionModule.IsExternal;

            // The integrator is kept by reference, and modules from one Manager.Extensions call
            // all share the same one.
            integratorRef = integrator;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }
        public string Description
        {
            get
            {
                return description;
            }
        }
        public string FullDescription
        {
            get
            {
                return fullDescription;
            }
        }
        public string CategoryName
        {
            get
            {
                return categoryName;
            }
        }
        public string CategoryDescription
        {
            get
            {
                return categoryDescription;
            }
        }
        public string ImageLargePath
        {
            get
            {
                return imageLargePath;
            }
        }
        public string ImagePath
        {
            get
            {
                return imagePath;
            }
        }
        public long ImageLarge
        {
            get
            {
                return imageLarge;
            }
        }
        public long Image
        {
            get
            {
                return image;
            }
        }
        public string VersionName
        {
            get
            {
                return versionName;
            }
        }
        public string ProductContextName
        {
            get
            {
                return productContextName;
            }
        }
        public string Version
        {
            get
            {
                return version;
            }
        }
        public string FullPath
        {
            get
            {
                return fullPath;
            }
        }
        public bool IsExternal
        {
            get
            {
                return isExternal;
            }
        }

        public bool Run(string context)
        {
            // A null or empty path skips the executable check and goes straight to the integrator.
            if (string.IsNullOrEmpty(fullPath) == false)
            {
                // The extension test is a lowercase substring match, so ".exe" and ".EXE" both
                // qualify. The process is started and true is returned without waiting for it and
                // without using the integrator.
                if (Path.GetExtension(fullPath).ToLower().IndexOf("exe") >= 0)
                {
                    System.Diagnostics.Process.Start(fullPath);
                    return true;
                }
            }
            // Otherwise the module is run by Name through the integrator, with context passed on
            // unchanged, and only a result of 0 counts as success.
            return integratorRef.Run(Name, context) == 0;
        }
    }
}
