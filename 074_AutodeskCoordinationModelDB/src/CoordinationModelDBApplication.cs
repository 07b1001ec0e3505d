/*
 * Keeps coordination-model (Navisworks) display servers in step with the handle elements of each
 * open Revit document. OnStartup records the add-in id, fetches the DirectContext3D multi-server
 * service, prepares a file-cache root under the user's add-ins data folder and initializes the
 * updater. Only when all of these succeed does it subscribe to the document events.
 * OnDocumentChanged creates, destroys, reloads or unloads servers as handles are added, deleted or
 * modified. Inside a transaction group it records those changes in static lists so a group
 * rollback can reverse them, and OnEndTransactionGroup clears the lists. Per-document file caches
 * are created lazily and emptied on closing and at shutdown; save and synchronize events toggle
 * flags on a per-document state object.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using System.Security.AccessControl;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExternalService;

namespace Autodesk.CoordinationModelDB
{
  [TransactionAttribute(TransactionMode.Manual)]
  [Regeneration(RegenerationOption.Manual)]
  public class CoordinationModelDBApplication : IExternalDBApplication
  {
    /// <summary>
    /// OnStartup sets this to true before doing anything and resets it to false only after every
    /// step succeeds, so any early return leaves startup marked as failed. That includes the
    /// debug-mode abort, which still reports Succeeded.
    /// </summary>
    static private bool s_Error = false;

    /// <summary>
    /// Assigned from the controlled application in OnStartup and passed to the updater's Init.
    /// </summary>
    static private AddInId s_applicationId;
    static private ControlledApplication s_controlledApplication = null;
    static private String s_applicationIdString;
    /// <summary>
    /// Null until OnStartup runs, and also null if the registry's service is not a
    /// MultiServerService, because of the "as" cast.
    /// </summary>
    static private MultiServerService s_serviceDC3D = null;

    /// <summary>
    /// Documents seen through the opened or created events, removed on closing. OnDocumentChanged
    /// ignores any document not in this set.
    /// </summary>
    static private HashSet<Document> m_openedDocuments = new HashSet<Document>();
    /// <summary>
    /// Filled and emptied only through OnBeginTransactionGroup and OnEndTransactionGroup, which
    /// outside code must call in matching pairs.
    /// </summary>
    static private HashSet<Document> m_documentsInATransactionGroup = new HashSet<Document>();

    static private String s_cacheRootPath;
    /// <summary>
    /// One cache per document, added by GetFileCache and removed in OnDocumentClosing.
    /// </summary>
    static private Dictionary<Document, FileCache> s_fileCaches = new Dictionary<Document, FileCache>();
    /// <summary>
    /// The whole list is passed to InitSubdirectories for each document's cache. The directory
    /// named by the first entry is cleaned under the root at every startup.
    /// </summary>
    static private List<string> s_cacheDirectoryNames = new List<string>() { "CoordinationModel", "FileCache" };

    /// <summary>
    /// File-list name handed to CreateServersFromFileList whenever a document is opened or created.
    /// </summary>
    static private string s_serverListScript = "NavisFileList.ini";

    /// <summary>
    /// These three rollback lists are not keyed by document. They are cleared whenever any document
    /// ends a transaction group, so they only describe the changes made since the last group ended.
    /// </summary>
    static private List<ElementId> s_addedHandleIds = new List<ElementId>();
    static private List<Element> s_deletedHandles = new List<Element>();

    /// <summary>
    /// Handles modified inside a transaction group. Their reload or unload is done on rollback
    /// rather than at change time.
    /// </summary>
    static private List<Element> s_modifiedHandles = new List<Element>();

    /// <summary>
    /// Returns null until OnStartup has converted the add-in GUID to a string.
    /// </summary>
    public static string GetApplicationIdString()
    {
      return s_applicationIdString;
    }

    public static MultiServerService GetDirectContext3DService()
    {
      return s_serviceDC3D;
    }

    /// <summary>
    /// The steps run in a fixed order: service lookup, cache root, cache cleanup, debug-mode check,
    /// updater init, event subscription. A failure at any step returns before the later steps, so
    /// handlers are never attached after a partial startup.
    /// </summary>
    public ExternalDBApplicationResult OnStartup(ControlledApplication application)
    {
      s_Error = true;
      s_applicationId = application.ActiveAddInId;
      s_controlledApplication = application;

      // Authentication is initialized only under this debug mode, the same condition that guards
      // the BIM360 server registration below.
      if (Application.IsDebugModeSet("LinkCloudSvf"))
      {
        AuthenticationProviderImpl.Initialize();
      }

      try
      {
        // The GUID string set here is what GetApplicationIdString returns to other code.
        Guid appId = s_applicationId.GetGUID();
        s_applicationIdString = appId.ToString();

        ExternalServiceId serviceDC3DId =
           ExternalServices.BuiltInExternalServices.DirectContext3DService;
        s_serviceDC3D = ExternalServiceRegistry.GetService(serviceDC3DId) as MultiServerService;

        // Add server ids to the DataExchange service.
        // Only for those documents which link to original file in BIM360.
        if (Application.IsDebugModeSet("LinkCloudSvf"))
        {
          BIM360ExternalDataTypeServer BIM360ServerId = new BIM360ExternalDataTypeServer();
          ExternalServiceId externalDataTypeSvc = ExternalServices.BuiltInExternalServices.ExternalDataTypeService;
          MultiServerService serviceExternalDataType = ExternalServiceRegistry.GetService(externalDataTypeSvc) as MultiServerService;
          // If the external data type service is missing or is not a multi-server service,
          // registration is silently skipped and startup continues.
          if (serviceExternalDataType != null)
          {
            serviceExternalDataType.AddServer(BIM360ServerId);
            serviceExternalDataType.SetServerState(BIM360ServerId.GetServerId(), null, true);
          }
        }
      }
      catch (Exception e)
      {
        WriteJournalComment("Exception in CoordinationModelDBApplication.OnStartup(): " + e.ToString());
        return ExternalDBApplicationResult.Failed;
      }

      // The out parameter is left null on failure. Startup then fails before any cache directory
      // is touched.
      if (!setupFileCacheRoot(s_controlledApplication, out s_cacheRootPath))
      {
        return ExternalDBApplicationResult.Failed;
      }

      // Builds root + separator + first directory name, for example "<root>/CoordinationModel".
      // This runs before the disable check, so stale cache files are cleaned even when the feature
      // is turned off.
      FileCache.CleanDirectory(s_cacheRootPath + Path.DirectorySeparatorChar +
         s_cacheDirectoryNames[0]);

      // Startup is reported as successful here, but no events are subscribed and s_Error stays
      // true, so StartUpSucceeded returns false.
      if (Application.IsDebugModeSet("DisableCoordinationModel"))
      {
        WriteJournalComment("Aborting initialization of CoordinationModelDBApplication according to debug mode.");
        return ExternalDBApplicationResult.Succeeded;
      }

      try
      {
        CoordinationModelDBUpdater.Init(s_applicationId);
      }
      catch (Exception e)
      {
        WriteJournalComment("Exception while configuring updater in CoordinationModelDBApplication.OnStartup(): " + e.ToString());
        return ExternalDBApplicationResult.Failed;
      }

      // Each handler added here has a matching removal in OnShutdown. Adding an event means
      // updating both places.
      s_controlledApplication.DocumentOpened += new EventHandler<DocumentOpenedEventArgs>(OnDocumentOpened);
      s_controlledApplication.DocumentCreated += new EventHandler<DocumentCreatedEventArgs>(OnDocumentCreated);
      s_controlledApplication.DocumentChanged += new EventHandler<DocumentChangedEventArgs>(OnDocumentChanged);
      s_controlledApplication.DocumentClosing += new EventHandler<DocumentClosingEventArgs>(OnDocumentClosing);
      s_controlledApplication.DocumentSynchronizingWithCentral += new EventHandler<DocumentSynchronizingWithCentralEventArgs>(OnDocumentSynchronizingWithCentral);
      s_controlledApplication.DocumentSynchronizedWithCentral += new EventHandler<DocumentSynchronizedWithCentralEventArgs>(OnDocumentSynchronizedWithCentral);
      s_controlledApplication.DocumentSaving += new EventHandler<DocumentSavingEventArgs>(OnDocumentSaving);
      s_controlledApplication.DocumentSavingAs += new EventHandler<DocumentSavingAsEventArgs>(OnDocumentSavingAs);
      s_controlledApplication.DocumentSaved += new EventHandler<DocumentSavedEventArgs>(OnDocumentSaved);
      s_controlledApplication.DocumentSavedAs += new EventHandler<DocumentSavedAsEventArgs>(OnDocumentSavedAs);

      s_Error = false;

      return ExternalDBApplicationResult.Succeeded;
    }

    /// <summary>
    /// The four save handlers raise DocSaving when a save starts and clear it when it finishes. The
    /// null check skips documents that have no state object.
    /// </summary>
    private void OnDocumentSavedAs(object sender, DocumentSavedAsEventArgs e)
    {
      var state = RvtDocumentState.GetState(e.Document);
      if (state != null)
      {
        state.DocSaving = false;
      }
    }

    private void OnDocumentSaved(object sender, DocumentSavedEventArgs e)
    {
      var state = RvtDocumentState.GetState(e.Document);
      if (state != null)
      {
        state.DocSaving = false;
      }
    }

    private void OnDocumentSavingAs(object sender, DocumentSavingAsEventArgs e)
    {
      var state = RvtDocumentState.GetState(e.Document);
      if (state != null)
      {
        state.DocSaving = true;
      }
    }

    private void OnDocumentSaving(object sender, DocumentSavingEventArgs e)
    {
      var state = RvtDocumentState.GetState(e.Document);
      if (state != null)
      {
        state.DocSaving = true;
      }
    }

    /// <summary>
    /// Clears the synchronizing flag that OnDocumentSynchronizingWithCentral set, bracketing the
    /// synchronize the same way the save handlers bracket a save.
    /// </summary>
    private void OnDocumentSynchronizedWithCentral(object sender,
       DocumentSynchronizedWithCentralEventArgs e)
    {
      var state = RvtDocumentState.GetState(e.Document);
      if (state != null)
      {
        state.DocSynchronizingWithCentral = false;
      }
    }

    private void OnDocumentSynchronizingWithCentral(object sender,
       DocumentSynchronizingWithCentralEventArgs e)
    {
      var state = RvtDocumentState.GetState(e.Document);
      if (state != null)
      {
        state.DocSynchronizingWithCentral = true;
      }
    }

    public static bool StartUpSucceeded()
    {
      return !s_Error;
    }

    /// <summary>
    /// Unsubscribes first so no handler runs while caches are emptied. A non-empty opened set only
    /// produces a journal note; nothing else is cleaned up for those documents here.
    /// </summary>
    public ExternalDBApplicationResult OnShutdown(ControlledApplication application)
    {
      application.DocumentOpened -= OnDocumentOpened;
      application.DocumentCreated -= OnDocumentCreated;
      application.DocumentChanged -= OnDocumentChanged;
      application.DocumentClosing -= OnDocumentClosing;
      application.DocumentSynchronizingWithCentral -= OnDocumentSynchronizingWithCentral;
      application.DocumentSynchronizedWithCentral -= OnDocumentSynchronizedWithCentral;
      application.DocumentSaving -= OnDocumentSaving;
      application.DocumentSavingAs -= OnDocumentSavingAs;
      application.DocumentSaved -= OnDocumentSaved;
      application.DocumentSavedAs -= OnDocumentSavedAs;

      foreach (FileCache cache in s_fileCaches.Values)
      {
        cache.EmptyCache(true);
      }

      if (m_openedDocuments.Count != 0)
      {
        WriteJournalComment("??? Shutting down without having closed all documents");
      }

      return ExternalDBApplicationResult.Succeeded;
    }

    /// <summary>
    /// A document seen twice is journaled but processed again. Servers come from both the
    /// document's own handles and the file list, and the state object is added last.
    /// </summary>
    public void OnDocumentOpened(object sender, DocumentOpenedEventArgs args)
    {
      // This function should only be called into if our
      // startup succeeded, as otherwise our event
      // handlers wouldn't have been set. But just
      // in case we ever regress on that in the future.
      if (!StartUpSucceeded())
        return;

      // temporary documents as from the "Mechanical Insulation" command
      // trigger an opened event, without giving us a document to work with.
      if (args.Document == null)
      {
        return;
      }

      bool added = m_openedDocuments.Add(args.Document);
      if (!added)
      {
        WriteJournalComment("??? Opening/creating same document twice?");
      }
      NavisworksServerManagement.CreateServersFromDocument(args.Document);
      NavisworksServerManagement.CreateServersFromFileList(args.Document, s_serverListScript);
      RvtDocumentState.Add(args.Document);
    }

    /// <summary>
    /// Unlike an opened document, a new document is only given servers from the file list, and
    /// args.Document is not checked for null here.
    /// </summary>
    public void OnDocumentCreated(object sender, DocumentCreatedEventArgs args)
    {
      // This function should only be called into if our
      // startup succeeded, as otherwise our event
      // handlers wouldn't have been set. But just
      // in case we ever regress on that in the future.
      if (!StartUpSucceeded())
        return;

      bool added = m_openedDocuments.Add(args.Document);
      if (!added)
      {
        WriteJournalComment("??? Opening/creating same document twice?");
      }
      NavisworksServerManagement.CreateServersFromFileList(args.Document, s_serverListScript);
      RvtDocumentState.Add(args.Document);
    }

    /// <summary>
    /// Handles an ordinary change by syncing servers with added, deleted and modified handles, or
    /// handles a transaction-group rollback by reversing what the rollback lists recorded. Undone
    /// transactions are ignored.
    /// </summary>
    private void OnDocumentChanged(object sender, DocumentChangedEventArgs args)
    {
      // This function should only be called into if our
      // startup succeeded, as otherwise our event
      // handlers wouldn't have been set. But just
      // in case we ever regress on that in the future.
      if (!StartUpSucceeded())
      {
        return;
      }

      Document doc = args.GetDocument();
      if (!IsDocumentOpened(doc))
      {
        return;
      }

      if (args.Operation == UndoOperation.TransactionUndone)
      {
        return;
      }

      // Snapshot taken before any server is created or removed below. Lookups later in this method
      // search this list, not the live server set.
      IList<NavisworksServer> serversList = NavisworksServerManagement.GetListOfServers(doc);

      // Rollback reverses the recorded changes: servers created for added handles are destroyed,
      // deleted handles get new servers, and modified handles are reloaded or unloaded. The lists
      // are not cleared here; that happens in OnEndTransactionGroup.
      if (args.Operation == UndoOperation.TransactionGroupRolledBack)
      {
        if (IsInTransactionGroup(doc))
        {
          WriteJournalComment("!!! IsInTransactionGroup while UndoOperation.TransactionGroupRolledBack");
        }

        foreach (ElementId handleElemId in s_addedHandleIds)
        {
          NavisworksServer server = serversList.FirstOrDefault(s => s.HandleId == handleElemId);
          if (server != null)
          {
            server.DestroyServer();
            NavisworksServerManagement.RemoveActiveServer(doc, server);
          }
        }

        // A handle that cannot be recreated is journaled and skipped, so the rest of the rollback
        // still runs.
        foreach (Element handle in s_deletedHandles)
        {
          NavisworksServer handleServer = NavisworksServerManagement.CreateServerFromHandle(doc, handle);
          if (handleServer == null)
          {
            WriteJournalComment("CoordinationModelDBApplication.OnDocumentChanged() -> Could not recreate server on Cancel.");
            continue;
          }
        }

        foreach (Element handleElem in s_modifiedHandles)
        {
          NavisworksServer server = serversList.FirstOrDefault(s => s.HandleId == handleElem.Id);
          if (server != null && CoordinationModelDBManagement.IsHandleModified(handleElem, server))
          {
            // INVALID_PROGRESS_PARAM is read as the handle's file path string. A loaded handle
            // reloads from it using both the stored path and the path made absolute against the
            // document; an unloaded one is unloaded under it.
            string oldFilePath = handleElem.get_Parameter(
               BuiltInParameter.INVALID_PROGRESS_PARAM).AsString();
            bool handleIsLoaded = CoordinationModelDBManagement.IsHandleLoaded(handleElem);
            if (handleIsLoaded)
            {
              server.Reload(oldFilePath, PathUtilities.MakeAbsolutePathFromDocument(doc, oldFilePath), false);
            }
            else
            {
              server.Unload(oldFilePath, false);
            }
          }
        }

        // Instance counts are refreshed once after all rollback steps, because servers may have
        // been destroyed or recreated above.
        NavisworksServerManagement.RefreshInstanceCounts(doc);

        return;
      }

      // Added and modified ids are narrowed to the handle category. Deleted ids are taken
      // unfiltered and only matched against server HandleIds below.
      ElementCategoryFilter catFilterNav =
         new ElementCategoryFilter(Constants.NavisworksServerFakeCoordinationModelBuiltInCategory);

      IList<ElementId> addedIds =
         new List<ElementId>(args.GetAddedElementIds(catFilterNav));
      HashSet<ElementId> deletedIds =
         new HashSet<ElementId>(args.GetDeletedElementIds());
      IList<ElementId> modifiedIds =
         new List<ElementId>(args.GetModifiedElementIds(catFilterNav));

      // Compares by ElementId, so two Element objects for the same id count once in these sets.
      IEqualityComparer<Element> elementPointerEqualityComparer =
        new ElementEqualityComparerById();
      HashSet<Element> addedHandles =
         new HashSet<Element>(elementPointerEqualityComparer);
      HashSet<Element> addedHandleInstances =
         new HashSet<Element>(elementPointerEqualityComparer);
      HashSet<Element> modifiedHandles =
         new HashSet<Element>(elementPointerEqualityComparer);
      HashSet<Element> modifiedHandleInstances =
         new HashSet<Element>(elementPointerEqualityComparer);

      // Each changed id goes to the handle set or to the instance set; ids that are neither are
      // dropped.
      getHandlesAndHandleInstances(doc, addedIds, addedHandles, addedHandleInstances);
      getHandlesAndHandleInstances(doc, modifiedIds, modifiedHandles, modifiedHandleInstances);

      // Handles that have been deleted. Or are otherwise invalid. (for example: updated,
      //   but new model has no geometry.)
      var serversToRemove = serversList.Where(
               s => deletedIds.Contains(s.HandleId) || s.IsHandleInvalid).ToList();
      foreach (NavisworksServer server in serversToRemove)
      {
        if (IsInTransactionGroup(doc))
        {
          s_deletedHandles.Add(server.Handle);
        }
        else
        {
          server.DestroyServer();
        }
        NavisworksServerManagement.RemoveActiveServer(doc, server);
      }

      foreach (Element handle in addedHandles)
      {
        // An existing valid server for the handle is reused rather than duplicated.
        NavisworksServer server = serversList.FirstOrDefault(
                    s => s.HandleId == handle.Id && !s.IsHandleInvalid);
        if (server == null)
        {
          server = NavisworksServerManagement.CreateServerFromHandle(doc, handle);
          if (server != null)
          {
            if (IsInTransactionGroup(doc))
            {
              s_addedHandleIds.Add(server.HandleId);
            }
          }
          else
          {
            WriteJournalComment("CoordinationModelDBApplication.OnDocumentChanged() -> Could not create server.");
          }
        }
        else
        {
          // Even if it already exists, in which case it may need updating, if an instance
          // of it were newly created:
          if (IsInTransactionGroup(doc))
          {
            // The id is recorded even for a reused server, so a group rollback will destroy that
            // server too.
            s_addedHandleIds.Add(server.HandleId);
          }
        }
      }

      foreach (Element handle in modifiedHandles)
      {
        NavisworksServer server = serversList.FirstOrDefault(
                s => s.HandleId == handle.Id && !s.IsHandleInvalid);
        if (server == null)
        {
          WriteJournalComment("CoordinationModelDBApplication.OnDocumentChanged() -> Could not update server.");
          continue;
        }

        // Inside a group, the handle is only recorded and no reload happens now. Outside a group,
        // a reload or unload is done only if IsHandleModified reports a change against the server.
        if (IsInTransactionGroup(doc))
        {
          s_modifiedHandles.Add(server.Handle);
        }
        else if (CoordinationModelDBManagement.IsHandleModified(handle, server))
        {
          string oldFilePath = handle.get_Parameter(
             BuiltInParameter.INVALID_PROGRESS_PARAM).AsString();
          bool handleIsLoaded = CoordinationModelDBManagement.IsHandleLoaded(handle);
          if (handleIsLoaded)
          {
            server.Reload(oldFilePath, PathUtilities.MakeAbsolutePathFromDocument(doc, oldFilePath), false);
          }
          else
          {
            server.Unload(oldFilePath, false);
          }
        }
      }

      // When instances were reassigned, the whole handle-to-instances map is rebuilt from the
      // document. Otherwise only the newly added instances adjust the counts.
      if (NavisworksServerManagement.DetectInstanceModification(doc, modifiedHandleInstances))
      {
        IDictionary<ElementId, IList<ElementId>> instList =
           CoordinationModelDBManagement.GetHandleInstancesFromDocument(doc);
        NavisworksServerManagement.ReassignInstances(serversList, instList);
      }
      else
      {
        NavisworksServerManagement.AdjustInstanceCount(doc, addedHandleInstances);
      }
    }

    /// <summary>
    /// Drops the document from the opened set, removes its servers, empties and drops its file
    /// cache, and removes its state object. GetFileCache creates a cache when none exists, and the
    /// Remove call discards the entry in either case.
    /// </summary>
    public void OnDocumentClosing(object sender, DocumentClosingEventArgs args)
    {
      // This function should only be called into if our
      // startup succeeded, as otherwise our event
      // handlers wouldn't have been set. But just
      // in case we ever regress on that in the future.
      if (!StartUpSucceeded())
        return;

      bool removed = m_openedDocuments.Remove(args.Document);
      if (!removed)
      {
        WriteJournalComment("??? Closing a document we never opened?");
      }
      if (IsInTransactionGroup(args.Document))
      {
        WriteJournalComment("??? Closing a document while in a transactionGroup?");
      }
      NavisworksServerManagement.RemoveServersForDocument(args.Document);

      FileCache fc = GetFileCache(args.Document);
      if (fc != null)
      {
        fc.EmptyCache(true);
      }
      s_fileCaches.Remove(args.Document);

      RvtDocumentState.Remove(args.Document);
    }

    /// <summary>
    /// Adding a document that is already in the set only writes a journal note.
    /// </summary>
    public static void OnBeginTransactionGroup(Document document)
    {
      bool added = m_documentsInATransactionGroup.Add(document);
      if (!added)
      {
        WriteJournalComment("??? Document entering transaction group twice?");
      }
    }

    /// <summary>
    /// Clears all three rollback lists no matter which document ends its group, so rollback
    /// handling must run before this call to see them.
    /// </summary>
    public static void OnEndTransactionGroup(Document document)
    {
      bool removed = m_documentsInATransactionGroup.Remove(document);
      if (!removed)
      {
        WriteJournalComment("??? Document exiting without entering transaction group?");
      }

      s_addedHandleIds.Clear();
      s_deletedHandles.Clear();
      s_modifiedHandles.Clear();
    }

    /// <summary>
    /// A cache whose subdirectories cannot be created is still returned but is not stored, so the
    /// next call tries again.
    /// </summary>
    public static FileCache GetFileCache(Document doc)
    {
      FileCache cache = null;

      // If the file cache for given document is not found, 
      // file cache will be initialized to contain subdirectories 
      // for the document to store cached temporary files.
      if (!s_fileCaches.TryGetValue(doc, out cache))
      {
        cache = new FileCache();
        if (cache.InitSubdirectories(s_cacheRootPath, s_cacheDirectoryNames, true))
        {
          s_fileCaches[doc] = cache;
        }
        else
        {
          WriteJournalComment("CoordinationModelDBApplication.GetFileCache -> Could not create file cache");
        }
      }

      return cache;
    }

    /// <summary>
    /// Does nothing before OnStartup has set the controlled application, so messages from earlier
    /// are lost. Every message gets the "CoordinationModelDB: " prefix.
    /// </summary>
    public static void WriteJournalComment(string comment)
    {
      if (s_controlledApplication != null)
      {
        s_controlledApplication.WriteJournalComment("CoordinationModelDB: " + comment, false);
      }
    }

    /// <summary>
    /// Listing an existing folder checks that it can be read, and a missing folder is created. Any
    /// exception is journaled and returns false, leaving cachePath null.
    /// </summary>
    private static bool setupFileCacheRoot(ControlledApplication app, out string cachePath)
    {
      cachePath = null;
      string rootFolder = app.CurrentUsersAddinsDataFolderPath;
      try
      {
        var dirExists = Directory.Exists(rootFolder);
        if (dirExists)
        {
          // Listing the folder only checks that it can be accessed (reading its access control
          // list is not supported on every platform). An UnauthorizedAccessException leads to the
          // false return below.
          Directory.GetFileSystemEntries(rootFolder);
        }
        else
        {
          Directory.CreateDirectory(rootFolder);
        }
      }
      catch (System.UnauthorizedAccessException e1)
      {
        string msg = e1.Message;
        WriteJournalComment("CoordinationModel: problem with accessing FileCache root location: " + rootFolder);
        WriteJournalComment("CoordinationModel: exception message: " + msg);
        return false;
      }
      catch (Exception e2)
      {
        string msg = e2.Message;
        WriteJournalComment("CoordinationModel: unexpected exception when setting up root cache location: " + rootFolder);
        WriteJournalComment("CoordinationModel: exception message: " + msg);
        return false;
      }

      cachePath = rootFolder;
      return true;
    }

    /// <summary>
    /// The handle test runs first, so an id that passes both tests is treated only as a handle.
    /// </summary>
    private static void getHandlesAndHandleInstances(Document doc, ICollection<ElementId> ids, ICollection<Element> handles, ICollection<Element> handleInstances)
    {
      foreach (ElementId id in ids)
      {
        Element handleElem = null;
        Element handleInstElem = null;
        if (id.IsANavisworksServerHandle(doc, out handleElem))
        {
          handles.Add(handleElem);
        }
        else if (id.IsANavisworksServerHandleInstance(doc, out handleInstElem))
        {
          handleInstances.Add(handleInstElem);
        }
      }
    }

    public static bool IsInTransactionGroup(Document document)
    {
      return m_documentsInATransactionGroup.Contains(document);
    }

    public static bool IsDocumentOpened(Document document)
    {
      return m_openedDocuments.Contains(document);
    }
  }

  /// <summary>
  /// Makes Element sets de-duplicate by Id rather than by object reference. Two nulls are equal,
  /// and a null never equals a non-null element.
  /// </summary>
  public class ElementEqualityComparerById : IEqualityComparer<Element>
  {
    public bool Equals(Element e1, Element e2)
    {
      if (e1 == null && e2 == null)
      {
        return true;
      }
      else if (e1 == null || e2 == null)
      {
        return false;
      }
      return e1.Id.Equals(e2.Id);
    }

    public int GetHashCode(Element elem)
    {
      return elem.Id.GetHashCode();
    }
  }
}
