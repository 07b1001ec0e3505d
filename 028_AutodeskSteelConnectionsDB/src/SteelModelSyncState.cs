using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnections.ASRvtModeler;
using Autodesk.SteelConnections.ASRvtFamilyMapping;

namespace Autodesk.SteelConnectionsDB {
  internal class SteelModelSyncState {
    private HashSet<Document> _linkedDocuments;
    internal FamilyMappingUtils MappingUtils { get; private set; }


    private Document RvtDoc { get; set; }


    public static SteelModelSyncState GetState(Document doc) {
      SteelModelSyncState state = null;

      if (doc != null) {
        bool invalid = false;

        try {
          _states.TryGetValue(doc, out state);
        } catch (Exception) {
          // A lookup can throw once a key Document has been closed; pruning invalid keys and
          // retrying once recovers the table instead of failing every later call.
          RemoveInvalidStatesEntries();
          invalid = true;
        }

        if (invalid) {
          try {
            _states.TryGetValue(doc, out state);
          } catch (Exception e) {
            SCAssert.Assert(false, e);
          }
        }
      }

      return state;
    }


    internal static SteelModelSyncState Instance(Document doc) {
      SteelModelSyncState state = GetState(doc);

      // Special case 1 -- We have a linked project being opened first and the UI is being displayed
      // In this case (so we don't pop up UI for multiple times) we need to save a special state to
      // be added to _state when the actual process runs for the linked doc
      if (state == null && DuringLinkProjectOpen && doc.IsLinked) {
        if (_stateForLinkedDocBeingOpened == null) {
          _stateForLinkedDocBeingOpened = new SteelModelSyncState();
        }
        state = _stateForLinkedDocBeingOpened;
      }

      // Special case 2 -- We have a regular project being opened first and the UI is being displayed
      // In this case (so we don't pop up UI for multiple times) we need to save a special state to
      // be added to _state when the actual process runs for the project doc
      if (state == null && DuringOpen && !doc.IsLinked) {
        if (_stateForDocBeingOpened == null) {
          _stateForDocBeingOpened = new SteelModelSyncState();
        }
        state = _stateForDocBeingOpened;
      }

      // Falling back to a throwaway state keeps callers from getting null; it is not stored, so
      // anything written to it is lost. Outside closing this is unexpected, hence the assert.
      if (state == null) {
        if (!DuringClose) {
          SCAssert.Assert(false, @"Trying to access non-existing state for document ");
        }

        // A state made here has no RvtDoc, so methods that read it, such as GetLinkedProjects and
        // AddRevitLinkInstance, must not be used on it.
        state = new SteelModelSyncState();
      }

      return state;
    }


    internal static void Remove(Document doc) {
      // Linked documents are looked up before the host entry is removed, because GetLinkedProjects
      // reads the host's cached set; removing the host first would make Instance fall back to a
      // fresh state with no RvtDoc.
      HashSet<Document> linkedDocs = Instance(doc).GetLinkedProjects();

      foreach (Document linkedDoc in linkedDocs) {
        _states.Remove(linkedDoc);
      }

      _states.Remove(doc);
    }


    internal static bool HasStateFor(Document doc) => _states.ContainsKey(doc);


    /// <summary>
    /// Does nothing when a state already exists, so it is safe to call repeatedly for the same
    /// document.
    /// </summary>
    internal static void Add(Document doc) {
      SteelModelSyncState state = GetState(doc);

      if (state == null) {
        state = new SteelModelSyncState {
          RvtDoc = doc
        };

        _states.Add(doc, state);
      }
    }


    internal static void DocumentOpened(Document doc) {
      // We only save the states for opened docs. We don't save for "detached" or "close" operations
      // because after these operations we remove the state.
      if (Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().IsPrimaryProcess() && doc.IsLinked) {
        if (_stateForLinkedDocBeingOpened != null) {
          _stateForLinkedDocBeingOpened.RvtDoc = doc;
          // Add on the dictionary throws if the document already has a state, so this relies on
          // DocumentOpened running once per document.
          _states.Add(doc, _stateForLinkedDocBeingOpened);
        } else {
          Add(doc);
        }
        // The pending state is cleared whether or not it was used, so a later open never inherits
        // it.
        _stateForLinkedDocBeingOpened = null;
      } else {
        if (_stateForDocBeingOpened != null) {
          _stateForDocBeingOpened.RvtDoc = doc;
          _states.Add(doc, _stateForDocBeingOpened);
        } else {
          Add(doc);
        }
        _stateForDocBeingOpened = null;
      }
    }


    internal static void ResetStateForDocBeingOpened(bool isLinkedDoc) {
      if (isLinkedDoc) {
        _stateForLinkedDocBeingOpened = null;
      } else {
        _stateForDocBeingOpened = null;
      }
    }


    internal bool DisableRvtReactors { get; set; }
    internal bool DuringCopy { get; set; }
    internal bool DuringPaste { get; set; }
    internal bool DuringDragging { get; set; }
    internal bool ForceSyncExecution { get; set; }
    internal static bool DuringOpen { get => _bDuringOpen; set => _bDuringOpen = value; }
    internal static bool DuringLinkProjectOpen { get => _bDuringLinkProjectOpen; set => _bDuringLinkProjectOpen = value; }
    internal static bool DuringClose { get => _bDuringClose; set => _bDuringClose = value; }

    /// <summary>
    /// Returns null for a guid with no registered upgrader, so callers must check before invoking.
    /// </summary>
    internal static Action<Document> GetUpgraderMethod(Guid uid) {
      if (_mapRvtUpgraderGuid2Upgrader.ContainsKey(uid)) {
        return _mapRvtUpgraderGuid2Upgrader[uid];
      }

      return null;
    }

    private HashSet<string> _delayedObjects = new HashSet<string>();
    private HashSet<Guid> _elementIdsRequiringRefresh = new HashSet<Guid>();
    private HashSet<ElementId> _connIdsRequiringRefresh = new HashSet<ElementId>();
    private Dictionary<Document, IList<Guid>> _upgraders = new Dictionary<Document, IList<Guid>>();
    private HashSet<string> _updateObjects = new HashSet<string>();
    private HashSet<Guid> _changesFromAS = new HashSet<Guid>();
    private HashSet<RevitLinkInstance> _linkInstances = new HashSet<RevitLinkInstance>();

    internal bool DuringAddEnts { get; set; }


    internal bool DuringSTC { get; set; } = false;


    private SteelModelSyncState() {
      DisableRvtReactors = false;
      DuringCopy = false;
      DuringPaste = false;
      DuringAddEnts = false;
      DuringSTC = false;
      ForceSyncExecution = false;
      MappingUtils = new FamilyMappingUtils();
    }


    internal void AddDelayedObject(string handle) {
      if (!string.IsNullOrEmpty(handle) && !_delayedObjects.Contains(handle)) {
        _delayedObjects.Add(handle);
      }
    }


    /// <summary>
    /// Returns a snapshot copy, so callers may clear the set while iterating the result.
    /// </summary>
    internal IReadOnlyList<string> DelayedObjects => _delayedObjects.ToList();


    internal void ClearDelayedObjects() => _delayedObjects.Clear();


    /// <summary>
    /// Stores the caller's set itself, so later changes by the caller, and ClearChangesFromAS,
    /// affect the same set.
    /// </summary>
    internal void SetChangesFromAS(HashSet<Guid> objects) => _changesFromAS = objects;


    internal HashSet<Guid> ChangesFromAS => _changesFromAS;


    internal void ClearChangesFromAS() => _changesFromAS.Clear();


    internal void AddUpdateObject(string handle) {
      if (!string.IsNullOrEmpty(handle) && !_updateObjects.Contains(handle)) {
        _updateObjects.Add(handle);
      }
    }


    /// <summary>
    /// Returns a snapshot copy, so callers may clear the set while iterating the result.
    /// </summary>
    internal IReadOnlyList<string> UpdateObjects => _updateObjects.ToList();


    internal void ClearUpdateObjects() => _updateObjects.Clear();


    internal virtual void AddElementIdRequiringRefresh(Guid uid) => _elementIdsRequiringRefresh.Add(uid);


    /// <summary>
    /// Returns the live set, not a copy, so callers see and can change the stored ids.
    /// </summary>
    internal virtual HashSet<Guid> GetElementIdsRequiringRefresh() => _elementIdsRequiringRefresh;

    internal virtual HashSet<ElementId> GetConnectionIdsRequiringRefresh() => _connIdsRequiringRefresh;


    internal void ClearElementsRequiringRefresh() {
      _elementIdsRequiringRefresh.Clear();
      _connIdsRequiringRefresh.Clear();
    }


    internal bool AddConnectionIdRequiringRefresh(ElementId connId) {
      bool requiredForReload = false;

      //Only add to reloadCache if refresh required
      if (DuringOpen) {
        requiredForReload = true;
        _connIdsRequiringRefresh.Add(connId);
      }

      return requiredForReload;
    }


    internal IList<Guid> GetUpgraders(Document doc) {
      IList<Guid> upgraders = null;

      if (_upgraders != null) {
        try {
          if (!_upgraders.TryGetValue(doc, out upgraders)) {
            upgraders = new List<Guid>();
          }
        } catch (Exception e) {
          SCAssert.Assert(false, e);
          RemoveInvalidDocDWGUpgraders();
          // After pruning, a document with no entry leaves upgraders null rather than an empty
          // list, so callers must handle null here.
          _upgraders.TryGetValue(doc, out upgraders);
        }
      }

      return upgraders;
    }


    internal void AddDwgUpgrader(Document doc, Guid upgraderGuid) {
      if (doc == null || !doc.IsValidObject) {
        return;
      }

      if (_upgraders != null) {
        IList<Guid> upgraderList = null;

        try {
          if (!_upgraders.TryGetValue(doc, out upgraderList)) {
            upgraderList = new List<Guid>();
          }
        } catch (Exception e) {
          SCAssert.Assert(false, e);
          RemoveInvalidDocDWGUpgraders();
          _upgraders.TryGetValue(doc, out upgraderList);
        }

        if (upgraderList != null && !upgraderList.Contains(upgraderGuid)) {
          upgraderList.Add(upgraderGuid);
          // A newly created list is only stored in the dictionary once a guid is added; an
          // existing list is reassigned to the same key, which is harmless.
          _upgraders[doc] = upgraderList;
        }
      }
    }


    internal void ClearUpgraders(Document doc) => _upgraders.Remove(doc);


    /// <summary>
    /// DuringPaste, DuringDragging and DuringAddEnts are left untouched by this reset.
    /// </summary>
    internal void ResetState() {
      DisableRvtReactors = false;
      DuringCopy = false;
      DuringSTC = false;
      ForceSyncExecution = false;
    }


    internal static void RemoveInvalidStatesEntries() {
      Dictionary<Document, SteelModelSyncState> validStates = new Dictionary<Document, SteelModelSyncState>();

      // Entries are copied into a fresh dictionary rather than removed in place, because removing
      // while enumerating _states would throw.
      foreach (KeyValuePair<Document, SteelModelSyncState> entry in _states) {
        if (entry.Key.IsValidObject) {
          validStates.Add(entry.Key, entry.Value);
        }
      }

      _states = validStates;
    }


    internal void RemoveInvalidDocDWGUpgraders() {
      Dictionary<Document, IList<Guid>> validUpgraders = new Dictionary<Document, IList<Guid>>();

      // Same rebuild pattern as RemoveInvalidStatesEntries: invalid Document keys are dropped by
      // copying the valid ones, never by removing during enumeration.
      foreach (KeyValuePair<Document, IList<Guid>> entry in _upgraders) {
        if (entry.Key.IsValidObject) {
          validUpgraders.Add(entry.Key, entry.Value);
        }
      }

      _upgraders = validUpgraders;
    }

    private static SteelModelSyncState _stateForDocBeingOpened = null;

    /// <summary>
    /// This is to save a state for a linked doc that is being opened at the moment. So once the linked doc is fully
    /// opened and we are at the right point in DocumentOpened method we can add this state to _state using the 
    /// actual document and remove the state. This happens only when the linked doc is opened first - it should store
    /// the state in _state with the linked doc's key but we need this hack since the UI is opened for linked project
    /// first, which means the current process of the project will start using the state in _stateForLinkedDocBeingOpened
    /// without having to pop up the UI for that project again. So we need to pass such states to _state AFTER the
    /// projects has been opened successfully.
    /// </summary>
    private static SteelModelSyncState _stateForLinkedDocBeingOpened = null;

    private static Dictionary<Document, SteelModelSyncState> _states = new Dictionary<Document, SteelModelSyncState>();
    private static bool _bDuringOpen = false;
    private static bool _bDuringLinkProjectOpen = false;
    private static bool _bDuringClose = false;

    /// <summary>
    /// Maps each upgrade step's guid to the method that applies it to a document; the guids are the
    /// identities recorded per document in _upgraders.
    /// </summary>
    internal static Dictionary<Guid, Action<Document>> _mapRvtUpgraderGuid2Upgrader = new Dictionary<Guid, Action<Document>> {
        { Guid.Parse("02EB4DCA-B394-4286-A993-49EA41587136"), DwgUpgraders.UpgradeGraphicsCache_HoleBodiesTags },
        { Guid.Parse("D12D1707-C22A-4D80-98B3-F831E217F1AA"), DwgUpgraders.UpgradeStructuralConnectionType_SaveParams },
        { Guid.Parse("84D4BD40-9958-4BEB-B9AF-DA8AA9340820"), DwgUpgraders.UpgradeGraphicsCache_PlateAddCenterlines },
        { Guid.Parse("EC1F7D61-FA39-477A-ADF4-9C979825E346"), DwgUpgraders.UpgradeASObjectsMaterials_CorrectUnlinkedRvtASMaterials },
        { Guid.Parse("2EE875A7-0527-45B4-823F-E9E986EA289D"), DwgUpgraders.UpgradeStructuralConnectionsWithUserDefinedPoints },
      };


    /// <summary>
    /// The linked document set is computed once from the link instances present at first call and
    /// then cached; links added or unloaded later are not reflected.
    /// </summary>
    internal HashSet<Document> GetLinkedProjects() {
      if (_linkedDocuments != null) {
        return _linkedDocuments;
      }

      _linkedDocuments = new HashSet<Document>();

      FilteredElementCollector collector = new FilteredElementCollector(RvtDoc);

      if (collector == null) {
        return _linkedDocuments;
      }

      collector.OfClass(typeof(RevitLinkInstance));

      List<RevitLinkInstance> linkInstances = collector.Cast<RevitLinkInstance>().ToList();

      foreach (RevitLinkInstance linkInstance in linkInstances) {
        if (linkInstance != null) {
          Document linkedDoc = linkInstance.GetLinkDocument();

          if (linkedDoc != null) {
            _linkedDocuments.Add(linkedDoc);
          }
        }
      }

      return _linkedDocuments;
    }


    internal HashSet<RevitLinkInstance> GetRevitLinkInstances() => _linkInstances;


    internal void AddRevitLinkInstance(RevitLinkInstance linkInstance) {
      // Only a linked document's state collects link instances, and only those that point back to
      // this same document.
      if (!RvtDoc.IsLinked || linkInstance == null) {
        return;
      }

      if (RvtDoc.Equals(linkInstance.GetLinkDocument())) {
        _linkInstances.Add(linkInstance);
      } else {
        SCAssert.Assert(false, @"Trying to add an invalid link instance for the linked document!");
      }
    }
  }


  class ExtObjectId {
    internal string ModelId { get; set; }
    internal Guid ExtId { get; set; }
  }
}
