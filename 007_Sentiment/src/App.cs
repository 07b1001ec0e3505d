using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;

using SentimentSDK;

namespace Sentiment
{
    public partial class App : Application
    {
        /// <summary>
        /// The SDK instance lives for the whole process; surveyCallback and the heartbeat both go
        /// through it.
        /// </summary>
        private readonly SentimentAPI m_sentimentUtil = new SentimentAPI();
        private MainWindow m_mWindow;
        private Timer m_timer;

        private void main(object sender, StartupEventArgs e)
        {
            try
            {
                /* Expected Example Inputs
                 * 
                 *  "pline=ADPSDKSurveyTest", "pname=ADPSDKSurveyTest", "timeout=30",
                   "uid=TestUserAccount01234567890123456789", "bldid=SurveySDK_Cplusplus_TestApp_v20.3.0.0",
                   "lmodel=Rental", "lusage=Commercial", "env=Staging"] 
                 * 
                */
                Dictionary<string, string> arguments = parseArguments(e.Args);

                // Throws on any unlisted env string, which lands in the catch below and shuts the
                // app down.
                BuildEnvironment environment = parseEnvironment(arguments);
                if (environment != BuildEnvironment.Production)
                {
                    arguments["token"] = "";    // prevent possible leakage of authentication token to non-production environments
                }
                // Every key read here exists because parseArguments seeds them all, so no lookup
                // can throw KeyNotFoundException.
                m_sentimentUtil.Initialize(
                                    surveyCallback,
                                    arguments["pline"],
                                    arguments["uid"],
                                    getProductInfo(
                                        arguments["sessid"],
                                        arguments["pname"],
                                        arguments["bldid"],
                                        arguments["lmodel"],
                                        arguments["lusage"],
                                        arguments["lng"]),
                                    environment,
                                    arguments["token"]);

                m_sentimentUtil.OnCommand(arguments["command"], new Dictionary<string, string>()); // heartbeat

                // Throws FormatException or OverflowException for a non-numeric or negative
                // timeout, ending in Shutdown; zero means the window never times out.
                m_mWindow = new MainWindow(Convert.ToUInt32(arguments["timeout"]), arguments["cache"]);
                m_mWindow.DestroyMe += destroyWindow;

                // If no engagement stops this timer first, it closes the window after 10 seconds.
                // It repeats, so a second tick would find m_mWindow null.
                m_timer = new Timer();
                m_timer.Interval = 10000;   // check for a valid engagement this long after starting up
                m_timer.Elapsed += destroyWindow;
                m_timer.AutoReset = true;
                m_timer.Enabled = true;

            }
            catch
            {
                // Any bad argument or SDK failure ends the process before a window or timer
                // exists.
                Shutdown();
            }
        }

        private Dictionary<string, string> parseArguments(string[] args)
        {
            /* Build a dictionary of known arguments.
             * 
             * All arguments have a hardcoded default value, and all emptry strings are
             * considered invalid, except for arguments in the allowedEmptyArguments set.
             * Arguments that do not appear in args do not cause error. Arguments that appear
             * in args continuously overwrite the default value. When all args are process,
             * any argument hasn't got a custom value will be set to the default value.
             * 
             * Please follow this simple rule to make things easy: only append new custom
             * arguments at the end of the default dict. Once some arguments have been
             * published, we can only append new ones.
             */
            Dictionary<string, string> arguments = new Dictionary<string, string>()
            {
                {"pline", ""},
                {"pname", ""},
                {"sessid", ""},
                {"lmodel", ""},
                {"lusage", ""},
                {"lng", "en-US"}, // default to en-US for the sake of non localized programs
                {"uid", ""},
                {"bldid", ""},
                {"env", ""},
                {"token",""}, // This argument is newly added for SSO enablement
                {"timeout", "30"},
                {"cache", ""},  // Survey cache folder
                {"command", ""},  // An existing legacy survey event that can be used by dev team for testing this module without updating their program code.
            };

            foreach (string argument in args)
            {
                // Arguments without '=' are ignored; "a=b=c" gives key "a" and value "b=c".
                int offsetSep = argument.IndexOf('=');
                if (offsetSep >= 0)
                {
                    // Keys are lowercased but values keep their case, so "ENV=Staging" works while
                    // "env=staging" fails parseEnvironment.
                    string key = argument.Substring(0, offsetSep).ToLower(); // consider only first '=' as separator
                    string value = argument.Substring(offsetSep + 1);

                    // Unknown keys are dropped silently; a repeated key keeps the last value.
                    if (arguments.ContainsKey(key)) // proceed if supported argument
                    {
                        arguments[key] = value;
                    }
                }
            }

            // Doing a reciprocal check on the values of allowed arguments to avoid empty values being passed
            HashSet<string> allowedEmptyArguments = new HashSet<string>()
            {
                "lmodel", "lusage", // pre sales server will send empty as license model/usage
            };
            // Runs after all overrides, so an explicit "pline=" is rejected just like a missing
            // pline.
            if (arguments.Any(x => x.Value.Length == 0 && !allowedEmptyArguments.Contains(x.Key)))
            {
                throw new ArgumentException();
            }

            return arguments;
        }

        private BuildEnvironment parseEnvironment(Dictionary<string, string> input)
        {
            string envStr = input["env"];
            // Matching is case-sensitive and exact; "production" is rejected.
            switch (envStr)
            {
                case "Unknown": return BuildEnvironment.Unknown;
                case "Production": return BuildEnvironment.Production;
                case "Staging": return BuildEnvironment.Staging;
                case "Development": return BuildEnvironment.Development;
                case "Integration": return BuildEnvironment.Integration;
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// Reached from the startup timer's thread or the window's own timeout; the handler is
        /// removed first so one window is closed only once.
        /// </summary>
        private void destroyWindow(object sender, EventArgs ea)
        {
            m_mWindow.DestroyMe -= destroyWindow;
            if (m_mWindow.Dispatcher.CheckAccess())
            {
                m_mWindow.Close();
            }
            else
            {
                // Timer callbacks run on pool threads, so Close has to be marshalled onto the
                // window's dispatcher.
                m_mWindow.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(m_mWindow.Close));
            }
            m_mWindow = null;
        }

        private void surveyCallback(SurveyInfo surveyData)
        {
            // Only the first survey is shown; later callbacks are ignored once m_surveyData is
            // set.
            if (surveyData == null || m_mWindow.m_surveyData != null || !m_sentimentUtil.HasValidEngagement())
                return; // nothing to display

            // Stopping the startup timer here keeps it from closing a window that is about to show
            // a survey.
            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer.Dispose();
            }

            m_mWindow.m_surveyData = surveyData;

            if (m_mWindow.Dispatcher.CheckAccess())
            {
                m_mWindow.InitBrowser();
            }
            else
            {
                m_mWindow.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(m_mWindow.InitBrowser));
            }
        }

        private void sendSentimentEvent(string command, Dictionary<string, string> customProps = null)
        {
            if (customProps == null)
                customProps = new Dictionary<string, string>();
            m_sentimentUtil.OnCommand(command, customProps);
        }

        private ProductInfo getProductInfo(string sessionId, string productName, string build, string licenseModel, string licenseUsage, string userLanguage)
        {
            ProductInfo productInfo = new ProductInfo
            {
                AdpSessionId = sessionId,
                ProductName = productName,
                Build = build,
                LicenseModel = licenseModel,
                LicenseUsage = licenseUsage,
                Language = userLanguage
            };
            return productInfo;
        }
    }
}
