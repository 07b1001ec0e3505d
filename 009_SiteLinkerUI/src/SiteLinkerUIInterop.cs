/*
 * Object bound into the page as HostApp. Its public methods are called from script and return JSON
 * strings, and failures are logged to the journal and returned as JSInteropObject errors instead
 * of thrown. The constructor connects to Desktop Connector, keeping a failure record for
 * GetDCStatus, and requires a valid sign-in. It also captures the user id that CheckUser compares
 * on each drive call, so a user switch mid-session shows up as a mismatch error. The builder must
 * call SetTopographyOptions before the page asks for GetTopographyOptions. A selection flows back
 * by being written onto the browser's properties and closing the window.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.DesktopConnector.API;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Collaborate;
using AddInJournalClient;
using Autodesk.Revit.UI;
using Newtonsoft.Json;
using SiteLinker;

namespace SiteLinkerUI
{
    /// <summary>
    /// JSON shape returned by GetTopographyOptions. The property names are fixed by the attributes
    /// so the script can read them.
    /// </summary>
    internal class HostAppOptions 
    {
        [JsonProperty(PropertyName = "DebugModes")]
        public List<string> DebugModes { get; set; }
        [JsonProperty(PropertyName = "LevelOptions")]
        public List<TopoOption> LevelOptions { get; set; }
        [JsonProperty(PropertyName = "TypeOptions")]
        public List<TopoOption> TypeOptions { get; set; }
    }

    /// <summary>
    /// One id and name entry for a picker. Id is the ElementId's string form, which the builder
    /// later parses back with ElementId.TryParse.
    /// </summary>
    internal class TopoOption
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        public TopoOption(ElementId id, string name)
        {
            Id = id.ToString();
            Name = name;
        }
    }
    

    public class SiteLinkerUIInterop
    {
        private static string sEnableToposolid = "EnableToposolid";
        private static string sEnableToposolidLink = "EnableToposolidLink";

        private SiteLinkerBrowser _browser;
        private AutodeskDriveWrapper _drive;
        private string _language;
        private string _userid;
        private JSDCFailure _dcfailure;
        /// <summary>
        /// Files are listed only when their name ends with this suffix. ListDCFolders strips it
        /// from the displayed name.
        /// </summary>
        private const string SUFFIX = ".shared.dwg";

        /// <summary>
        /// When the current selection is valid it comes first, followed by the document's other
        /// types or levels.
        /// </summary>
        private List<TopoOption> _typeOptions = new List<TopoOption>();
        private List<TopoOption> _levelOptions = new List<TopoOption>();
        private Document _document;

        public SiteLinkerUIInterop(SiteLinkerBrowser browser, Document doc, bool popSignin, string language)
        {
            try
            {
                // If construction fails, _drive stays null. An ApiException or root exception is
                // stored as a failure for the page. A BIM 360 Docs not-found exception is ignored,
                // so neither a drive nor a failure is recorded.
                _drive = new AutodeskDriveWrapper();
            }
            catch (ApiException e)
            {
                _dcfailure = Util.ConvertAutodeskDriveException(e);
            }
            catch (DesktopConnectorBIM360DocsNotFoundException)
            {
            }
            catch (DesktopConnectorRootException e)
            {
                _dcfailure = Util.ConvertAutodeskDriveException(e);
            }

            // Sign-in is enforced only when Desktop Connector did not fail, so the page can show
            // the connector failure instead. A prompt that still leaves no valid login throws
            // CancelUIException, which the builder turns into a silent false.
            if (!ManageSSO.isLoginValid() && _dcfailure == null)
            {
                if (popSignin)
                {
                    AdWebServicesBaseUI.GetInstance().Login();
                    if (!ManageSSO.isLoginValid())
                        throw new CancelUIException();
                }
                else
                    throw new NotSigninException();
            }

            // New threads that start without their own culture take these defaults, so they format
            // and localize like the calling thread.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture;
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture;
            _browser = browser;
            _document = doc;
            _language = !string.IsNullOrEmpty(language) ? language : "en";
            // Captured once here. CheckUser compares every later drive call against this id.
            _userid = ManageSSO.getLoginUserId();
        }

        private void Log(string msg)
        {
            _document.Application.WriteJournalComment("SiteLinkerUI: " + msg, true);
        }

        private void CheckUser()
        {
            if (ManageSSO.getLoginUserId() != _userid)
                throw new SiteLinker.UserMismatchedException();
        }

        public string GetLanguage()
        {
            return _language;
        }

        public string GetDCStatus()
        {
            if (_dcfailure != null)
                return JsonConvert.SerializeObject(_dcfailure);
            // "{}" tells the page there is no connector failure.
            return "{}";
        }

        /// <summary>
        /// Checks that the saved path still exists by listing each of its prefixes. For "A\B\C" it
        /// lists "A", then "A\B", then "A\B\C". Any exception, including a null saved path, clears
        /// the setting and returns "".
        /// </summary>
        public string GetLastPath()
        {
            var lastPath = Properties.Settings.Default.LastPath;
            try
            {
                var splitPath = lastPath.Split('\\');
                for (int i = 0; i < splitPath.Length; i++)
                {
                    _drive.ListDCFolders(_drive.ConvertPathToId(string.Join("\\", splitPath.Take(i + 1).ToArray())));
                }
                _browser.LastPath = lastPath;
                return lastPath;
            }
            catch (Exception)
            {
                _browser.LastPath = "";
                Properties.Settings.Default.LastPath = "";
                return "";
            }
        }

        public string OpenDCItem(string id, string levelId, string typeId)
        {
            try
            {
                CheckUser();
                // The id is converted to a drive path and looked up, and the item's local
                // workspace path becomes SelectedPath. The level and type ids are stored as raw
                // strings for the builder to parse.
                _browser.SelectedPath = _drive.GetItemByPath(_drive.ConvertIdToPath(id)).WorkspacePath;
                _browser.SelectedLevelId = levelId;
                _browser.SelectedTypeId = typeId;

                // Closing the window is what ends ShowDialog in SiteLinkerBrowser.Show.
                CloseDCWindow();
                return "{}";
            }
            catch (Exception e)
            {
                Log(e.Message);
                return JSInteropObject.NewError(e);
            }
        }

        public string CloseDCWindow()
        {
            try
            {
                // BeginInvoke runs Close on the window's dispatcher thread, whatever thread the
                // script call arrives on. It returns before the window has actually closed.
                _browser.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _browser.Close();
                }));
                return "{}";
            }
            catch (Exception e)
            {
                Log(e.Message);
                return JSInteropObject.NewError(e);
            }
        }

        internal void SetTopographyOptions( SiteLinkerUIData data)
        {
            // Ids that are invalid, or that name an element of the wrong class, are skipped. The
            // "other" lists exclude the default id, so the current selection appears only once.
            if (data.ElemTypeId != ElementId.InvalidElementId &&
                _document.GetElement(data.ElemTypeId) is ToposolidType type)
            {
                _typeOptions.Add(new TopoOption(data.ElemTypeId,type.FamilyName+" : "+type.Name));
            }
            if (data.LevelId != ElementId.InvalidElementId &&
                _document.GetElement(data.LevelId) is Level level)
            {
                _levelOptions.Add(new TopoOption(data.LevelId,level.Name));
            }
            _typeOptions.AddRange(GetOtherTypeOptions(data.ElemTypeId));
            _levelOptions.AddRange(GetOtherLevelOptions(data.LevelId));
        }

        public string GetTopographyOptions()
        {
            string topographyHostAppOptions;
            HostAppOptions options = new HostAppOptions()
            {
                DebugModes=new List<string>()
            };
            // The lists are filled only when both debug modes are set. Otherwise the JSON carries
            // an empty DebugModes list and null TypeOptions and LevelOptions.
            if(Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet(sEnableToposolid) &&
                Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet(sEnableToposolidLink))
            {
                  options.DebugModes.Add(sEnableToposolid.ToLower());
                  options.TypeOptions = _typeOptions;
                  options.LevelOptions = _levelOptions;
            }

            try
            {
                topographyHostAppOptions = JsonConvert.SerializeObject(options);
            }
            catch (Exception e)
            {
                Log(e.Message);
                return JSInteropObject.NewError(e);
            }

            return topographyHostAppOptions;
        }

        public string ListDCHubs()
        {
            try
            {
                CheckUser();
                var itemsHub = _drive.ListDCHubs();
                if (itemsHub.Length == 0)
                {
                    // An empty hub list is reported to ADPWorker but still returned to the page,
                    // as "[]".
                    SiteLinker.ADP.ADPWorker.Report(SiteLinker.ADP.ADPWorker.Key.NoHub, "NO_HUBS_FOUND");
                }
                return ConvertToJson(itemsHub);
            }
            catch (Exception e)
            {
                Log(e.Message);
                return JSInteropObject.NewError(e);
            }
        }

        public string ListDCFolders(string id, bool ignoreExceptions)
        {
            try
            {
                CheckUser();
                // Only calls that do not ignore exceptions move LastPath. Those that do ignore
                // them get "[]" on failure instead of an error object.
                if (!ignoreExceptions)
                    _browser.LastPath = _drive.ConvertIdToPath(id);
                var res = ConvertToJson(_drive.ListDCFolders(id), jsItem =>
                {
                    if (jsItem.IsContainer)
                        return true;
                    // Matching files are shown without the suffix. For example, "Site.shared.dwg"
                    // is shown as "Site".
                    if (jsItem.Name.EndsWith(SUFFIX))
                    {
                        jsItem.Name = jsItem.Name.Substring(0, jsItem.Name.Length - SUFFIX.Length);
                        return true;
                    }
                    return false;
                });
                // Records the listing as an async event in the add-in journal, with a no-op
                // action.
                JournalWriter.WriteAsyncEvent($"ListDCFolders - {id}", () => { });
                return res;
            }
            catch (Exception e)
            {
                Log("DCAPI failure: " + id + " " + e.Message);
                if (ignoreExceptions)
                    return "[]";
                return JSInteropObject.NewError(e);
            }
        }

        public void LaunchHelp(string helpId)
        {
            // A helpId starting with "http" is opened as a URL. Anything else is treated as a help
            // context id.
            ContextualHelp help = new ContextualHelp(helpId.StartsWith("http") ? ContextualHelpType.Url : ContextualHelpType.ContextId, helpId);
            help.Launch();
        }

        public string GetUserId()
        {
            return ManageSSO.getLoginUserId();
        }

        IEnumerable<TopoOption> GetOtherTypeOptions(ElementId defaultId)
        {
            // The query is lazy. It runs when SetTopographyOptions passes it to AddRange.
            return new FilteredElementCollector(_document).OfClass(typeof(ToposolidType)).OfType<ToposolidType>().
                Where(t => t.Id != defaultId).
                Select(t => new TopoOption(t.Id,t.FamilyName+" : "+t.Name));
        }

        IEnumerable<TopoOption> GetOtherLevelOptions(ElementId defaultId)
        {
            return new FilteredElementCollector(_document).OfClass(typeof(Level)).OfType<Level>().
                Where(t => t.Id != defaultId).
                Select(t => new TopoOption(t.Id,t.Name));
        }

        /// <summary>
        /// UpdatedDate is milliseconds since the Unix epoch: the constant is the epoch in .NET
        /// ticks, and there are 10,000 ticks per millisecond. For example, one second past the
        /// epoch gives 10,000,000 ticks and then 1000. Items are sorted folders first, then by
        /// name.
        /// </summary>
        private string ConvertToJson(Item[] items, Func<JSItem, bool> predicate = null)
        {
            var jsItems = items.Select(h => new JSItem
            {
                Id = _drive.ConvertPathToId(h.RelativePath),
                Name = h.Name,
                Path = h.RelativePath,
                IsContainer = h.IsFolder,
                UpdatedDate = (h.LastModifiedDate.ToUniversalTime().Ticks - 621355968000000000L) / 10000,
                CreatedBy = _drive.GetSafeProperty(h.WorkspacePath, AutodeskDriveWrapper.PropertyString.AUTODESK_CORE_CREATED_BY,string.Empty),
                Version = _drive.GetSafeProperty(h.WorkspacePath, AutodeskDriveWrapper.PropertyString.AUTODESK_CORE_VERSION, 0L)
            }).OrderBy(l => !l.IsContainer).ThenBy(l => l.Name).ToList();
            // The predicate runs lazily while the list is serialized, so any name it trims is
            // trimmed in the output. The sort order still follows the untrimmed names.
            return JsonConvert.SerializeObject(predicate == null ? jsItems : jsItems.Where(predicate));
        }
    }
}
