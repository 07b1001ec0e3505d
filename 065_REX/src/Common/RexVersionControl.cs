/*
 * Reads product and version settings from the framework configuration and supplies built-in
 * defaults when the configuration lacks them. Every property that consults configuration first
 * calls REXConfiguration.Initialize with this assembly, either directly or through
 * GetConfigurationProduct, so callers need no set-up step beforehand. Per-product values come from
 * GetConfigurationProduct, which finds an entry by the lower-cased interface type name; a missing
 * entry or an empty field selects the default. The list properties split a semicolon-separated
 * version string into separate entries.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Autodesk.REX.Framework;

namespace REX.Common
{
    static class REXVersionControl
    {
        private static DateTime? validity;

        /// <summary>
        /// Format string: the first argument fills the slot after "expired on" and the second fills
        /// the slot after "Extensions".
        /// </summary>
        public const string ENG_ValidityText = "The Beta version of Extensions {1} has expired on {0}";

        /// <summary>
        /// IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so this reports the bitness
        /// of the process, not of the operating system.
        /// </summary>
        public static bool IsX64Architecture { get { return System.IntPtr.Size == 8; } }

        public static DateTime? ENG_Validity { get { return null; } }
        public static string ENG_DedicatedCompatibileVersionName { get { REXConfiguration.Initialize(Assembly.GetExecutingAssembly()); if (string.IsNullOrEmpty(Autodesk.REX.Framework.REXConfiguration.Control.CompatibileVersionName)) return "2022"; return Autodesk.REX.Framework.REXConfiguration.Control.CompatibileVersionName; } }
        public static string ENG_DedicatedVersionName { get { REXConfiguration.Initialize(Assembly.GetExecutingAssembly()); if (string.IsNullOrEmpty(Autodesk.REX.Framework.REXConfiguration.Control.VersionName)) return "2023"; return Autodesk.REX.Framework.REXConfiguration.Control.VersionName; } }

        public static string REX_ACadVersion { get { REXConfigurationProduct p = GetConfigurationProduct(REXInterfaceType.ASD); if (p == null || string.IsNullOrEmpty(p.Versions)) return "20.0;21.0"; return p.Versions; } }
        /// <summary>
        /// Splits REX_ACadVersion on semicolons: 20.0;21.0 gives two entries, a value without a
        /// semicolon gives one, and a trailing semicolon adds an empty entry.
        /// </summary>
        public static List<string> REX_ACadVersions { get { string upVersion = REX_ACadVersion; List<string> upVersions = new List<string>(); if (upVersion.IndexOf(';') == -1) upVersions.Add(upVersion); else { string[] nfVersions = upVersion.Split(';'); if (nfVersions != null && nfVersions.Length > 0) foreach (string upItemVersion in nfVersions) upVersions.Add(upItemVersion); } return upVersions; } }
        public static string REX_RSAVersion { get { REXConfigurationProduct p = GetConfigurationProduct(REXInterfaceType.Robot); if (p == null || string.IsNullOrEmpty(p.Versions)) return "29.3"; return p.Versions; } }
        public static List<string> REX_RSAVersions { get { string upVersion = REX_RSAVersion; List<string> upVersions = new List<string>(); if (upVersion.IndexOf(';') == -1) upVersions.Add(upVersion); else { string[] nfVersions = upVersion.Split(';'); if (nfVersions != null && nfVersions.Length > 0) foreach (string upItemVersion in nfVersions) upVersions.Add(upItemVersion); } return upVersions; } }
        public static string REX_ACadProductASD { get { REXConfigurationProduct p = GetConfigurationProduct(REXInterfaceType.ASD); if (p == null || string.IsNullOrEmpty(p.Platform)) return "9030"; return p.Platform; } }
        public static string REX_ACadProductCivil3D { get { REXConfigurationProduct p = GetConfigurationProduct(REXInterfaceType.Civil3D); if (p == null || string.IsNullOrEmpty(p.Platform)) return "9000"; return p.Platform; } }

        public static string REX_RCadConnection { get { REXConfigurationProduct p = GetConfigurationProduct(REXInterfaceType.ASD); if (p == null || string.IsNullOrEmpty(p.Platform)) return "RCad2"; return p.Connection; } }
        /// <summary>
        /// The fallback is Civil3D followed by ENG_DedicatedVersionName, so it follows whatever
        /// version name is configured.
        /// </summary>
        public static string REX_Civil3DConnection { get { REXConfigurationProduct p = GetConfigurationProduct(REXInterfaceType.Civil3D); if (p == null || string.IsNullOrEmpty(p.Platform)) return "Civil3D" + ENG_DedicatedVersionName; return p.Connection; } }

        #region Utils
        /// <summary>
        /// TryGetValue leaves product null when the key is absent, and the callers treat null as
        /// having no entry; for example, REXInterfaceType.Robot is looked up under robot.
        /// </summary>
        public static REXConfigurationProduct GetConfigurationProduct(REXInterfaceType interfaceType) { REXConfigurationProduct product = null; REXConfiguration.Initialize(Assembly.GetExecutingAssembly()); Autodesk.REX.Framework.REXConfiguration.Control.Products.TryGetValue(interfaceType.ToString().ToLower(), out product); return product; }
        #endregion
    }
}
