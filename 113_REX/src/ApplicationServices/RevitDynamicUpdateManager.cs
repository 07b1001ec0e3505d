using Autodesk.REX.Framework;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using REX.Common;
using REX.Common.Revit.Storage;
using System.Collections.Generic;

namespace REX.ApplicationServices
{
    /// <summary>
    /// Revit RE dynamic update manager
    /// </summary>
    public class RevitDynamicUpdateManager : IREXDynamicUpdateManager
    {
        /// <summary>
        /// list of Updater modules
        /// </summary>
        private Dictionary<string, string> updaterModules;

        /// <summary>
        /// general storage - to get data on every request - reloading file 
        /// </summary>
        private REXStorageGeneral generalStorage;

        public string GetExtensionId(string extensionName, Element element)
        {
            // Either argument null yields an empty id, which callers treat as no extension data.
            if (element == null || extensionName == null)
            {
                return "";
            }

            using (REXStorageExtensions extensionStorage = new REXStorageExtensions(element, false))
            {
                // TryGetValue overwrites this with its own result, so a missing name gives the
                // default value rather than "".
                string extensionId = "";
                extensionStorage.Extensions.TryGetValue(extensionName, out extensionId);
                return extensionId;
            }
        }

        /// <summary>
        /// False when the element has no data for the extension, whatever the header would say.
        /// </summary>
        public bool IsDynamicUpdateEnabled(string extensionName, Element element)
        {
            //get internal unique id of extension data
            string extId = GetExtensionId(extensionName, element);
            if (string.IsNullOrEmpty(extId))
            {
                return false;
            }

            //get boolean property of extension data header
            using (REXStorageExtensionHeader header = new REXStorageExtensionHeader(element, extId, false,true))
            {
                return header.EnableDynamicUpdate;
            }
        }

        /// <summary>
        /// Does nothing silently when the element carries no data for the extension.
        /// </summary>
        public void EnableDynamicUpdate(string extensionName, Element element, bool enable)
        {
            //get internal unique id of extension data
            string extId = GetExtensionId(extensionName, element);
            if (string.IsNullOrEmpty(extId))
            {
                return;
            }
            
            //set boolean property of extension data header
            using (REXStorageExtensionHeader header = new REXStorageExtensionHeader(element, extId, false,true) { ReadOnly = false })
            {
                header.EnableDynamicUpdate = enable;
                //at the end header is saving boolean value  in storage, because it is created WITHOUT readonly flag
            }
        }

        /// <summary>
        /// Without storage (no document seen yet and none passed) this returns false, not
        /// defaultValue.
        /// </summary>
        public bool IsModuleDynamicUpdateEnabled(string extensionName,Document document = null, bool defaultValue = true)
        {  
            return InitGeneralStorage(document) && generalStorage.IsGlobalDynamicUpdateEnabled(extensionName,document,defaultValue);
        }

        public void EnableModuleDynamicUpdate(string extensionName, bool enable, Document document = null)
        {
            if (InitGeneralStorage(document))
            {
                generalStorage.EnableGlobalDynamicUpdate(extensionName, enable, document);
            }
        }

        public bool IsGlobalDynamicUpdateEnabled(Document document = null, bool defaultValue = true)
        {
            return InitGeneralStorage(document) && generalStorage.IsGlobalDynamicUpdateEnabled(document, defaultValue);
        }

        public void EnableGlobalDynamicUpdate(bool enable,Document document = null)
        {
            if (InitGeneralStorage(document))
            {
                generalStorage.EnableGlobalDynamicUpdate(enable, document);
            }
        }

        /// <summary>
        /// Returns null and sets the flag to false when storage cannot be created yet.
        /// </summary>
        public Dictionary<string,bool> GetDynamicUpdateSettings(out bool enableDynamicUpdate, Document document = null)
        {
            if (InitGeneralStorage(document))
            {
                return generalStorage.GetDynamicUpdateSettings(out enableDynamicUpdate, document);
            }

            enableDynamicUpdate = false;
            return null;
        }

        public void SetDynamicUpdateSettings(Dictionary<string,bool> extensionsSettings,bool enableDynamicUpdate,Document document = null)
        {
            if (InitGeneralStorage(document))
            {
                generalStorage.SetDynamicUpdateSettings(extensionsSettings,enableDynamicUpdate, document);
            }
        }


        #region Private Methods

        public RevitDynamicUpdateManager(Dictionary<string, string> updaterModules)
        {
            this.updaterModules = updaterModules;

            //we also have to be updated when Document is open
            RevitApplicationService.Current.Application.DocumentOpened += Application_DocumentOpened;

            //and also if some new project is created
            RevitApplicationService.Current.Application.DocumentCreated += Application_DocumentCreated;


        }

        /// <summary>
        /// Creating or opening a project is the first chance to build storage without a caller
        /// passing a document.
        /// </summary>
        private void Application_DocumentCreated(object sender, DocumentCreatedEventArgs e)
        {
            InitGeneralStorage(e.Document);
        }

        private void Application_DocumentOpened(object sender, DocumentOpenedEventArgs e)
        {
            InitGeneralStorage(e.Document);
        }

        /// <summary>
        /// init generic storage if it isn't initialized
        /// </summary>
        /// <param name="document">current document - needed to get Application - 
        /// not necessary but if some module sends it we can use it </param>
        private bool InitGeneralStorage(Document document)
        {
            // Storage is built once from the first non-null document; later documents never
            // replace it.
            if (generalStorage == null)
            {
                if (document == null)
                    return false;
                generalStorage = new REXStorageGeneral();
                // Only the document's Application is used, so any open document will do.
                generalStorage.Setup(document.Application);
            }

            return true;
        }

        #region Obsolete

        /// <summary>
        /// Forwards with a null document, so it works only after storage was built by an event or
        /// an earlier call.
        /// </summary>
        public void SetDynamicUpdateSettings(Dictionary<string, bool> extensionsSettings, bool enableDynamicUpdate)
        {
            SetDynamicUpdateSettings(extensionsSettings, enableDynamicUpdate,null);
        }

        public Dictionary<string, bool> GetDynamicUpdateSettings(out bool enableDynamicUpdate)
        {
            return GetDynamicUpdateSettings(out enableDynamicUpdate, null);
        }

        #endregion

        public Dictionary<string, string> UpdaterModules => updaterModules;
        #endregion

    }
}
