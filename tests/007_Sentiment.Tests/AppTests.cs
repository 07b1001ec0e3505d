/*
 * Methods of Sentiment.App and Sentiment.HostObject are called by reflection through Call, on
 * objects created without running their constructors. WpfTypeShim is installed once in the static
 * constructor so these WPF types can load. The tests check how parseArguments builds its
 * dictionary, that parseEnvironment matches names exactly, and that launchBrowser does not open a
 * file URI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using SentimentSDK;
using Xunit;

namespace Sentiment.Tests
{
    // App and HostObject are WPF classes; under Mono (no WPF) WpfTypeShim lets them load, and their
    // own code runs on an object made without running WPF constructors.
    public class AppTests
    {
        static AppTests()
        {
            WpfTypeShim.Resolver.Install();
        }

        private static object Call(string typeName, string method, params object[] args)
        {
            // The type is looked up in the Sentiment assembly, and the true flag makes a wrong
            // name throw at once instead of returning null.
            var type = Type.GetType(typeName + ", Sentiment", true);
            // No constructor runs and every field keeps its default value, so only code that does
            // not depend on constructor state can be tested this way.
            var target = FormatterServices.GetUninitializedObject(type);
            try
            {
                // The method is found by name alone, whether public or not; the arguments are
                // passed through as given.
                return type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // The method's own exception is rethrown so that Assert.Throws sees, for example,
                // the ArgumentException and not the reflection wrapper.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Together these nine arguments are complete: removing any one of them, as the next test
        /// does with command, is expected to throw.
        /// </summary>
        private static readonly string[] FullArguments =
        {
            "pline=SAMPLEAPP", "pname=SampleApp", "sessid=S1", "uid=user01", "bldid=1.0", "env=Staging",
            "token=T", "cache=http://127.0.0.1/", "command=HEARTBEAT"
        };

        [Fact]
        public void ParseArguments_ReadsKeyValuePairs()
        {
            // The nine full arguments plus timeout and lmodel give 11 of the 13 expected entries;
            // lng and one entry the test does not name make up the rest, while extra and noequals
            // add nothing.
            var args = new List<string>(FullArguments) { "TIMEOUT=5", "lmodel=", "extra=1", "noequals", "bldid=2.0=b" };

            // The string array is wrapped in object[] so it reaches the method as one argument;
            // passed bare, it would be spread into the params array as fourteen separate
            // arguments.
            var parsed = (Dictionary<string, string>)Call("Sentiment.App", "parseArguments", new object[] { args.ToArray() });

            Assert.Equal("5", parsed["timeout"]);         // keys are case-insensitive
            Assert.Equal("2.0=b", parsed["bldid"]);       // the last one wins, split at the first '='
            Assert.Equal("en-US", parsed["lng"]);         // default
            Assert.Equal("", parsed["lmodel"]);           // may be empty
            Assert.False(parsed.ContainsKey("extra"));
            Assert.Equal(13, parsed.Count);
        }

        [Fact]
        public void ParseArguments_RejectsAMissingArgument()
        {
            var args = Array.FindAll(FullArguments, a => !a.StartsWith("command="));

            Assert.Throws<ArgumentException>(() => Call("Sentiment.App", "parseArguments", new object[] { args }));
        }

        [Fact]
        public void ParseEnvironment_IsCaseSensitive()
        {
            var input = new Dictionary<string, string> { { "env", "Development" } };
            // "Development" matches the enum member's spelling exactly; "production" differs only
            // in case and is expected to throw.
            Assert.Equal(BuildEnvironment.Development, Call("Sentiment.App", "parseEnvironment", input));

            input["env"] = "production";
            Assert.Throws<ArgumentException>(() => Call("Sentiment.App", "parseEnvironment", input));
        }

        [Fact]
        public void LaunchBrowser_RefusesANonHttpScheme()
        {
            var dir = Path.Combine(Path.GetTempPath(), "sentiment-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var marker = Path.Combine(dir, "ran");
            var script = Path.Combine(dir, "open.sh");
            // If the script ever runs, it creates the marker file.
            File.WriteAllText(script, "#!/bin/sh\ntouch '" + marker + "'\n");
            File.SetAttributes(script, FileAttributes.Normal);
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();

            Call("Sentiment.HostObject", "launchBrowser", new Uri(script).AbsoluteUri, false);

            // The pause gives any process that was started time to create the marker before its
            // absence is checked.
            Thread.Sleep(300);
            Assert.False(File.Exists(marker));
        }
    }
}
