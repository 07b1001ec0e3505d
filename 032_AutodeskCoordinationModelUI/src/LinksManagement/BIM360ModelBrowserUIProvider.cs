/*
 * Lets the user pick a cloud model view in an embedded Chromium browser dialog and turns that pick
 * into a Revit external data instance. GetNewExternalDataInstance drives the flow.
 * ShowBIM360ModelBrowserDlg shows the dialog and returns the chosen view data.
 * CreateExternalDataInstanceFromDataSource then copies its fields into link properties and sets
 * the data source, display name and initial transform. A language code is chosen once in the
 * constructor from the static SupportedLanguages table and handed to every dialog. Failures along
 * the way are written to the Revit journal and end as a null result rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using CefSharp;
using CefSharp.Wpf;
using Autodesk.CoordinationModelDB;

namespace Autodesk.CoordinationModelUI.LinksManagement
{
    internal class BIM360ModelBrowserUIProvider : IBIM360ModelBrowserUIProxy
    {
        private string _language = "";
        /// <summary>
        /// A language type absent from SupportedLanguages keeps the "en" default instead of
        /// failing.
        /// </summary>
        public BIM360ModelBrowserUIProvider(LanguageType lt) 
        {
            _language = "en"; // default
            if (SupportedLanguages.ContainsKey(lt))
            {
                _language = SupportedLanguages[lt];
            }
        }

        /// <summary>
        /// Returns null when the dialog is cancelled, throws, or yields no view URL, because both
        /// helpers turn those cases into null.
        /// </summary>
        public Autodesk.Revit.DB.ExternalDataInstance GetNewExternalDataInstance(Document doc, Guid serverId)
        {
            Autodesk.CoordinationModelDB.ViewData viewData = ShowBIM360ModelBrowserDlg(doc);
            Autodesk.Revit.DB.ExternalDataInstance ext = CreateExternalDataInstanceFromDataSource(doc, serverId, viewData);
            return ext;
        }

        private Autodesk.Revit.DB.ExternalDataInstance CreateExternalDataInstanceFromDataSource(Autodesk.Revit.DB.Document doc, Guid serverId, Autodesk.CoordinationModelDB.ViewData viewData)
        {
            Autodesk.Revit.DB.ExternalDataInstance ext = null;

            // No instance is built without a view URL, since that URL becomes the DataSource; the
            // caller gets null instead.
            if (viewData != null && !string.IsNullOrEmpty(viewData.ViewFullUrl))
            {
                try
                {
                    // Null view fields are stored as empty strings, so every key is present in the
                    // property map.
                    Dictionary<string, string> props = new Dictionary<string, string>();
                    props["ProjectId"] = viewData.ProjectId ?? "";
                    props["ItemId"] = viewData.ItemId ?? "";
                    props[Autodesk.CoordinationModelDB.BIM360ExternalDataTypeServer.LinkProperties.ModelName.ToString()] = viewData.ModelName ?? "";
                    props[Autodesk.CoordinationModelDB.BIM360ExternalDataTypeServer.LinkProperties.ViewName.ToString()] = viewData.ViewName ?? "";
                    props[Autodesk.CoordinationModelDB.BIM360ExternalDataTypeServer.LinkProperties.LinkStatus.ToString()] = Autodesk.CoordinationModelUI.Properties.Resources.String_ExternalDataStatusLoaded ?? "";
                    props[Autodesk.CoordinationModelDB.BIM360ExternalDataTypeServer.LinkProperties.FolderChain.ToString()] = viewData.FolderChain ?? "";
                    props[Autodesk.CoordinationModelDB.BIM360ExternalDataTypeServer.LinkProperties.File.ToString()] = viewData.CurrentVersion ?? "";
                    props[Autodesk.CoordinationModelDB.BIM360ExternalDataTypeServer.LinkProperties.DisplayVersion.ToString()] = viewData.DisplayVersion ?? "";
                    props[Autodesk.CoordinationModelDB.BIM360ExternalDataTypeServer.LinkProperties.VersionUrn.ToString()] = viewData.VersionUrn ?? "";
                    // Each call mints a fresh Guid for the instance, so picking the same view
                    // twice gives two distinct instances.
                    ext = new Autodesk.Revit.DB.ExternalDataInstance(Guid.NewGuid(), serverId, props);
                    ext.DataSource = viewData.ViewFullUrl;
                    // Null values format as empty text. FolderChain "A/B", ModelName "M" and
                    // ViewName "V" give "A/B/M (V)", and a null FolderChain gives "/M (V)".
                    ext.DisplayName = string.Format("{0}/{1} ({2})", viewData.FolderChain, viewData.ModelName, viewData.ViewName);

                    Transform locationTransform = Transform.Identity;
                    // With Positioning equal to 1, the transform undoes the active project
                    // position. Points are first shifted by the negated east-west, north-south and
                    // elevation offsets, then rotated about Z by the negated angle. For example,
                    // offsets (10, 5, 0) with angle 0 send the point (10, 5, 0) to the origin. Any
                    // other value keeps the identity transform.
                    if (viewData.Positioning == 1)
                    {
                        ProjectPosition pp = doc.ActiveProjectLocation.GetProjectPosition(XYZ.Zero);
                        locationTransform = Transform.CreateRotation(XYZ.BasisZ, -pp.Angle)
                            .Multiply(Transform.CreateTranslation(new XYZ(-pp.EastWest, -pp.NorthSouth, -pp.Elevation)));
                    }
                    ext.SetInitialTransform(locationTransform);
                }
                catch (System.Exception e)
                {
                    doc.Application.WriteJournalComment("BIM360ModelBrowserUI: " + e.Message, true);
                    ext = null;
                }
            }

            return ext;
        }

        private Autodesk.CoordinationModelDB.ViewData ShowBIM360ModelBrowserDlg(Document document)
        {
            Autodesk.CoordinationModelDB.ViewData viewData = null;
            try
            {
                var dlg = new BIM360ModelBrowser();
                BIM360ModelBrowserInterop interop = new BIM360ModelBrowserInterop(dlg, document, _language);

                // The logging handler is attached before Show, so the page's first completed load
                // is journaled. After Show returns, the browser is disposed and the window closed
                // here.
                LogHTMLPageBuildNumber(dlg.browser, document.Application);

                dlg.Show(interop);
                dlg.browser.Dispose();
                ((System.Windows.Window)dlg).Close();

                // Only a non-empty FullUrl from the interop counts as a selection; otherwise null
                // is returned.
                if (!string.IsNullOrEmpty(interop.FullUrl))
                    viewData = interop.ViewData;
            }
            catch (CancelUIException)
            {
                // A CancelUIException is the quiet exit: nothing is journaled and null is
                // returned.
                viewData = null;
            }
            catch (System.Exception e)
            {
                document.Application.WriteJournalComment("BIM360ModelBrowserUI: " + e.Message, true);
                viewData = null;
            }

            return viewData;
        }

        /// <summary>
        /// Runs a script that reads the content of the first meta tag named build, or '-1' when
        /// there is none or the lookup throws. Awaiting the ContinueWith task ensures ret is
        /// assigned before it is returned. A failed evaluation, a null result or a null browser
        /// leaves it as an empty string.
        /// </summary>
        private async Task<string> GetBuildNumber(ChromiumWebBrowser browser)
        {
            string ret = "";
            string js = @"(function(){
            let build = '-1';
            try{
               const metas = Array.from(
                  document.getElementsByTagName('meta'))
               .filter(x => x.getAttribute('name') === 'build')
               .map(x => x.getAttribute('content'));
               if (metas && metas.length) build = metas[0];
            }catch(err){}
            return build;
            })();";

            if (browser != null)
            {
                await browser.EvaluateScriptAsync(js)
                    .ContinueWith(x =>
                    {
                        if (x.Result.Success && x.Result.Result != null)
                        {
                            ret = x.Result.Result.ToString();
                        }
                    });
            }
            return ret;
        }

        private void LogHTMLPageBuildNumber(ChromiumWebBrowser browser, Autodesk.Revit.ApplicationServices.Application revitApp)
        {
            if (browser == null)
                return;

            // The handler stays attached, so every load that finishes writes one journal line, not
            // just the first.
            browser.LoadingStateChanged += async (sender, args) =>
            {
                if (!args.IsLoading) // done loading 
                {
                    string buildnumber = await GetBuildNumber(browser);
                    if (revitApp != null)
                        revitApp.WriteJournalComment("Cloud coordination page build: " + buildnumber, true);
                }
            };
        }

        static Dictionary<LanguageType, string> SupportedLanguages = new Dictionary<LanguageType, string>()
        {
            { LanguageType.English_USA, "en" },
            { LanguageType.English_GB, "en-gb" },
            { LanguageType.German, "de" },
            { LanguageType.French, "fr" },
            { LanguageType.Polish, "pl" },
            { LanguageType.Italian, "it" },
            { LanguageType.Spanish, "es" },
            { LanguageType.Brazilian_Portuguese, "pt-br" },
            { LanguageType.Russian, "ru" },
            { LanguageType.Czech, "cs" },
            { LanguageType.Japanese, "ja" },
            { LanguageType.Chinese_Simplified, "zh-hans" },
            { LanguageType.Chinese_Traditional, "zh-hant" }
        };
    }
}
