/*
 * Bridges a CefSharp-hosted page and the add-in through DockablePaneHelper's single instance. The
 * page pulls document state and model-changes data as JSON strings and sends apply or ignore
 * commands. It also registers four JavaScript callbacks, which the host later fires with JSON or a
 * flag to push selection, data, document-state and loading updates. Each callback field holds only
 * the latest registration. Any push made before its callback is registered is dropped silently, so
 * the page must register first.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using CefSharp;
using System;
using System.Linq;

namespace Autodesk.LightboxUI
{
    public class ExternalModelChangesBrowserInterop
    {
        /// <summary>
        /// Language code handed back to the page unchanged; it is never null or empty after
        /// construction.
        /// </summary>
        private string _language;
        /// <summary>
        /// Each callback field holds the one function the page last registered, and the matching
        /// push method fires it; null means nothing is registered yet.
        /// </summary>
        private IJavascriptCallback _rvtSelectionChangedCallback;
        private IJavascriptCallback _dataUpdatedCallback;
        private IJavascriptCallback _docDataUpdatedCallback;
        private IJavascriptCallback _showLoadingCallback;
        

        public ExternalModelChangesBrowserInterop(string language)
        {
            // Sets the default cultures for threads that have no culture of their own to the
            // constructing thread's cultures, so later threads (such as browser callback threads)
            // format and localize like the calling thread.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture =
                System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture =
                System.Globalization.CultureInfo.CurrentUICulture;

            // Null or empty falls back to "en", so for example passing "" gives GetLanguage() ==
            // "en".
            _language = !string.IsNullOrEmpty(language) ? language : "en";
        }

        public string GetLanguage()
        {
            return _language;
        }

        // to be called from js
        public string GetDocData()
        {
            // Stays null when no state exists or serialization throws, so the page must treat null
            // as "no data".
            string jsonDataAsString = null;

            try
            {
                JSRevitDocState jsDocData =
                    DockablePaneHelper.GetInstance().GetDocState();

                if (jsDocData != null)
                {
                    jsonDataAsString =
                        Newtonsoft.Json.JsonConvert.SerializeObject(jsDocData);
                }
            }
            catch(Exception ex)
            {
                // Only the exception message is reported; the page still gets a null result rather
                // than an exception.
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(
                    ex.Message, "Alex Doe", "2021/07/26", 88, 
                    @"F:\Ship\2023_px64\RevitAdditions\Source\Addins\Lightbox\Source\LightboxUI\ExternalModelChangesBrowserInterop.cs"
                    );
            }

            return jsonDataAsString;
        }

        // to be called from js
        public string GetChangesData()
        {
            // Same contract as GetDocData: null when the collector has nothing or serialization
            // fails.
            string jsonDataAsString = null;
            try
            {
                JSExternalModelChangesData jsData =
                    DockablePaneHelper.GetInstance().GetModelChangesData();
                if (jsData != null)
                {
                    jsonDataAsString = Newtonsoft.Json.JsonConvert.SerializeObject(jsData);
                }

            }
            catch (Exception ex)
            {
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(ex.Message
                    , "Alex Doe", "2021/07/26", 106,
                    @"F:\Ship\2023_px64\RevitAdditions\Source\Addins\Lightbox\Source\LightboxUI\ExternalModelChangesBrowserInterop.cs");
            }
            return jsonDataAsString;
        }

        // to be called from js
        public void OnApplyRules()
        {
            // Only forwards the command; any result reaches the page later through the
            // data-updated callback if the helper pushes one.
            DockablePaneHelper.GetInstance().ApplyRules();
        }

        // to be called from js
        public void OnIgnoreChanges()
        {
            DockablePaneHelper.GetInstance().IgnoreChanges();
        }

        // to be called from js
        public void setRvtSelectionChangedCallback(IJavascriptCallback javascriptCallback)
        {
            // Disposes the handle already held before replacing it, releasing the old JavaScript
            // function; registering null just clears the slot.
            if (_rvtSelectionChangedCallback != null)
            {
                _rvtSelectionChangedCallback.Dispose();
            }

            _rvtSelectionChangedCallback = javascriptCallback;
        }

        // to be called from js
        public void setDataUpdatedCallback(IJavascriptCallback javascriptCallback)
        {
            if (_dataUpdatedCallback != null)
            {
                _dataUpdatedCallback.Dispose();
            }

            _dataUpdatedCallback = javascriptCallback;
        }

        // to be called from js
        public void setDocDataUpdatedCallback(IJavascriptCallback javascriptCallback)
        {
            if (_docDataUpdatedCallback != null)
            {
                _docDataUpdatedCallback.Dispose();
            }

            _docDataUpdatedCallback = javascriptCallback;
        }

        /// <summary>
        /// Same replace-and-dispose rule as the other three setters, for the loading-indicator
        /// callback.
        /// </summary>
        public void setShowLoadingCallback(IJavascriptCallback javascriptCallback)
        {
            if (_showLoadingCallback != null)
            {
                _showLoadingCallback.Dispose();
            }

            _showLoadingCallback = javascriptCallback;
        }

        public void SelectionChanged(JSExternalModelElementData param)
        {
            if (_rvtSelectionChangedCallback != null)
            {
                string jsonDataAsString = null;
                
                // An element with no name is sent as null, exactly like no selection, so the page
                // sees a single "nothing selected" case.
                if (param != null && param.ElemName != null)
                {
                    jsonDataAsString = Newtonsoft.Json.JsonConvert.SerializeObject(param);
                }
                // ExecuteAsync does not wait for the page, so this returns before the script runs
                // and its outcome is not observed.
                _rvtSelectionChangedCallback.ExecuteAsync(jsonDataAsString);
            }
        }

        public void ChangesDataUpdated(JSExternalModelChangesData param)
        {
            if (_dataUpdatedCallback != null)
            {
                string jsonDataAsString = null;

                if (param != null)
                {
                    try
                    {
                        // A serialization failure is logged and the callback still fires with
                        // null, so the page is told to refresh even without data.
                        jsonDataAsString =
                                Newtonsoft.Json.JsonConvert.SerializeObject(param);
                    }
                    catch(Exception ex)
                    {
                        Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(ex.Message
                            , "Alex Doe", "2021/07/26", 190,
                            @"F:\Ship\2023_px64\RevitAdditions\Source\Addins\Lightbox\Source\LightboxUI\ExternalModelChangesBrowserInterop.cs");
                    }
                }
                
                _dataUpdatedCallback.ExecuteAsync(jsonDataAsString);
            }
        }

        public void DocDataUpdated(JSRevitDocState param)
        {
            if (_docDataUpdatedCallback != null)
            {
                string jsonDataAsString = null;
                if (param != null)
                {
                    try
                    {
                        jsonDataAsString =
                            Newtonsoft.Json.JsonConvert.SerializeObject(param);
                    }
                    catch (Exception ex)
                    {
                        Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(ex.Message
                            , "Sam Roe", "2021/08/17", 210,
                            @"F:\Ship\2023_px64\RevitAdditions\Source\Addins\Lightbox\Source\LightboxUI\ExternalModelChangesBrowserInterop.cs");
                    }
                }
                // Fires even when param is null, passing null to the page.
                _docDataUpdatedCallback.ExecuteAsync(jsonDataAsString);
            }
        }

        public void ShowLoading(bool show)
        {
            if (_showLoadingCallback != null)
            {
                // The flag is passed as a JavaScript boolean, not JSON, unlike the other push
                // methods.
                _showLoadingCallback.ExecuteAsync(show);
            }
        }
    }
}
