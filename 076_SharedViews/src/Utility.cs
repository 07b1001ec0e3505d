/*
 * Static helpers for a Revit add-in that check sign-in state, the active view, whether the open
 * document needs saving and whether the network is reachable, and build a language-specific
 * support address. The save check combines private predicates on the document, and
 * version-comparison failures are written to the Revit journal through the same logger the rest of
 * the helpers expose. Journal output and intermediate-file retention are switched by named Revit
 * debug modes. Two exception types carry an HTTP status or an extraction error message to callers.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using UIFrameworkServices;

namespace SharedViews
{
    class Utility
    {
        public static bool IsAdSSOLoginValid()
        {
            var instance = global::Autodesk.Revit.AdWebServicesBase.GetInstance();
            // The login counts as valid only when the service instance exists, is logged in and is
            // not expired; short-circuiting keeps a null instance from being called.
            return (instance != null && instance.IsLoggedIn() && !instance.IsLoginExpired());
        }

        public static string getAdSSOOAuth2AccessToken()
        {
            return global::Autodesk.Revit.AdWebServicesBase.GetInstance().GetOAuth2AccessToken();
        }

        public static bool Is3dView(UIApplication uiApp)
        {
            return uiApp.ActiveUIDocument.ActiveGraphicalView is View3D;
        }

        public static bool CheckFileSave(Document document)
        {
            // Returns true only when nothing needs saving: a cloud model is judged by modification
            // alone, while a local one also needs saving when it has no path yet or was opened
            // from an older file version.
            var needsSave = false;

            if (document.IsModelInCloud)
            {
                needsSave = isModified(document);
            }
            else
            {
                needsSave = isNewRevitFile(document)
                    || isModified(document)
                    || isUpgradedFile(document);
            }

            return !needsSave;
        }

        static bool isNewRevitFile(Document document)
        {
            return document.PathName == "";
        }
        static bool isModified(Document document)
        {
            return document.IsModified;
        }
        static bool isUpgradedFile(Document document)
        {
            var file = document.PathName;
            // A path missing on disk, including an empty one, is treated as not upgraded.
            if (!File.Exists(file))
            {
                return false;
            }
            try
            {
                var fileInfo = BasicFileInfo.Extract(file);
                var fileVersion = fileInfo.GetDocumentVersion();
                var docVersion = Document.GetDocumentVersion(document);

                // Differing versions mean the document was upgraded in memory relative to the
                // saved file.
                return !docVersion.IsEqual(fileVersion);
            }
            catch (Exception e)
            {
                LogJournal("SharedViews isUpgradedFile Compare File Version Exception : " + e.Message);
                // A failed comparison is treated as upgraded, so CheckFileSave reports that a save
                // is needed.
                return true;
            }
        }

        public static bool IsConnectionAvailable()
        {
            try
            {
                // Success only needs the stream to open; any exception, such as no network, yields
                // false.
                using (var client = new WebClient())
                using (var stream = client.OpenRead(new Uri("https://www.gstatic.com/generate_204")))
                    return true;
            }
            catch
            {
                return false;
            }
        }

        public static void LogJournal(string message, bool verboseModeOnly = false)
        {
            // Messages without the verbose flag are always written; verbose ones only when the
            // VerboseSharedViews debug mode is set.
            if (!verboseModeOnly || Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("VerboseSharedViews"))
            {
                JournalService.outputComment(message);
            }
        }

        public static bool ShouldReserveIntermediateOutput()
        {
            return Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("ReserveIntermediateOutput");
        }

        public static string GetContactSupportUrl(Document document)
        {
            var languageCode = ProductionHelper.getLanguageCode(document.Application.Language, ProductionHelper.LanguageTag.Custom_BCP47_lc);

            var becKnowledgeNetworkUrl = "https://knowledge.example/";

            // For language code "fr" the result is the base address plus "fr/contact-support";
            // "en" gets "contact-support" without a prefix.
            if (languageCode != "en")
            {
                becKnowledgeNetworkUrl += string.Format("{0}/contact-support", languageCode);
            }
            else
            {
                becKnowledgeNetworkUrl += "contact-support";
            }

            return becKnowledgeNetworkUrl;
        }
    }

    internal class HttpException : Exception
    {
        /// <summary>
        /// HTTP status code of the failed request, set by the constructor.
        /// </summary>
        public HttpStatusCode HttpStatusCode { get; set; }

        public HttpException(HttpStatusCode httpStatusCode)
        {
            HttpStatusCode = httpStatusCode;
        }
    }

    // Represents unexpected errors raised from processing convert files.
    internal class ExtractInternalException : Exception
    {
        public ExtractInternalException(string msg) : base(msg)
        {

        }
    }
}
