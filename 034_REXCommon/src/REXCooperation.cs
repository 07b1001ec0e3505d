/*
 * Looks up installation folders of related structural applications in the HKEY_LOCAL_MACHINE
 * registry hive. Each method builds a fixed key path from a version string, reads one directory
 * value and returns it. It returns null when any key or value along the way is missing.
 * GetCurrentRSAPath and GetCurrentAcadPath accept several candidate versions separated by ';' and
 * try them left to right by recursion, returning the first non-null hit. Both also add a trailing
 * backslash so callers can append file names directly. The methods share no state and can be
 * called in any order.
 */
using Microsoft.Win32;
using System;
using Autodesk.REX.Framework;

namespace REX.Common
{
    /// <summary>
    /// class REXCooperation for integration issues
    /// </summary>
    public static class REXCooperation
    {
        /// <summary>
        /// Gets the current ASD path.
        /// </summary>
        /// <param name="VersionName">Name of the version.</param>
        public static string GetCurrentASDPath(string VersionName)
        {
            // OpenSubKey with one argument opens read-only; a null key means the branch is absent
            // and the method falls through to return null.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Autodesk\Structural\ASD\RBCT");
            if (key != null)
            {
                string[] str = key.GetSubKeyNames();
                if (str != null)
                {
                    foreach (string item in str)
                    {
                        // This is a substring test, not equality: a VersionName of "2" matches any
                        // subkey name containing that digit, and the first match in GetSubKeyNames
                        // order is used.
                        if (item.IndexOf(VersionName) >= 0)
                        {
                            RegistryKey pathkey = key.OpenSubKey(item + @"\Directories");
                            if (pathkey != null)
                            {
                                string path = null;
                                try
                                {
                                    // GetValue gives null for a missing PATHBIN; the cast throws
                                    // for a non-string value, and the empty catch turns that into
                                    // a null path as well.
                                    path = (string)pathkey.GetValue("PATHBIN");
                                }
                                catch { }
                                if (path != null)
                                {
                                    return path;
                                }
                            }
                            // Only the first matching subkey is examined; if it has no usable
                            // PATHBIN, the search stops instead of trying later matches.
                            break;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the current RSA path.
        /// </summary>
        /// <param name="Version">The version.</param>
        public static string GetCurrentRSAPath(string Version)
        {
            // A list such as "A;B" is split and each part retried by recursion, left to right; the
            // parts hold no ';', so the recursion goes only one level deep, and null comes back if
            // none resolves.
            if ((Version != null) && (Version.IndexOf(';') != -1))
            {
                string[] Versions = Version.Split(';');
                if ((Versions != null) && (Versions.Length > 0))
                {
                    foreach (string ver in Versions)
                    {
                        string ret = REXCooperation.GetCurrentRSAPath(ver);
                        if (ret != null) return ret;
                    }
                }
                return null;
            }

            RegistryKey key = Registry.LocalMachine;
            if (key != null)
            {
                // The version forms one segment of the key path under HKEY_LOCAL_MACHINE, between
                // the product folder and RobotDirectories.
                key = key.OpenSubKey(@"SOFTWARE\Autodesk\Structural\RSA\" + Version + @"\RobotDirectories");
                if (key != null)
                {
                    // A missing BinPath value yields null, which is returned unchanged, as is an
                    // empty string.
                    string path = (string)key.GetValue("BinPath");
                    if (!String.IsNullOrEmpty(path))
                    {
                        // A single-character path is left as is; otherwise "C:\Bin" becomes
                        // "C:\Bin\" while "C:\Bin\" stays the same.
                        if (path.Length > 1 && !path.EndsWith("\\")) path += "\\";
                    }
                    return path;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the current acad path.
        /// </summary>
        /// <param name="Version">The version.</param>
        /// <param name="ProductVersion">The product version.</param>
        public static string GetCurrentAcadPath(string Version, string ProductVersion)
        {
            // Same ';' splitting as GetCurrentRSAPath; the ProductVersion argument is passed
            // unchanged to every candidate.
            if ((Version != null) && (Version.IndexOf(';') != -1))
            {
                string[] Versions = Version.Split(';');
                if ((Versions != null) && (Versions.Length > 0))
                {
                    foreach (string ver in Versions)
                    {
                        string ret = REXCooperation.GetCurrentAcadPath(ver, ProductVersion);
                        if (ret != null) return ret;
                    }
                }
                return null;
            }

            RegistryKey key = Registry.LocalMachine;
            // A null Version skips the whole lookup and returns null.
            if ((key != null) && (Version != null))
            {
                // Extended Version format allowed
                if (Version.IndexOf(':') != -1)
                {
                    // A "Version:ProductVersion" entry overrides the ProductVersion argument, e.g.
                    // "20:X" gives Version "20" and ProductVersion "X".
                    string[] vers = Version.Split(':');
                    if (vers != null && vers.Length >= 2)
                    {
                        Version = vers[0];
                        ProductVersion = vers[1];
                    }
                }
                // Normalised to the key naming: "20" becomes "R20.0", while "20.1" becomes
                // "R20.1".
                if (Version.IndexOf('.') == -1)
                    Version += ".0";
                Version = "R" + Version;
                string subKey = "";
                RegistryKey subKeyR = key.OpenSubKey(@"SOFTWARE\Autodesk\AutoCAD\" + Version);
                if (subKeyR != null)
                {
                    string[] sk = subKeyR.GetSubKeyNames();
                    if (sk != null)
                    {
                        foreach (string k in sk)
                        {
                            // The subkey name must contain ProductVersion and also a ':'; the
                            // first such name is taken. ProductVersion must not be null here,
                            // since IndexOf throws on a null argument.
                            if ((k.IndexOf(ProductVersion) >= 0) && (k.Split(':').Length > 1))
                            {
                                subKey = k;
                                break;
                            }
                        }
                    }
                }
                // An empty subKey means no product subkey matched, so null is returned.
                if (!String.IsNullOrEmpty(subKey))
                {
                    key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Autodesk\AutoCAD\" + Version + @"\" + subKey);
                    if (key != null)
                    {
                        string path = (string)key.GetValue("AcadLocation");
                        if (!String.IsNullOrEmpty(path))
                        {
                            // Same trailing-backslash rule as for BinPath: paths longer than one
                            // character end with '\'.
                            if (path.Length > 1 && !path.EndsWith("\\")) path += "\\";
                        }
                        return path;
                    }
                }
            }
            return null;
        }
    }
}
