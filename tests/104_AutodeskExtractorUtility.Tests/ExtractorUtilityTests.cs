/*
 * Exercises the extractor utility's command-line options, named-pipe messaging, index-file
 * reading, exception hashing and progress counting. Options are printed with the "C" format, split
 * back into -name="value" tokens, rebuilt by BuildFrom and compared through their "N" format. The
 * pipe tests pair an IPCServer and an IPCClient on a fresh pipe name. Each side hands the lines it
 * receives to a BlockingQueue, so the test thread can wait for the event callbacks with a timeout.
 * The index tests write JSON to the temp folder and delete it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Autodesk.ExtractorUtility;
using Xunit;

namespace ExtractorUtility.Tests
{
    public class ExtractorUtilityTests
    {
        /// <summary>Splits a command line into its -name="value" arguments, as the started process gets them.</summary>
        static string[] SplitCommandLine(string commandLine)
        {
            // The pattern takes a dash, a word and a double-quoted value with no inner quote, so
            // "C:\out dir" stays one token despite its space. Text outside such tokens is dropped.
            return Regex.Matches(commandLine, "-\\w+=\"[^\"]*\"").Cast<Match>().Select(m => m.Value).ToArray();
        }

        [Fact]
        public void OptionsRoundTripThroughTheCommandLine()
        {
            var options = new ConvertionOptions
            {
                outdir = "C:\\out dir",
                bubbleid = "bubble-7",
                svf = false,
                ProcessNum = 3,
                CurrentEnv = EnvironmentCode.Prod,
                RvtPath = "C:\\models\\a.rvt",
            };

            // The tokens from the "C" rendering are the arguments BuildFrom would receive from a
            // started process.
            var built = ConvertionOptions.BuildFrom(SplitCommandLine(options.ToString("C")));

            // Comparing the "N" renderings checks every printed field at once. The asserts below
            // pin the false bool, the path with a space and the enum, which a lossy round trip
            // would change.
            Assert.Equal(options.ToString("N"), built.ToString("N"));
            Assert.False(built.svf);
            Assert.Equal("C:\\out dir", built.outdir);
            Assert.Equal(EnvironmentCode.Prod, built.CurrentEnv);
        }

        [Fact]
        public void BuildFromSkipsBadValuesAndKeepsTheFirstOfARepeatedKey()
        {
            // The test expects "yes" to parse as true and the second ProcessNum to be ignored.
            // "--taskid t1" should be read as a separate key and value, and "/dwfx" as a set flag.
            var built = ConvertionOptions.BuildFrom(new[] { "-svf=yes", "-ProcessNum=2", "-ProcessNum=5", "--taskid", "t1", "/dwfx" });

            Assert.True(built.svf);
            Assert.Equal(2, built.ProcessNum);
            Assert.Equal("t1", built.taskid);
            Assert.True(built.dwfx);
            // An empty argument array yields null, not options with default values.
            Assert.Null(ConvertionOptions.BuildFrom(new string[0]));
        }

        [Fact]
        public void ServerAndClientExchangeJsonMessagesOverANamedPipe()
        {
            // A fresh GUID in the pipe name keeps tests that run at the same time from sharing a
            // pipe.
            string pipe = "ext_test_" + Guid.NewGuid().ToString("N");
            var atServer = new BlockingQueue();
            var atClient = new BlockingQueue();
            using (var server = new IPCServer(pipe))
            {
                // The handlers fire on the pipe's own threads, so lines are queued here and taken
                // on the test thread.
                server.OnMessageReceived += (s, line) => atServer.Add(line);
                using (var client = new IPCClient(pipe))
                {
                    client.OnMessageReceived += (s, line) => atClient.Add(line);

                    var job = new SubmitJobMsg { Output = "out", IndexJsonFile = "index.json" };
                    client.SendMessage(MessageFactory.ToJson(job));
                    // MessageFactory must restore the concrete SubmitJobMsg type from the JSON
                    // line, not a base message.
                    var received = Assert.IsType<SubmitJobMsg>(MessageFactory.FromJson(atServer.Take()));
                    Assert.Equal("index.json", received.IndexJsonFile);

                    // MessageFactory.Error is expected to build a StatusReportMsg that carries the
                    // given code and an ERROR status.
                    server.SendMessage(MessageFactory.ToJson(MessageFactory.Error("bad file", ErrorCodes.ReadError)));
                    var report = Assert.IsType<StatusReportMsg>(MessageFactory.FromJson(atClient.Take()));
                    Assert.Equal(ErrorCodes.ReadError, report.ErrorCode);
                    Assert.Equal(ConvertorStatus.ERROR, report.Code);
                }
            }
        }

        [Fact]
        public void AMessageSentBeforeTheClientConnectsReachesIt()
        {
            string pipe = "ext_test_" + Guid.NewGuid().ToString("N");
            var atClient = new BlockingQueue();
            using (var server = new IPCServer(pipe))
            {
                // The send runs on another task because it may block until a client connects. The
                // sleep lets it start before the client exists.
                var send = System.Threading.Tasks.Task.Run(() => server.SendMessage(MessageFactory.ToJson(MessageFactory.Error("early", ErrorCodes.ReadError))));
                Thread.Sleep(500);
                using (var client = new IPCClient(pipe))
                {
                    client.OnMessageReceived += (s, line) => atClient.Add(line);
                    // Once the client connects, the send must return within 10 s, and the line
                    // queued before the connection must still arrive.
                    Assert.True(send.Wait(10000), "the send did not return");
                    Assert.Equal("early", Assert.IsType<StatusReportMsg>(MessageFactory.FromJson(atClient.Take())).Message);
                }
            }
        }

        /// <summary>
        /// Throwing from one fixed site gives every call the same stack trace, so the two
        /// exceptions differ only as instances.
        /// </summary>
        static Exception ThrowAndCatch()
        {
            try { throw new InvalidOperationException("x"); }
            catch (Exception e) { return e; }
        }

        [Fact]
        public void ExceptionsThrownFromTheSamePlaceHaveTheSameStackTraceHash()
        {
            // The hashes must match across distinct exception objects, so the hash must come from
            // the trace, not from the object.
            Assert.Equal(ThrowAndCatch().GetStackTraceHashCode(), ThrowAndCatch().GetStackTraceHashCode());
        }

        class BlockingQueue
        {
            readonly System.Collections.Concurrent.BlockingCollection<string> items = new System.Collections.Concurrent.BlockingCollection<string>();
            public void Add(string item) { items.Add(item); }
            public string Take()
            {
                // TryTake waits up to 10 s; a timeout fails the test instead of hanging it.
                Assert.True(items.TryTake(out string item, 10000), "no message arrived");
                return item;
            }
        }

        [Fact]
        public void LoadFromReadsJobSettingsAndItsFolderBecomesTheTranslationRoot()
        {
            string dir = Path.Combine(Path.GetTempPath(), "idx_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "model"));
            string path = Path.Combine(dir, "index.json");
            // svf is an object entry with advanced options, while dwfx is a plain string.
            // direct_params also sets quality, and the asserts expect the svf advanced "high" to
            // win over it, while "mode" comes only from direct_params.
            File.WriteAllText(path, @"{ ""metadata"": { ""parameters"": {
                ""derivative_type"": {
                    ""export"": { ""to"": [ ""dwfx"", { ""type"": ""svf"", ""advanced"": { ""quality"": ""high"" } } ] },
                    ""3dviewing"": { ""view_ids"": [ [1, 5], 7 ], ""view_unique_ids"": [ ""u-1"" ] },
                    ""properties_data"": { ""pdb"": false, ""aim"": false }
                },
                ""direct_params"": { ""quality"": ""low"", ""mode"": ""fast"" } } } }");
            try
            {
                var index = IndexJson.LoadFrom(path);

                // The format lookup is expected to ignore case, so "SVF" matches the "svf" entry.
                Assert.True(index.IsExportFormatEnabled("SVF"));
                Assert.True(index.IsExportFormatEnabled("dwfx"));
                Assert.False(index.IsExportFormatEnabled("fbx"));
                Assert.Equal("high", index.ExportOption("quality"));
                Assert.Equal("fast", index.ExportOption("mode"));
                Assert.True(index.Has3DViewing);
                Assert.False(index.Has2DViewing);
                // With both pdb and aim set to false, the storage type is None.
                Assert.Equal(PropertyDbStorageType.None, index.PropertyDbStorageType);
                // A [high, low] pair combines as high * 2^32 + low, so [1, 5] gives 4294967296 + 5
                // = 4294967301. The plain 7 stays 7, and the unique ids follow as strings.
                Assert.Equal(new object[] { 4294967301L, 7L, "u-1" }, index.Selected3DViewIdsToExport.Select(id => id.Id).ToArray());
                // The model sits in a subfolder of the index file's folder, and the root
                // translation folder is expected to be the folder that holds index.json.
                Assert.Equal(dir, FileSystem.GetRootTranslationFolder(Path.Combine(dir, "model", "a.rvt"), index.FilePath));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AViewIdWhoseLowPartHasItsTopBitSetKeepsItsHighPart()
        {
            string path = Path.Combine(Path.GetTempPath(), "idx_" + Guid.NewGuid().ToString("N") + ".json");
            // A low part of -1 must be read as the unsigned 4294967295: 1 * 4294967296 +
            // 4294967295 = 8589934591, the value asserted below. Adding a sign-extended -1 would
            // give 4294967295 instead.
            File.WriteAllText(path, @"{ ""metadata"": { ""parameters"": { ""derivative_type"": { ""3dviewing"": { ""view_ids"": [ [1, -1] ] } } } } }");
            try
            {
                Assert.Equal(new object[] { 8589934591L }, IndexJson.LoadFrom(path).Selected3DViewIdsToExport.Select(id => id.Id).ToArray());
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// ReportProgress records each report instead of sending it, so the counters and the
        /// forwarded reports can be checked together.
        /// </summary>
        class RecordingConvertor : Convertor
        {
            public readonly List<StatusReportMsg> Reports = new List<StatusReportMsg>();
            public override void Start() { }
            public override void Stop() { }
            protected override void ReportProgress(StatusReportMsg report) { Reports.Add(report); }
        }

        [Fact]
        public void ConvertorCountsPartsWithoutErrorAsSuccessAndLeavesGraphReportsUncounted()
        {
            var convertor = new RecordingConvertor();
            // A part completion with no error counts as a success, and its key/value pair is
            // expected on the forwarded report.
            convertor.ReportPartComplete("a.svf", new KeyValuePair<string, string>("k", "v"));
            convertor.ReportPartStatusChanged(MessageFactory.Error("failed", ErrorCodes.WriteError));
            // This "DSM_graph" report carries an error code but is expected to change neither
            // counter while still being forwarded. The result is three reports, one success and
            // one failure.
            convertor.ReportPartStatusChanged(new StatusReportMsg { Message = "DSM_graph", ErrorCode = ErrorCodes.InternalError });

            Assert.Equal(1UL, convertor.SuccessJobs);
            Assert.Equal(1UL, convertor.FailJobs);
            Assert.Equal(3, convertor.Reports.Count);
            Assert.Equal("v", convertor.Reports[0]["k"]);
        }
    }
}
