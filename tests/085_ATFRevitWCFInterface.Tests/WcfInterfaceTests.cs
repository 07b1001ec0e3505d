/*
 * xUnit checks on the interface library: a TranslationInfo is written to a file and read back
 * through XmlStringSerializer, XML carrying a DTD is expected to fail, timeout strings are parsed
 * as whole seconds, the pipe URL is built from the assembly's file version, and a language is
 * looked up by folder name or LCID. Each test that touches disk uses a fresh GUID-named temp path
 * and removes it in a finally block, so tests share no files.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using ATFRevitWCFInterface;
using Xunit;

namespace ATFRevitWCFInterface.Tests
{
    public class WcfInterfaceTests
    {
        [Fact]
        public void TranslationInfoIsWrittenAsUtf16XmlAndReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // A non-ASCII character in Snapshot and markup-like text in ModelingSettings check
                // that both survive the round trip as plain strings.
                var info = new TranslationInfo { ClientVersion = 7, RevitAsmVersion = 229, Snapshot = "snäp", ModelingSettings = "<s/>" };
                XmlStringSerializer.WriteToFile(info, file);

                byte[] bytes = File.ReadAllBytes(file);
                // 0xFF 0xFE is the UTF-16 little-endian byte order mark, so the file is expected
                // in Encoding.Unicode rather than UTF-8.
                Assert.Equal(new byte[] { 0xFF, 0xFE }, new[] { bytes[0], bytes[1] });
                string text = File.ReadAllText(file, Encoding.Unicode);
                Assert.Contains("encoding=\"utf-16\"", text);

                var back = XmlStringSerializer.FromXmlString<TranslationInfo>(text);
                Assert.Equal(7, back.ClientVersion);
                Assert.Equal(229, back.RevitAsmVersion);
                Assert.Equal("snäp", back.Snapshot);
                Assert.Equal("<s/>", back.ModelingSettings);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void XmlWithDtdIsRefused()
        {
            string xml = "<?xml version=\"1.0\"?><!DOCTYPE IdWithName [<!ENTITY e \"x\">]><IdWithName><Name>&e;</Name></IdWithName>";
            // The internal entity must not be expanded: the XmlException from the reader arrives
            // wrapped in an InvalidOperationException, which the next line checks.
            var ex = Assert.Throws<InvalidOperationException>(() => XmlStringSerializer.FromXmlString<IdWithName>(xml));
            Assert.IsType<XmlException>(ex.InnerException);
        }

        [Fact]
        public void TimeSpanIsSecondsAndZeroMeansOperationTimeout()
        {
            Assert.Equal(TimeSpan.FromSeconds(90), Utilities.ValidateTimeSpan("90"));
            Assert.Equal(WcfCommon.OperationTimeout, Utilities.ValidateTimeSpan("0"));
            // A TimeSpan-style "00:01:30" is expected to be refused, so the value must be a plain
            // count of seconds.
            Assert.Throws<ArgumentOutOfRangeException>(() => Utilities.ValidateTimeSpan("00:01:30"));
        }

        [Fact]
        public void UrlNamesTheYearVersionOfTheInterfaceAssembly()
        {
            var fileVersion = new Version(((System.Reflection.AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(
                typeof(WcfCommon).Assembly, typeof(System.Reflection.AssemblyFileVersionAttribute))).Version);
            // Example: a file version 23.x gives Version.Major 2023 and a URL ending in /2023/.
            Assert.Equal(fileVersion.Major + 2000, WcfCommon.Version.Major);
            Assert.Equal("net.pipe://localhost/ATFRevitBroker/" + (fileVersion.Major + 2000) + "/", WcfCommon.Url);
        }

        [Fact]
        public void LanguageIsFoundByInstalledFolderNameOrLcid()
        {
            string rce = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(rce, "de-DE"));
            try
            {
                // The lookup ignores case against the installed de-DE folder, and LCID 1031 names
                // the same culture; fr-FR has no folder, so null.
                Assert.Equal(1031, Utilities.FindLanguage(rce, "DE-de"));
                Assert.Equal(1031, Utilities.FindLanguage(rce, "1031"));
                Assert.Null(Utilities.FindLanguage(rce, "fr-FR"));
                Assert.Null(Utilities.ValidateLCID("abc"));
            }
            finally
            {
                Directory.Delete(rce, true);
            }
        }
    }
}
