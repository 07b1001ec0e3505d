/*
 * Drives the sentiment SDK end to end against a local EngagementServer. APPDATA is redirected once
 * per process to a fresh temp folder. Each test instance starts its own server and rewrites
 * Config.json to point the SDK at it. A test initializes a SentimentAPI, sends commands and waits
 * in AwaitSurvey for the callback, then checks the survey fields or the events the server
 * recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using EngagementService;
using Newtonsoft.Json;
using SentimentSDK;
using Xunit;

namespace SentimentSDK.Tests
{
    public class SentimentApiTests : IDisposable
    {
        // The SDK reads Config.json and writes its logs under %APPDATA%/Autodesk/SentimentSDK/.
        private static readonly string AppData = Path.Combine(Path.GetTempPath(), "sentiment-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs once, before the first instance, so APPDATA already names the temp folder when any
        /// SDK call is made; the variable is process-wide.
        /// </summary>
        static SentimentApiTests()
        {
            Environment.SetEnvironmentVariable("APPDATA", AppData);
        }

        /// <summary>
        /// Its Port and URLs are read after Start to build the configuration, so the addresses
        /// follow whatever the server reports.
        /// </summary>
        private readonly EngagementServer _server = new EngagementServer(0, new[] { "HEARTBEAT" });
        /// <summary>
        /// Only the first survey is kept: TrySetResult returns false instead of throwing when the
        /// task is already complete.
        /// </summary>
        private readonly TaskCompletionSource<SurveyInfo> _survey = new TaskCompletionSource<SurveyInfo>();

        /// <summary>
        /// xUnit makes one instance per test, so every test gets a new server. Config.json sits at
        /// one shared path and is overwritten each time, which works because xUnit runs one class's
        /// tests one after another.
        /// </summary>
        public SentimentApiTests()
        {
            _server.Start();
            var dir = Path.Combine(AppData, "Autodesk", "SentimentSDK");
            Directory.CreateDirectory(dir);
            var config = new Config
            {
                Logging = new LogConfig
                {
                    LogRootDirectory = Path.Combine(AppData, "Logs" + _server.Port) + "/",
                    LogOutputTemplate = "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}"
                },
                GainsightUrl = _server.GainsightUrl,
                AutodeskUrl = _server.AutodeskUrl,
                FeedbackUrl = _server.FeedbackUrl
            };
            File.WriteAllText(Path.Combine(dir, "Config.json"), JsonConvert.SerializeObject(config));
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private SentimentAPI Start(BuildEnvironment env, string token)
        {
            var api = new SentimentAPI();
            api.Initialize(info => _survey.TrySetResult(info), "SAMPLEAPP", "user01",
                           new ProductInfo { ProductName = "SampleApp", Build = "1.0", Language = "en-US" }, env, token);
            return api;
        }

        private SurveyInfo AwaitSurvey()
        {
            // Wait returns false after 90 seconds without a callback, failing here with the
            // message; once it passes, Result returns at once.
            Assert.True(_survey.Task.Wait(TimeSpan.FromSeconds(90)), "no survey callback");
            return _survey.Task.Result;
        }

        [Fact]
        public void Initialize_Command_Peek_ShowsTheSurvey()
        {
            var api = Start(BuildEnvironment.Staging, "");
            api.OnCommand("HEARTBEAT", new Dictionary<string, string>());

            var survey = AwaitSurvey();
            Assert.Equal(_server.FeedbackUrl + "?prodId=<PRODUCT_KEY_SAMPLEAPP>", survey.SurveyURL);
            Assert.Contains("aptrinsic('initWithExternalState', '<PRODUCT_KEY_SAMPLEAPP>-", survey.SurveyScript);
            Assert.Contains("', 'ai-1');", survey.SurveyScript);
            Assert.True(api.HasValidEngagement());
        }

        [Fact]
        public void EventOutsideTheAllowedList_IsNotSent()
        {
            var api = Start(BuildEnvironment.Staging, "");
            api.OnCommand("NOT_LISTED", new Dictionary<string, string>());
            api.OnCommand("HEARTBEAT", new Dictionary<string, string>());

            AwaitSurvey();
            // Waiting for the survey first lets the HEARTBEAT go through before the list is
            // checked; the list must hold exactly that one event, so NOT_LISTED never reached the
            // server.
            Assert.Equal(new[] { "HEARTBEAT" }, _server.ReceivedEvents);
        }

        [Fact]
        public void WithToken_AllowedListComesFromTheConfigurationService()
        {
            var api = Start(BuildEnvironment.Production, "token-1");
            api.OnCommand("HEARTBEAT", new Dictionary<string, string>());

            var survey = AwaitSurvey();
            // With a Production build and a token the expected prodId carries a -4 suffix, unlike
            // the Staging cases.
            Assert.Equal(_server.FeedbackUrl + "?prodId=<PRODUCT_KEY_SAMPLEAPP>-4", survey.SurveyURL);
        }

        [Fact]
        public void EventSentWhileTheAllowedListIsFetched_IsSentOnceItArrives()
        {
            var configPath = Path.Combine(AppData, "Autodesk", "SentimentSDK", "Config.json");
            var config = JsonConvert.DeserializeObject<Config>(File.ReadAllText(configPath));
            // Points the configuration service at a path on the server's base address that the
            // HttpListener below answers instead, so the test decides when the reply arrives.
            config.AutodeskUrl = _server.BaseUrl + "held/";
            File.WriteAllText(configPath, JsonConvert.SerializeObject(config));
            using (var held = new HttpListener())
            {
                // This configuration service answers only after the event has been sent.
                held.Prefixes.Add(config.AutodeskUrl);
                held.Start();
                // Listening starts before Start so the SDK's first configuration request is
                // captured rather than missed.
                var request = held.GetContextAsync();
                var api = Start(BuildEnvironment.Production, "token-1");
                Assert.True(request.Wait(TimeSpan.FromSeconds(90)), "no configuration request");
                api.OnCommand("HEARTBEAT", new Dictionary<string, string>());

                // The reply is a JSON array naming HEARTBEAT; closing the response delivers it,
                // and the survey is then expected to follow.
                var body = Encoding.UTF8.GetBytes("[\"HEARTBEAT\"]");
                request.Result.Response.OutputStream.Write(body, 0, body.Length);
                request.Result.Response.Close();
                AwaitSurvey();
            }
        }

        [Fact]
        public void ConfigWithoutLogging_KeepsItsAddresses()
        {
            // An anonymous object serializes only the three URLs, so this Config.json has no
            // Logging section at all.
            File.WriteAllText(Path.Combine(AppData, "Autodesk", "SentimentSDK", "Config.json"), JsonConvert.SerializeObject(
                new { GainsightUrl = _server.GainsightUrl, AutodeskUrl = _server.AutodeskUrl, FeedbackUrl = _server.FeedbackUrl }));
            var api = Start(BuildEnvironment.Staging, "");
            api.OnCommand("HEARTBEAT", new Dictionary<string, string>());

            var survey = AwaitSurvey();
            Assert.Equal(_server.FeedbackUrl + "?prodId=<PRODUCT_KEY_SAMPLEAPP>", survey.SurveyURL);
        }
    }
}
