/*
 * Looks through the machine's uninstall registry entries for a product with a given display name
 * and compares its installed version with a minimum.
 */
using Microsoft.Win32;
using System;

namespace SiteLinker
{
    public class SiteLinkerUtils
    {
        /// <summary>
        /// Returns false only when the entry is found and its version is lower. An absent entry, or
        /// any exception, gives true. For example, installed "1.2.0" against minimum "1.10.0"
        /// compares as 1.2 &lt; 1.10, so the result is false.
        /// </summary>
        public static bool CheckDCVersion(string minimalVersion)
        {
            bool isLiknkerCanLoad = true;
            try
            {
                RegistryKey rkUninstallKeys = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall");
                foreach (string skName in rkUninstallKeys.GetSubKeyNames())
                {
                    RegistryKey rkApp = rkUninstallKeys.OpenSubKey(skName);
                    string keyName = null;
                    string installedVersion = null;

                    try
                    {
                        // If the name is read but the version isn't, a matching entry makes
                        // Version.Parse throw, and the outer catch turns that into true.
                        keyName = rkApp.GetValue("DisplayName").ToString();
                        installedVersion = rkApp.GetValue("DisplayVersion").ToString();
                    }
                    catch (Exception)
                    {
                    }

                    rkApp.Close();

                    if (keyName == "Autodesk Desktop Connector")
                    {
                        isLiknkerCanLoad = Version.Parse(installedVersion).CompareTo(Version.Parse(minimalVersion)) >= 0;
                        break;
                    }
                }
                rkUninstallKeys.Close();
            }
            catch (Exception)
            {
                //ignore errors
            }

            return isLiknkerCanLoad;
        }
    }
}
