/*
 * Wraps the Desktop Connector service for one drive. The constructor checks the connector version
 * and caches the first drive of the BIM Docs type, and passes either failure to
 * ADPWorker.ReportFailureAndThrow. Later calls turn paths into connector items and then act on
 * their ids. Syncing, hub listing and folder listing use paths relative to the cached drive.
 * Translation and property reads use workspace paths. Folder ids handed out are Base64 paths under
 * a "dc-urn:" prefix, and ConvertPathToId and ConvertIdToPath turn them back and forth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.DesktopConnector.API;
using SiteLinker.ADP;

namespace SiteLinker
{
    public class AutodeskDriveWrapper
    {
        /// <summary>
        /// Lowest Desktop Connector version accepted; the constructor passes it to
        /// SiteLinkerUtils.CheckDCVersion before creating the service.
        /// </summary>
        private static string MIN_VERSION = "7.0.0.000";
        private DesktopConnectorService _service;
        /// <summary>
        /// Drive found in the constructor; every relative-path lookup and ListDCHubs reads its Id
        /// or Root, so the constructor reports a failure when it stays null.
        /// </summary>
        private Drive _BIM360DocsDrive;

        public AutodeskDriveWrapper()
        {
            if (!SiteLinkerUtils.CheckDCVersion(MIN_VERSION))
            {
                ADPWorker.ReportFailureAndThrow(new DesktopConnectorRequiresUpdateException());
            }

            _service = new DesktopConnectorService();
            // cache BIM360 Docs drive
            try
            {
                // Takes the first drive whose DriveType matches the BIM Docs type string and
                // ignores any others; an exception from the connector here is passed to
                // ADPWorker.ReportFailureAndThrow.
                _BIM360DocsDrive = _service?.GetDrives()?.FirstOrDefault(d => d.DriveType.Equals("Autodesk.DataSourceType.BIMDocs"));
            }
            catch(Exception e)
            {
                ADPWorker.ReportFailureAndThrow(e); //Report failure for DC related APIs only
            }
            if (_BIM360DocsDrive == null)
            {
                ADPWorker.ReportFailureAndThrow(new DesktopConnectorBIM360DocsNotFoundException());
            }
        }

        /// <summary>
        /// Resolves the relative path on the cached drive, asks the connector to sync that single
        /// item into its local cache and returns the item; an unsuccessful sync result is reported
        /// as a DesktopConnectorRootException.
        /// </summary>
        public Item SyncFile(string path)
        {
            // Get item
            Item item = GetItemByPath(path);

            // Sync file to DC cache
            var res = _service.SyncFiles(new [] { item.Id });
            if (!res.IsSuccess)
            {
                ADPWorker.ReportFailureAndThrow(new DesktopConnectorRootException("Failed to sync file."));
            }
            return item;
        }

        public void DownloadLMV(string path, string outputPath)
        {
            // Looks up by workspace path, unlike GetItemByPath, which uses a path relative to the
            // cached drive; exactly one result, with Result.Success, is required.
            WorkspacePathToItemResult[] items = _service.GetItemsByWorkspacePaths(new[] { path }).ToArray();
            if (items.Length != 1) {
                ADPWorker.ReportFailureAndThrow(new DesktopConnectorItemException(Result.NotFound));
            }
            if(items[0].Result != Result.Success) {
                ADPWorker.ReportFailureAndThrow(new DesktopConnectorItemException(items[0].Result));
            }

            // Call DC logic to Translate item
            if (!System.IO.Directory.Exists(outputPath)) // translateItem method will not create the output directory
            {
                System.IO.Directory.CreateDirectory(outputPath);
            }
            // Requests an SVF translation of the one item with no extra options; trailing
            // backslashes are trimmed from the folder, so C:\Temp\Site\ is passed as C:\Temp\Site.
            var translationItem = new TranslationItem(items[0].Item.Id, "SVF", new List<KeyValuePair<string, string>>(), outputPath.TrimEnd('\\'));
            var res = _service.TranslateItem(new[] { translationItem }).ToArray();
            if (res[0].Result != Result.Success)
            {
                ADPWorker.ReportFailureAndThrow(new DesktopConnectorRootException("Failed to translate item."));
            }
        }

        public Item[] ListDCHubs()
        {
            // Hubs are the immediate child folders of the cached drive's root.
            return _service.GetChildFolders(_BIM360DocsDrive.Root.Id).ToArray();
        }

        /// <summary>
        /// Takes an id made by ConvertPathToId, turns it back into a relative path, resolves that
        /// item and returns the items directly inside it.
        /// </summary>
        public Item[] ListDCFolders(string id)
        {
            // Get item
            var item = GetItemByPath(ConvertIdToPath(id));
            return _service.GetFolderContents(item.Id).ToArray();
        }

        // IObjectItem.Id and Autodesk Add-In Service expect Hub and Folder ID to be returned as a string with prefix "dc-urn:". 
        // ID for lmv file does not have the prefix "dc-urn:".
        public string ConvertIdToPath(string id)
        {
            // Ids lacking the prefix are reported as an InvalidOperationException before any
            // decoding.
            if (!id.StartsWith("dc-urn:"))
            {
                ADPWorker.ReportFailureAndThrow(new InvalidOperationException("serious error: invalid id"));
            }
            // Substring(7) drops the seven characters of "dc-urn:" and Base64-decodes the rest
            // back to the UTF-8 path; a malformed remainder makes FromBase64String throw
            // FormatException.
            return UTF8Encoding.UTF8.GetString(System.Convert.FromBase64String(id.Substring(7)));
        }

        public string ConvertPathToId(string path)
        {
            // Inverse of ConvertIdToPath: the path's UTF-8 bytes are Base64 encoded, so any path
            // text round-trips through the id unchanged.
            return "dc-urn:" + System.Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(path));
        }

        public Item GetItemByPath(string path)
        {
            // Get DC item
            IEnumerable<Item> items = _service.GetItemsByRelativePaths(_BIM360DocsDrive.Id, new List<String>() { path });
            // No match is reported with Result.NotFound; with several matches only the first is
            // returned.
            if (items.Count() == 0)
            {
                ADPWorker.ReportFailureAndThrow(new DesktopConnectorItemException(Result.NotFound));
            }
            return items.First();
        }

        /// <summary>
        /// Properties readable through GetProperty; FileSize, CreatedBy, LocalState and
        /// VersionLabel are first requested under the ids from MapToNewPropertyDefinitionId, and
        /// the rest under their own names.
        /// </summary>
        public enum PropertyString
        {
            Name,
            LocalState,
            VersionLabel,
            FileSize,
            CreatedBy,
            CreatedAt,
            LastModifiedAt,
            LastContentRefresh,
            LastPermissionsRefresh,
            CanCreate,
            CanDelete,
            CanRename,
            CanMove,
            AUTODESK_CORE_CREATED_BY,
            AUTODESK_CORE_VERSION
        }

        public object GetProperty(string path, PropertyString property)
        {
            WorkspacePathToItemResult[] items = _service.GetItemsByWorkspacePaths(new[] { path }).ToArray();
            if (items.Length != 1)
            {
                ADPWorker.ReportFailureAndThrow(new DesktopConnectorItemException(Result.NotFound));
            }
            // Asks for one property of the one item using the mapped id; for example, FileSize is
            // requested as System.Size.
            var propertyValues = _service.GetProperties(new[] { items[0].Item.Id }, new[] { MapToNewPropertyDefinitionId(property) });
            var arrayOfPropertyValuesResults = propertyValues.Values.ToArray();
            // When the mapped id yields no value, the request is repeated with the enum name, such
            // as FileSize; for unmapped members both requests use the same name.
            if ( arrayOfPropertyValuesResults.Length == 0)
            {
                propertyValues = _service.GetProperties(new[] { items[0].Item.Id }, new[] { property.ToString() }); //Avoid failure from dual build product
                arrayOfPropertyValuesResults = propertyValues.Values.ToArray();
            }
            
            // Any count other than exactly one value is thrown directly, without passing through
            // ADPWorker.
            if (arrayOfPropertyValuesResults.Length != 1) //Handle this as internal exception
            {
                throw new DesktopConnectorRootException("Fail to get property.");
            }
            return arrayOfPropertyValuesResults[0].Value;
        }

        /// <summary>
        /// Returns defaultValue whenever GetProperty throws, including failures passed to ADPWorker
        /// and an InvalidCastException from the cast; because an unboxing cast needs the exact
        /// type, a boxed long requested as double also gives defaultValue.
        /// </summary>
        public T GetSafeProperty<T>(string path, PropertyString property, T defaultValue)
        {
            try
            {
                return (T)this.GetProperty(path, property);
            }
            #pragma warning disable 0168
            catch (Exception e)
            #pragma warning restore 0168
            {
                return defaultValue;
            }
        }

        // For ease of consumption by adpp
        private string MapToNewPropertyDefinitionId(PropertyString property)
        {
            // Members without a case fall through to their enum name, the same name GetProperty
            // retries with.
            switch (property)
            {
                case PropertyString.FileSize:
                    return "System.Size";
                case PropertyString.CreatedBy:
                    return "System.Author";
                case PropertyString.LocalState:
                    return "DesktopConnector.Core.LocalState";
                case PropertyString.VersionLabel:
                    return "Autodesk.DesktopConnector.Docs.VersionLabel";
                default:
                    return property.ToString();
            }
        }
        
    }
}
