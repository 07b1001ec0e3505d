using Autodesk.CoordinationModelDB;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Threading;

namespace Autodesk.CoordinationModelUI.LinksManagement
{
    /// <summary>
    /// Represents a class that enables two-way interoperability between the HTML page and the current Revit add-in.
    /// This is the interop for visual document selection which supports folder-, file- and view- level selection.
    /// </summary>
    public class BIM360ModelBrowserInterop
    {
        /// <summary>
        /// The embedded view data defined from the user selection.
        /// </summary>
        public ViewData ViewData { get; set; }
        /// <summary>
        /// The embedded view data full url defined from the user selection.
        /// </summary>
        public string FullUrl { get; set; }
        /// <summary>
        /// The last selected path from user to show as default next opening
        /// </summary>
        public static string LastPath { get; private set; } = "";

        private BIM360ModelBrowser _browser;
        private string _language;
        private Document _document;

        /// <summary>
        /// The maping for json options to Supported Navisworks options
        /// </summary>
        public static Dictionary<NavisworksLinkPositionType, string> PositioningOptionsLabels =
            new Dictionary<NavisworksLinkPositionType, string>()
            {
                {
                    NavisworksLinkPositionType.OriginToOrigin,
                    Properties.Resources.String_OriginToOriginPositioningText
                },
                {
                    NavisworksLinkPositionType.SharedCoordinates,
                    Properties.Resources.String_SharedPositioningText
                },
            };

        /// <summary>
        /// Constructs the Interop Object for Model Browser.
        /// </summary>
        /// <param name="browser">The browser main window.</param>
        /// <param name="doc">The Revit document.</param>
        /// <param name="language">The selected display language.</param>
        public BIM360ModelBrowserInterop(BIM360ModelBrowser browser, Document doc, string language)
        {
            // A missing or expired login first gets one refresh attempt; only when that also fails
            // is the dialog abandoned.
            if (!Authenticator.IsLoginValid())
            {
                if (!Authenticator.EnsureValidToken())
                {
                    // Callers must catch this to treat a failed login as a user cancel rather than
                    // an error.
                    throw new CancelUIException();
                }
            }

            // Preserve the UI culture. Otherwise, depending on the system, it might be changed unexpectedly by CefSharp.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture;
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture;

            _browser = browser;
            _document = doc;
            // A null or empty language falls back to "en", so the page always receives a language
            // code.
            _language = !string.IsNullOrEmpty(language) ? language : "en";
        }

        /// <summary>
        /// Handles the OK button clicked event.
        /// </summary>
        /// <param name="viewDataJson">The current view JSON serialized data object.</param>
        /// <returns>The JSON serialized value if any, an empty JSON otherwise.</returns>
        public string OnOk(string viewDataJson)
        {
            // An empty payload is answered with an empty JSON object and leaves the dialog open
            // and the previous selection untouched.
            if (string.IsNullOrEmpty(viewDataJson))
            {
                return "{}";
            }

            try
            {
                // Deserialization replaces any earlier selection; malformed JSON is reported back
                // to the page as an error and the dialog stays open.
                this.ViewData = JsonConvert.DeserializeObject<ViewData>(viewDataJson);
                if (null != this.ViewData)
                {
                    // LastPath is static, so the folder chain outlives this dialog and seeds the
                    // next one opened in the session.
                    LastPath = this.ViewData.FolderChain;

                    // A null URL keeps the previous FullUrl instead of clearing it.
                    if (null != this.ViewData.ViewFullUrl)
                    {
                        this.FullUrl = this.ViewData.ViewFullUrl;
                    }
                }
            }
            catch (Exception e)
            {
                Log(e.Message);
                return JSInteropObject.NewError(e);
            }

            try
            {
                // The close is queued on the window's dispatcher because this call comes in from
                // the browser's JavaScript binding rather than the UI thread.
                _browser.Dispatcher.BeginInvoke(
                    new Action(() => { _browser.Close(); }
                    ));
            }
            catch (Exception e)
            {
                Log(e.Message);
                return JSInteropObject.NewError(e);
            }

            return "{}";
        }

        /// <summary>
        /// Write logs to the current journal file.
        /// </summary>
        /// <param name="msg">The message.</param>
        private void Log(string msg)
        {
            // The message is tagged with a fixed prefix so these entries can be picked out of the
            // journal.
            this._document.Application.WriteJournalComment("BIM360ModelBrowserUI: " + msg, true);
        }

        /// <summary>
        /// Retrieves the displayed language.
        /// </summary>
        /// <returns>The displayed language symbol.</returns>
        public string GetLanguage()
        {
            return _language;
        }

        /// <summary>
        /// Retrieves the authenticated token.
        /// </summary>
        /// <returns>The authenticated token to be used for inter-microservice communication in ACS</returns>
        public string GetOAuth2Token()
        {
            // The token is fetched on every call rather than stored, so the page gets whatever the
            // authenticator currently holds.
            return Authenticator.GetToken();
        }

        /// <summary>
        /// Retrieves whether the staging server is used or not
        /// </summary>
        /// <returns>True if using staging server, false otherwise</returns>
        public bool IsUsingStagingServer()
        {
            return Authenticator.Instance.IsUsingStagingServer();
        }

        /// <summary>
        /// Handles the Cancel button clicked event.
        /// </summary>
        /// <returns>The JSON serialized value if any, an empty JSON otherwise.</returns>
        public string OnCancel()
        {
            try
            {
                // Cancel leaves ViewData as it was, so GetNavisworksLinkPositionType falls back to
                // its default unless an earlier OK set a selection.
                _browser.Dispatcher.BeginInvoke(
                    new Action(() => { _browser.Close(); }
                    ));

                return "{}";
            }
            catch (Exception e)
            {
                Log(e.Message);
                return JSInteropObject.NewError(e);
            }
        }

        /// <summary>
        /// Retrieves some application-specific options such as the debug modes.
        /// </summary>
        /// <returns>The custom value if any, an empty JSON otherwise.</returns>
        public string GetApplicationOptions()
        {
            string data = "{}";
            HostAppOptions hostAppOptions = new HostAppOptions();
            hostAppOptions.DebugModes = new List<string>();

            // Debug mode names are sent to the page lowercased, for example "showlmv2dviews".
            string showlmv = "ShowLMV2dViews";
            bool showLMV = Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet(showlmv);
            if (showLMV)
            {
                hostAppOptions.DebugModes.Add(showlmv.ToLower());
            }

            string showHistory = "ShowHistoryForLMVModelViews";
            bool showHistoryDebugMode = Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet(showHistory);
            if (showHistoryDebugMode)
            {
                hostAppOptions.DebugModes.Add(showHistory.ToLower());
            }

            // Enum values go out as integer keys, for example OriginToOrigin becomes its numeric
            // value with its localized label, matching the integer the page returns in
            // Positioning.
            hostAppOptions.PositioningOptions = new Dictionary<int, string>();
            foreach (var kvp in PositioningOptionsLabels)
            {
                hostAppOptions.PositioningOptions.Add((int)kvp.Key, kvp.Value);
            }

            try
            {
                data = JsonConvert.SerializeObject(hostAppOptions);
            }
            catch (Exception e)
            {
                Log(e.Message);
                return JSInteropObject.NewError(e);
            }

            return data;
        }

        /// <summary>
        /// Launches the custom web page corresponding to the given context Id.
        /// </summary>
        /// <param name="contextID">The unique help context id.</param>
        public void LaunchHelp(string contextID)
        {
            // Load user help
            ContextualHelp htmlPage = new ContextualHelp(ContextualHelpType.ContextId, contextID);
            htmlPage.Launch();
        }

        /// <summary>
        /// Provides the last user selection if any.
        /// </summary>
        /// <returns></returns>
        public NavisworksLinkPositionType GetNavisworksLinkPositionType()
        {
            NavisworksLinkPositionType type = NavisworksLinkPositionType.OriginToOrigin;
            if (null != this.ViewData)
            {
                // The integer from the page is cast without range checking, so an unknown number
                // yields an enum value absent from PositioningOptionsLabels.
                type = (NavisworksLinkPositionType)this.ViewData.Positioning;
            }

            return type;
        }

        /// <summary>
        /// Provides the last user path if any.
        /// </summary>
        /// <returns>the path</returns>
        public string GetLastPath()
        {
            return LastPath;
        }
    }
}
