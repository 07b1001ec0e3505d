using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Analytics.NET.ADP
{
    /// <summary>
    /// Computes compatibility once per AppDomain in the static constructor. The result does not
    /// change for the rest of the process.
    /// </summary>
    internal static class ADPSDKVersioningUtils
    {
        /// <summary>
        /// Flag to determine if underlying ADP SDK is compatible with current Analytics provider version.
        /// </summary>
        public static bool AreADPVersionsCompatible;

        static ADPSDKVersioningUtils()
        {
            try
            {
                // Any failure in the check, such as a missing DLL or an unparsable version, counts
                // as incompatible.
                AreADPVersionsCompatible = CheckADPSDKVersionCompatibility();
            }
            catch (Exception e)
            {
                AreADPVersionsCompatible = false;
            }

        }

        /// <summary>
        /// This function returns the ADP Analytics engine directory by using the location of the
        /// current .NET assembly (i.e the path to the ADP Provider assembly)
        /// </summary>
        public static string GetADPAnalyticsDllDir()
        {
            var uriBuilder = new UriBuilder(typeof(ADPClient).Assembly.CodeBase);
            // CodeBase is a URI. Unescaping its path gives a file path, for example "%20" becomes
            // a space.
            return Directory.GetParent(Path.GetFullPath(Uri.UnescapeDataString(uriBuilder.Path))).FullName;
        }

        /// <summary>
        /// Returns the file version of a given .Net DLL as a Version object (e.g. 3.4.2.0).
        /// </summary>
        public static Version GetDLLVersion(string dllPath)
        {
            // FileVersion must parse as a Version. A null or malformed string throws, and the
            // static constructor then reports incompatibility.
            var dllVer = new Version(FileVersionInfo.GetVersionInfo(dllPath).FileVersion);
            return dllVer;
        }

        #region Check_Is_Compatible

        /// <summary>
        /// Returns true if the Analytics provider is compatible with underlying ADP SDK installation.
        /// 
        /// For now this function compares the version of the ADP SDK wrapper CS file with the underlying version of the
        /// ADP SDK Core dll.
        /// When other analytics providers will be deployed, we'll want to change the implementation and logic accordingly.
        /// </summary>
        private static bool CheckADPSDKVersionCompatibility()
        {
            // The provider is compatible when the wrapper DLL that ships next to this assembly is
            // not newer than the loaded wrapper assembly or the loaded core module. When neither
            // is loaded, the method returns true.
            var loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies().ToList();
            var currentProcessCollection = Process.GetCurrentProcess().Modules;

            var adpProviderWrapperDllVer = GetDLLVersion(Path.Combine(GetADPAnalyticsDllDir(), "AdpSDKCSharpWrapper.dll"));
            foreach (var assembly in loadedAssemblies)
            {
                if (assembly.GetName().Name == "AdpSDKCSharpWrapper")
                {
                    var loadedAdpProviderWrapperDllVer = GetDLLVersion(assembly.Location);
                    //perform the check.
                    if (adpProviderWrapperDllVer.CompareTo(loadedAdpProviderWrapperDllVer) <= 0) break;
                    return false;
                }
            }

            for (var i = 0; i < currentProcessCollection.Count; i++)
            {
                var module = currentProcessCollection[i];
                if (module.ModuleName != "AdpSDKCore.dll") continue;
                //return if compatible
                return (adpProviderWrapperDllVer.CompareTo(new Version(module.FileVersionInfo.FileVersion)) <= 0);
            }

            return true;
        }

        #endregion
    }
}
