/*
 * Supplies version names, product versions and connection names, each read from the product
 * configuration with a built-in fallback. Every configuration-based getter calls
 * REXConfiguration.Initialize before reading REXConfiguration.Control, so no setup call is needed
 * first, and results are computed on each read rather than cached. Product lookups go through
 * GetConfigurationProduct, keyed by the lower-cased interface type name.
 */
using System;
using System.Collections.Generic;

using System.Reflection;
using System.Security.Cryptography;

using Microsoft.Win32;

using Autodesk.REX.Framework;

namespace REX.Common
{
   // Version control class
   internal static class REXVersionControl
   {
      #region Validity

      /// <summary>
      /// In this composite format string, argument {1} goes after Extensions and argument {0} after
      /// expired on, so String.Format must be given the date first.
      /// </summary>
      public const String ENG_ValidityText = "The Beta version of Extensions {1} has expired on {0}";
      private static DateTime? validity = null;

      #endregion // Validity

      #region Getters and Setters

      /// <summary>
      /// Reports the bitness of the running process, not of the OS: a 32-bit process on 64-bit
      /// Windows gets false, because IntPtr.Size is 4 there.
      /// </summary>
      public static Boolean IsX64Architecture
      {
         get
         {
            return IntPtr.Size == 8;
         }
      }

      /// <summary>
      /// Always returns null, with no configuration lookup.
      /// </summary>
      public static DateTime? ENG_Validity
      {
         get
         {
            return null;
         }
      }

      public static String ENG_DedicatedCompatibileVersionName
      {
         get
         {
            REXConfiguration.Initialize(Assembly.GetExecutingAssembly());
            // The literal is used when the configured name is null or empty.
            return String.IsNullOrEmpty(REXConfiguration.Control.CompatibileVersionName) ? "2022" : REXConfiguration.Control.CompatibileVersionName;
         }
      }

      public static String ENG_DedicatedVersionName
      {
         get
         {
            REXConfiguration.Initialize(Assembly.GetExecutingAssembly());
            return String.IsNullOrEmpty(REXConfiguration.Control.VersionName) ? "2023" : REXConfiguration.Control.VersionName;
         }
      }

      public static String REX_ACadVersion
      {
         get
         {
            REXConfigurationProduct product = REXVersionControl.GetConfigurationProduct(REXInterfaceType.autocad);
            // Versions is a semicolon-separated list, and the fallback holds two entries.
            return (product == null || String.IsNullOrEmpty(product.Versions)) ? "20.0;21.0" : product.Versions;
         }
      }

      public static List<String> REX_ACadVersions
      {
         get
         {
            String versions = REXVersionControl.REX_ACadVersion;

            List<String> ret = new List<String>();
            // Example: 20.0;21.0 gives two entries, 20.0 and 21.0; a value with no semicolon gives
            // a one-entry list, and an empty segment, as in a;;b, is kept as an empty string.
            if (versions.IndexOf(';') == -1)
                ret.Add(versions);
            else
            {
               String[] _ELs = versions.Split(';');
               if (_ELs != null && _ELs.Length > 0)
               {
                  foreach (String _EL in _ELs)
                     ret.Add(_EL);
               }
            }

            return ret;
         }
      }

      public static String REX_RSAVersion
      {
         get
         {
            REXConfigurationProduct product = REXVersionControl.GetConfigurationProduct(REXInterfaceType.rsa);
            return (product == null || String.IsNullOrEmpty(product.Versions)) ? "29.3" : product.Versions;
         }
      }

      public static List<String> REX_RSAVersions
      {
         get
         {
            String versions = REXVersionControl.REX_RSAVersion;

            List<String> ret = new List<String>();
            // Splits REX_RSAVersion the same way; the fallback has no semicolon, so it yields a
            // one-entry list.
            if (versions.IndexOf(';') == -1)
               ret.Add(versions);
            else
            {
               String[] _ELs = versions.Split(';');
               if (_ELs != null && _ELs.Length > 0)
               {
                  foreach (String _EL in _ELs)
                     ret.Add(_EL);
               }
            }

            return ret;
         }
      }

      public static String REX_ACadProductASD
      {
         get
         {
            REXConfigurationProduct product = REXVersionControl.GetConfigurationProduct(REXInterfaceType.autocad);
            // Falls back to a fixed platform string when there is no autocad product entry or its
            // Platform is empty.
            return (product == null || String.IsNullOrEmpty(product.Platform)) ? "9030" : product.Platform;
         }
      }

      public static String REX_ACadProductCivil3D
      {
         get
         {
            REXConfigurationProduct product = REXVersionControl.GetConfigurationProduct(REXInterfaceType.civil3d);
            return (product == null || String.IsNullOrEmpty(product.Platform)) ? "9000" : product.Platform;
         }
      }

      public static String REX_RCadConnection
      {
         get
         {
            REXConfigurationProduct product = REXVersionControl.GetConfigurationProduct(REXInterfaceType.autocad);
            return (product == null || String.IsNullOrEmpty(product.Platform)) ? "RCad2" : product.Connection;
         }
      }

      public static String REX_Civil3DConnection
      {
         get
         {
            REXConfigurationProduct product = REXVersionControl.GetConfigurationProduct(REXInterfaceType.civil3d);
            return (product == null || String.IsNullOrEmpty(product.Platform)) ? "Civil3D" + REXVersionControl.ENG_DedicatedVersionName : product.Connection;
         }
      }

      #endregion // Getters and Setters

      #region Public Static Management Functions

      public static REXConfigurationProduct GetConfigurationProduct(REXInterfaceType interfaceType)
      {
         REXConfigurationProduct product = null;

         REXConfiguration.Initialize(Assembly.GetExecutingAssembly());
         // The key is the enum member name in lower case, for example civil3d; TryGetValue leaves
         // product null when the key is absent, and the getters above treat null as a reason to
         // use their fallback.
         REXConfiguration.Control.Products.TryGetValue(interfaceType.ToString().ToLower(), out product);
         return product;
      }

      #endregion // Public Static Management Functions
   }
}
