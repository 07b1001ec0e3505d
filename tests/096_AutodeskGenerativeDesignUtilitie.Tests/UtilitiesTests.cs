/*
 * Tests for the generative design utility classes, run against Mono's file-backed registry. The
 * static GetRegistryValue delegate is saved at construction and restored in Dispose;
 * UseMachineValues swaps in a delegate that answers LocalMachine lookups from a dictionary and
 * passes every other key to the saved delegate. The tests cover defaults for absent keys, paths
 * built from registry names, a directory copy that goes on past failures, and an upgrade that
 * archives user copies of samples and records the new version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Xunit;
using GdFile = Autodesk.GenerativeDesign.Utilities.File;
using GdPath = Autodesk.GenerativeDesign.Utilities.Path;
using GdRegistry = Autodesk.GenerativeDesign.Utilities.Registry;
using GdSamples = Autodesk.GenerativeDesign.Utilities.Samples;

namespace GenerativeDesignUtilities.Tests
{
    // Registry.GetRegistryValue is static: the tests share one class so they never run side by side.
    public class UtilitiesTests : IDisposable
    {
        /// <summary>
        /// Captured before any test replaces the delegate, so Dispose can restore it even after a
        /// failed assertion.
        /// </summary>
        readonly Func<string, string, RegistryKey, string> original = GdRegistry.GetRegistryValue;
        readonly string temp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "gdutil-" + Guid.NewGuid().ToString("N"));

        public UtilitiesTests() => Directory.CreateDirectory(temp);

        public void Dispose()
        {
            GdRegistry.GetRegistryValue = original;
            Directory.Delete(temp, true);
        }

        // Machine-wide values come from the dictionary; the user's values from the (Mono file) registry.
        void UseMachineValues(Dictionary<string, string> machine) =>
            GdRegistry.GetRegistryValue = (location, name, key) =>
                key == Registry.LocalMachine ? (machine.TryGetValue(name, out var v) ? v : null) : original(location, name, key);

        [Fact]
        public void AbsentKeysGiveTheDefaults()
        {
            Assert.Equal("GenerativeDesign 2022", GdRegistry.ProductNameShort);
            Assert.Equal("GARDENIA Generative Design", GdRegistry.UserDocuments);
            Assert.Equal("0.0.0.0", GdRegistry.InstalledVersion);
            Assert.False(GdRegistry.IsPreview);
        }

        [Fact]
        public void PathsAreBuiltFromTheRegistryNames()
        {
            UseMachineValues(new Dictionary<string, string> { ["ProductNameShort"] = "PS", ["Samples"] = "S", ["UserDocuments"] = "UD", ["IsPreview"] = "maybe" });

            Assert.Equal(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "UD"), GdPath.GenerativeDesignScriptsDirectory);
            Assert.Equal(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Autodesk", "AECGD", "Revit", "S"), GdPath.CommonSamplesDirectory);
            Assert.Equal(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PS"), GdPath.UserRoamingDataDirectory);
            // IsPreview is "maybe", which is not a boolean, and it reads as false.
            Assert.False(GdRegistry.IsPreview);

            // Repeated calls with the same version give increasing suffixes: .1, then .2.
            Assert.EndsWith("1.0_Backup.1", GdPath.GetArchiveDirectory(temp, "1.0"));
            Assert.EndsWith("1.0_Backup.2", GdPath.GetArchiveDirectory(temp, "1.0"));
            Directory.CreateDirectory(System.IO.Path.Combine(temp, "en-US"));
            // No de-DE folder exists, so the lookup falls back to en-US, which does.
            Assert.Equal(System.IO.Path.Combine(temp, "en-US"), GdPath.GetLocalizedSampleDirectory(temp, "de-DE"));
        }

        [Fact]
        public void CopyDirectoryGoesOnAfterAFailedSubdirectory()
        {
            var source = System.IO.Path.Combine(temp, "source");
            var target = System.IO.Path.Combine(temp, "target");
            var inUse = new List<FileStream>();
            foreach (var name in new[] { "a", "b" })
            {
                Directory.CreateDirectory(System.IO.Path.Combine(source, name));
                System.IO.File.WriteAllText(System.IO.Path.Combine(source, name, "busy.txt"), "x");
                System.IO.File.WriteAllText(System.IO.Path.Combine(source, name, "free.txt"), "x");
                // A target file held open makes each subdirectory's copy fail.
                Directory.CreateDirectory(System.IO.Path.Combine(target, name));
                // FileShare.None blocks any other open of busy.txt, so overwriting it fails in
                // both a and b.
                inUse.Add(new FileStream(System.IO.Path.Combine(target, name, "busy.txt"), FileMode.Create, FileAccess.ReadWrite, FileShare.None));
            }

            // The result is false because of those failures, yet free.txt still lands in both
            // subfolders, so the copy went on after a failed subdirectory.
            Assert.False(GdFile.CopyDirectory(source, target, false));
            inUse.ForEach(f => f.Dispose());
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(target, "a", "free.txt")));
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(target, "b", "free.txt")));
        }

        [Fact]
        public void UpgradeArchivesUserCopiesOfSamples()
        {
            var product = "GDTest-" + Guid.NewGuid().ToString("N");
            var scripts = Directory.CreateDirectory(System.IO.Path.Combine(temp, "scripts")).FullName;
            var common = Directory.CreateDirectory(System.IO.Path.Combine(temp, "common", "en-US")).Parent.FullName;
            System.IO.File.WriteAllText(System.IO.Path.Combine(common, "en-US", "Sample.dyn"), "{}");
            System.IO.File.WriteAllText(System.IO.Path.Combine(scripts, "Sample.dyn"), "{}");
            System.IO.File.WriteAllText(System.IO.Path.Combine(scripts, "Mine.dyn"), "{}");
            Directory.CreateDirectory(System.IO.Path.Combine(scripts, "Sample.Dependencies"));
            System.IO.File.WriteAllText(System.IO.Path.Combine(scripts, "Sample.Dependencies", "dep.txt"), "d");
            // Absolute names make the scripts/samples folders land in the temp folder; the roaming folder follows XDG_CONFIG_HOME.
            UseMachineValues(new Dictionary<string, string> { ["ProductNameShort"] = product, ["Samples"] = common, ["UserDocuments"] = scripts, ["Version"] = "2.0.0.0" });
            var config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // The old value is kept in config and put back in finally, so other tests see the
            // original roaming folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", temp);
            try
            {
                GdSamples.InitializeSamplesAndRegistry("en-US");

                var archive = System.IO.Path.Combine(temp, product, "backup", "0.0.0.0_Backup.1");
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(archive, "Sample.dyn")));
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(archive, "Sample.Dependencies", "dep.txt")));
                // Only Mine.dyn remains: Sample.dyn matches a common sample, and it has gone to
                // the archive together with its Sample.Dependencies folder.
                Assert.Equal(new[] { System.IO.Path.Combine(scripts, "Mine.dyn") }, Directory.GetFileSystemEntries(scripts));
                Assert.Equal("2.0.0.0", GdRegistry.UserVersion);
                Assert.Equal("True", GdRegistry.UserNotification);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                // The user keys written by the upgrade sit under a unique product name and are
                // removed here; false avoids an error when the key is absent.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Autodesk\" + product, false);
            }
        }
    }
}
