using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace Autodesk.GenerativeDesign.Utilities
{
    public static class Registry
    {
        #region Public class methods

        // Get various product/version info
        public static string InstalledVersion => GetLocalMachineRegistryValue(GdRegistryLocationKey, VersionKeyName) ?? DefaultVersionValue;
        public static string UserVersion => GetCurrentUserRegistryValue(UserLocationKey, VersionKeyName) ?? DefaultVersionValue;
        public static string UserNotification => GetCurrentUserRegistryValue(UserLocationKey, NotificationKeyName) ?? String.Empty;

        // Set the user specific version number (i.e. version in registry)
        public static bool SetUserVersion(string version)
        {
            return SetCurrentUserRegistryValue(UserLocationKey, VersionKeyName, version);
        }

        public static bool SetUserNotification(bool notify)
        {
            return SetCurrentUserRegistryValue(UserLocationKey, NotificationKeyName, notify.ToString(CultureInfo.InvariantCulture));
        }

        #endregion Public class methods

        #region Constants

        private const string UserLocationPath = @"Software\Autodesk\";
        private const string NotificationKeyName = @"ShouldNotifyUserOfUpgrade";

        private const string GdRegistryLocationPath = @"SOFTWARE\Autodesk\GardeniaGenerativeDesign\";

        private const string ProductNameBaseName = @"ProductNameBase";
        private const string ProductNameBaseDefaultValue = @"GARDENIAGenerativeDesign 2022";

        private const string ProductNameShortName = @"ProductNameShort";
        private const string ProductNameShortDefaultValue = @"GenerativeDesign 2022";

        private const string SamplesName = @"Samples";
        private const string SamplesDefaultValue = @"Samples 2022";

        private const string UserDocumentsName = @"UserDocuments";
        private const string UserDocumentsDefaultValue = @"GARDENIA Generative Design";

        // The version key name is same as the one used by Revit (even though it was
        // used previously in registry with different name "UpgradeVersion" for a
        // stand alone product)
        private const string VersionKeyName = @"Version";
        private const string DefaultVersionValue = @"0.0.0.0";

        private const string IsPreviewName = @"IsPreview";
        private const string DefaultIsPreviewValue = @"false";

        private const string ReleaseYearName = @"ReleaseYear";
        private const string DefaultReleaseYearValue = @"2022";

        private const string RevitPackageCodeName = @"RevitPackageCode";
        private const string DefaultRevitPackageCodeValue = @"{7346B4A0-2200-0510-0000-705C0D862004}";
        #endregion Constants

        #region Info being read from assembly

        // The Id is the string acquired from the text file which mentions all
        // the information about the variant being installed (i.e WIP or EAP or RTM)
        // Using these ids one can differentiate the app being installed is of what variant
        // and what year. Because these ids are assigned by the respective
        // scripts which install the apps.
        private static Guid Id { get; } = SetupId();

        #endregion Info being read from assembly

        /// <summary>
        /// Runs during initialisation of the static Id property, so reading Id here sees its
        /// default Guid.Empty and the ID file is always consulted.
        /// </summary>
        private static Guid SetupId()
        {
            Guid id = Id;
            // If Id is empty then use the path directory of the assembly
            // to get the id from the "ID" file present in that directory.
            if (id == Guid.Empty)
            {
                // Read all the lines from the file
                var idFile = System.IO.Path.Combine(AssemblyDirectory, "ID");

                try
                {
                    // Only FileNotFoundException is caught; other IO errors such as a missing
                    // directory or denied access propagate out of the type initializer.
                    var ids = System.IO.File.ReadAllLines(idFile);
                    // If the file is empty, the id will be set as empty.
                    if (ids.Length > 0)
                    {
                        // An unparsable first line leaves id as Guid.Empty, so the registry key
                        // then ends in the empty Guid and lookups fall back to defaults.
                        Guid.TryParse(ids[0], out id);
                    }
                }
                catch (FileNotFoundException)
                {
                }
            }

            return id;
        }

        private static string AssemblyDirectory
        {
            get
            {
                //get the codebase and remove "file:///" prefix
                var uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                // CodeBase is a file URI; UnescapeDataString turns "%20" and similar back into
                // real characters before taking the directory.
                return System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        private static string UserLocationKey => UserLocationPath + ProductNameShort;

        /// <summary>
        /// The "B" format wraps the Guid in braces, e.g. "{...}", which is how the per-install key
        /// under GardeniaGenerativeDesign is named.
        /// </summary>
        private static string GdRegistryLocationKey => GdRegistryLocationPath + Id.ToString("B", CultureInfo.InvariantCulture);

        public static string ProductNameBase => GetLocalMachineRegistryValue(GdRegistryLocationKey, ProductNameBaseName) ?? ProductNameBaseDefaultValue;

        public static string ProductNameShort => GetLocalMachineRegistryValue(GdRegistryLocationKey, ProductNameShortName) ?? ProductNameShortDefaultValue;

        public static string Samples => GetLocalMachineRegistryValue(GdRegistryLocationKey, SamplesName) ?? SamplesDefaultValue;

        public static string UserDocuments => GetLocalMachineRegistryValue(GdRegistryLocationKey, UserDocumentsName) ?? UserDocumentsDefaultValue;

        public static bool IsPreview
        {
            get
            {
                // A missing value and an unparsable one both end up false; only the exact texts
                // "true"/"false" (any case, trimmed) parse.
                string isPreview = GetLocalMachineRegistryValue(GdRegistryLocationKey, IsPreviewName) ?? DefaultIsPreviewValue;
                try
                {
                    return Boolean.Parse(isPreview);
                }
                catch (Exception exception) when (exception is
                    ArgumentNullException ||
                    exception is FormatException)
                {
                    return Boolean.Parse(DefaultIsPreviewValue);
                }
            }
        }

        public static string ReleaseYear => GetLocalMachineRegistryValue(GdRegistryLocationKey, ReleaseYearName) ?? DefaultReleaseYearValue;

        public static string RevitPackageCode => GetLocalMachineRegistryValue(GdRegistryLocationKey, RevitPackageCodeName) ?? DefaultRevitPackageCodeValue;

        #region MSI registry utility methods

        private static string GetLocalMachineRegistryValue(string keyLocation, string keyName)
        {
            return GetRegistryValue.Invoke(keyLocation, keyName, Microsoft.Win32.Registry.LocalMachine);
        }

        private static string GetCurrentUserRegistryValue(string keyLocation, string keyName)
        {
            return GetRegistryValue.Invoke(keyLocation, keyName, Microsoft.Win32.Registry.CurrentUser);
        }

        private static bool SetCurrentUserRegistryValue(string keyLocation, string keyName, string keyValue)
        {
            return SetRegistryValue(keyLocation, keyName, keyValue, Microsoft.Win32.Registry.CurrentUser);
        }

        private static bool SetRegistryValue(string keyLocation, string keyName, string keyValue, Microsoft.Win32.RegistryKey registryKey)
        {
            try
            {
                // CreateSubKey opens or creates the key with write access, so writing only needs
                // the key path, not an existing key.
                var key = registryKey.CreateSubKey(keyLocation);
                if (key != null)
                {
                    key.SetValue(keyName, keyValue);
                    key.Close();
                    return true;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }
        #endregion MSI registry utility methods

        /// <summary>
        /// Apply strategy pattern to allow unit tests to bypass actual registry read.
        /// Getting registry info using 'RegistryKey' returns 'null' instead of the
        /// default value, so 'GetRegistryValue' method is used instead in all places.
        /// </summary>
        public static Func<string, string, Microsoft.Win32.RegistryKey, string> GetRegistryValue { get; set; } = (keyLocation, keyName, registryKey) =>
        {
            // A missing value makes GetValue return null and ToString throw; the empty catch turns
            // that into the null return, so callers' ?? defaults apply. The open key is then not
            // closed.
            try
            {
                var tKey = registryKey.OpenSubKey(keyLocation);
                if (tKey != null)
                {
                    var value = tKey.GetValue(keyName).ToString();
                    tKey.Close();
                    return value;
                }
            }
            catch
            {
            }

            return null;
        };

        public enum VersionStatus
        {
            Upgrade = 0,
            Downgrade = 1,
            Unchanged = 2
        }

        public static VersionStatus IsUpgradedVersion(string oldVersion, string newVersion)
        {
            try
            {
                // A version with fewer parts compares lower than one with more equal leading
                // parts, so "1.2" to "1.2.0" counts as an upgrade.
                var oldTokenized = new Version(oldVersion);
                var newTokenized = new Version(newVersion);

                var result = oldTokenized.CompareTo(newTokenized);

                if (result == 0)
                {
                    return VersionStatus.Unchanged;
                }
                else if (result < 0)
                {
                    return VersionStatus.Upgrade;
                }
                else
                {
                    return VersionStatus.Downgrade;
                }
            }
            catch (Exception exception) when
            (exception is ArgumentException
            || exception is FormatException
            || exception is OverflowException)
            {
                // This 'catch' signifies the Registry info was either absent or unusual.
                // In such cases, the constructor parameters are not parsable by the constructor,
                // causing the exception to be thrown. This in turn implies the status is
                // unchanged and no action is required, hence the returned value.
            }

            return VersionStatus.Unchanged;
        }
    }
}
