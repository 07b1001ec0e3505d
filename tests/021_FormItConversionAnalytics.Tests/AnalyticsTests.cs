/*
 * Checks the analytics logger end to end. Each test calls logEvent or logException, and
 * ReceivePost takes the single HTTP request that reaches a local HttpListener and returns its
 * parsed query string. The constructor finds a free loopback port, starts the listener on it and
 * points CollectUrl there before any event is logged. Dispose closes the listener.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Web;
using FormItConversionAnalytics;
using Xunit;

namespace FormItConversionAnalytics.Tests
{
    /// <summary>
    /// Events are posted to a collect endpoint on 127.0.0.1 (the CollectUrl setting), where an
    /// HttpListener reads the query the code builds.
    /// </summary>
    public class AnalyticsTests : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();

        public AnalyticsTests()
        {
            // Binding a TcpListener to port 0 lets the system choose a free port, which is read
            // back and released so HttpListener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            FormItAddInAnalytics.CollectUrl = "http://127.0.0.1:" + port + "/collect";
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        private NameValueCollection ReceivePost()
        {
            var pending = m_listener.GetContextAsync();
            // The wait is capped at ten seconds, so a logger that never posts fails the test
            // instead of hanging it.
            Assert.True(pending.Wait(TimeSpan.FromSeconds(10)), "no event reached the collect endpoint");
            HttpListenerContext context = pending.Result;
            Assert.Equal("POST", context.Request.HttpMethod);
            Assert.Equal("/collect", context.Request.Url.AbsolutePath);
            // The fields travel in the URL query, not the body. ParseQueryString decodes them, so
            // "a&b = c" arrives whole only when the ampersand and spaces were escaped.
            NameValueCollection query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            context.Response.StatusCode = 200;
            // Closing the response lets the logger's request complete.
            context.Response.Close();
            return query;
        }

        [Fact]
        public void LogEvent_PostsCategoryActionLabelAndValue()
        {
            FormItAddInAnalytics.logEvent(FormItAddInAnalytics.EventCategoryTypes.UserEvent, FormItAddInAnalytics.EventActionTypes.Import, "a&b = c", "3");
            NameValueCollection q = ReceivePost();
            Assert.Equal("1", q["v"]);
            Assert.Equal("event", q["t"]);
            Assert.Equal("RCE", q["an"]);
            Assert.True(Guid.TryParse(q["cid"], out _));
            Assert.Equal("UserEvent", q["ec"]);
            Assert.Equal("Import", q["ea"]);
            Assert.Equal("a&b = c", q["el"]);
            Assert.Equal("3", q["ev"]);
        }

        [Fact]
        public void LogException_PostsMessageFrameLineAndFrameCount()
        {
            Exception caught;
            try
            {
                throw new InvalidOperationException("conversion broke");
            }
            catch (Exception e)
            {
                caught = e;
            }
            FormItAddInAnalytics.logException(caught);
            NameValueCollection q = ReceivePost();
            // For an exception, the label is the message, then " :: " and frame details with a
            // line number. ev is the frame count, which is 1 here because the throw and catch are
            // in one method.
            Assert.Equal("ConvertFileException", q["ec"]);
            Assert.Equal("Exception", q["ea"]);
            Assert.StartsWith("conversion broke :: ", q["el"]);
            Assert.Contains(" :: Line - ", q["el"]);
            Assert.Equal("1", q["ev"]);
        }
    }
}
