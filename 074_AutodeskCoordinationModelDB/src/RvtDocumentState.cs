using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.CoordinationModelDB;

/// <summary>
/// Keeps the state of each Revit document, such as whether it is being saved
/// or synchronized with central.
/// </summary>
class RvtDocumentState
{
    Document _rvtDoc = null;

    bool _docSaving = false;
    bool _docSyncingWithCentral = false;

    #region Private members

    /// <summary>
    /// Holds one entry per open Document, shared by the whole add-in. An entry stays until Remove
    /// is called for that document.
    /// </summary>
    static Dictionary<Document, RvtDocumentState> _states = new Dictionary<Document, RvtDocumentState>();

    #endregion //Private members

    #region Public members
    internal Document RvtDoc
    {
        get { return _rvtDoc; }
        set { _rvtDoc = value; }
    }

    internal bool DocSaving
    {
        get { return _docSaving; }
        set { _docSaving = value; }
    }

    internal bool DocSynchronizingWithCentral
    {
        get { return _docSyncingWithCentral; }
        set { _docSyncingWithCentral = value; }
    }

    #region Public access methods
    /// <summary>
    /// Returns null when the document has no entry. An exception from the lookup, such as one for a
    /// null key, is also reported as null.
    /// </summary>
    internal static RvtDocumentState GetState(Document doc)
    {
        RvtDocumentState docState = null;
        try
        {
            _states.TryGetValue(doc, out docState);
        }
        catch (Exception)
        {
        }
        return docState;
    }

    /// <summary>
    /// A second call for the same document keeps the first state object, so flags already set on it
    /// are not reset.
    /// </summary>
    internal static void Add(Document doc)
    {
        RvtDocumentState state = GetState(doc);

        if (state != null)
            return; // Don't add if it's already there.

        state = new RvtDocumentState();

        state.RvtDoc = doc;

        _states.Add(doc, state);
    }

    /// <summary>
    /// Removing a document that has no entry does nothing.
    /// </summary>
    internal static void Remove(Document doc)
    {
        _states.Remove(doc);
    }

    // Determine whether or not there's already an entry for the document
    internal static bool HasStateFor(Document doc)
    {
        return _states.ContainsKey(doc);
    }
    #endregion //Public access methods
    #endregion //Public members
}
