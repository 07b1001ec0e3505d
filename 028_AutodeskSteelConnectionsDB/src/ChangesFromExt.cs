/*
 * Keeps in memory, per external model id string, the steel item changes and the warnings reported
 * for that model. Items and warnings are recorded through the Add methods, each of which creates
 * the model's record the first time that id is used. IntegrateAndResetChanges later folds a
 * model's item changes into its SteelAttDocument and drops both records. The Clear methods drop
 * them without integrating. Both maps use the same ExtModelId keys, resolved from a Revit Document
 * through SteelModelManager where a document is given.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.SteelConnectionsDB.Warnings;

namespace Autodesk.SteelConnectionsDB
{
	/// <summary>
	/// This class contains some structures to track changes on our objects from external.
	/// </summary>
	class ChangesFromExt
	{
        /// <summary>
        /// The setters replace a whole map, so every record held before is dropped from this
        /// object.
        /// </summary>
        internal Dictionary<string, SteelModelChanges> ModelsChanges { get { return _modelsChanges; } set { _modelsChanges = value; } }
        internal Dictionary<string, WarningsChanges> WarningsChanges { get { return _modelsWarningsChanges; } set { _modelsWarningsChanges = value; } }

        /// <summary>
        /// Never returns null: on a miss an empty record is created and stored, so even a read
        /// leaves an entry that IntegrateAndResetChanges will later find and remove.
        /// </summary>
        internal SteelModelChanges GetChanges(string strModelId)
        {
            SteelModelChanges changes = null;
            _modelsChanges.TryGetValue(strModelId, out changes);
            if (changes == null)
            {
                changes = new SteelModelChanges();
                _modelsChanges.Add(strModelId, changes);
            }
            return changes;
        }

        /// <summary>
        /// Unlike GetChanges, nothing is created here, so the result is null when no warning was
        /// recorded for the id.
        /// </summary>
        internal WarningsChanges GetWarningsChanges(string strModelId)
        {
            WarningsChanges warnings = null;
            _modelsWarningsChanges.TryGetValue(strModelId, out warnings);
            return warnings;
        }

        internal void AddChangedItem(object caller, string strModelId, string strHandle, Guid itemUid)
        {
            // Only the type of the caller argument is checked; the record is then fetched or
            // created the same way as in GetChanges.
            SCAssert.Assert(caller != null && caller is SteelDwgServices, "You might be trying to call this method illegally and potentially break work-sharing.");
            SteelModelChanges changes = null;
            if (!_modelsChanges.TryGetValue(strModelId, out changes))
            {
                changes = new SteelModelChanges();
                _modelsChanges.Add(strModelId, changes);
            }
            changes.AddChangedItem(strHandle, itemUid);
        }

        internal void AddNewItem(object caller, string strModelId, string strHandle, Guid itemUid)
        {
	        SCAssert.Assert(caller != null && caller is SteelDwgServices, "You might be trying to call this method illegally and potentially break work-sharing or something else.");
	        SteelModelChanges changes = null;
	        if (!_modelsChanges.TryGetValue(strModelId, out changes))
	        {
		        changes = new SteelModelChanges();
		        _modelsChanges.Add(strModelId, changes);
	        }
	        changes.AddNewItem(strHandle, itemUid);
        }

        /// <summary>
        /// The whole handle-to-Guid map is passed to the model's record in one call rather than one
        /// item at a time.
        /// </summary>
        internal void AddNewItems(object caller, string strModelId, Dictionary<string, Guid> items)
        {
	        SCAssert.Assert(caller != null && caller is SteelDwgServices, "You might be trying to call this method illegally and potentially break work-sharing or something else.");
	        SteelModelChanges changes = null;
	        if (!_modelsChanges.TryGetValue(strModelId, out changes))
	        {
		        changes = new SteelModelChanges();
		        _modelsChanges.Add(strModelId, changes);
	        }
	        changes.AddNewItems(items);
        }

        internal void AddErasedItem(object caller, string strModelId, string strHandle, Guid itemUid)
        {
            SCAssert.Assert(caller != null && caller is SteelDwgServices, "You might be trying to call this method illegally and potentially break work-sharing or something else.");
            SteelModelChanges changes = null;
            if (!_modelsChanges.TryGetValue(strModelId, out changes))
            {
                changes = new SteelModelChanges();
                _modelsChanges.Add(strModelId, changes);
            }
            changes.AddErasedItem(strHandle, itemUid);
        }

        /// <summary>
        /// No caller check is made here, and the caller argument is not used.
        /// </summary>
        internal void AddWarning(object caller, string strModelId, ElementId id, FailureDefinitionId failure)
        {
            WarningsChanges warnings = null;
            if (!_modelsWarningsChanges.TryGetValue(strModelId, out warnings))
            {
                warnings = new WarningsChanges();
                _modelsWarningsChanges.Add(strModelId, warnings);
            }
            warnings.AddWarning(id, failure);
        }

        /// <summary>
        /// Does nothing when the document has no steel attachment or the attachment has no
        /// ExtModelId. Otherwise an empty warnings record is created first if needed, so the
        /// removal always has a record to act on.
        /// </summary>
        internal void RemoveWarnings(object caller, Document doc, ElementId id)
        {
            SteelAttDocument steelDoc = SteelModelManager.Instance.GetAttachments(doc);
            if (steelDoc != null && steelDoc.ExtModelId != null)
            {
                WarningsChanges thisDoc = null;
                if (!_modelsWarningsChanges.TryGetValue(steelDoc.ExtModelId, out thisDoc))
                {
                    thisDoc = new WarningsChanges();
                    _modelsWarningsChanges.Add(steelDoc.ExtModelId, thisDoc);
                }
                thisDoc.RemoveWarnings(doc, id);
            }
        }

        /// <summary>
        /// The attachment must be non-null with a non-blank ExtModelId; otherwise the method
        /// asserts and returns with both maps unchanged.
        /// </summary>
        internal void IntegrateAndResetChanges(SteelAttDocument eat)
        {
            if (eat == null)
            {
                SCAssert.Assert(false, "The external attachment is null !");
                return;
            }
            if (String.IsNullOrWhiteSpace(eat.ExtModelId))
            {
                SCAssert.Assert(false, "Bad model id");
                return;
            }
            string strModelId = eat.ExtModelId;
            SteelModelChanges externalChanges = null;
            if (_modelsChanges.TryGetValue(strModelId, out externalChanges))
            {
                // Changes are copied only for workshared or cloud documents, into a ModelChanges
                // increment created on first use; for any other document the recorded changes are
                // simply discarded below.
                if (eat.RvtDoc.IsWorkshared || eat.RvtDoc.IsModelInCloud)
                {
                    if (eat.ModelChanges == null)
                    { eat.ModelChanges = new SteelModelChangesIncrement(); }
                    eat.ModelChanges.AddChanges(externalChanges);
                }
                // Both entries are removed only when a changes record existed, so a model with
                // warnings but no changes record keeps its warnings.
                _modelsChanges.Remove(strModelId);
                _modelsWarningsChanges.Remove(strModelId);
            }
        }

        /// <summary>
        /// Removes both item changes and warnings for the document's model, whereas ClearWarnings
        /// below removes only the warnings.
        /// </summary>
        internal void ClearChanges(Document doc)
        {
            SteelAttDocument steelDoc = SteelModelManager.Instance.GetAttachments(doc);
            if (steelDoc != null && steelDoc.ExtModelId != null)
            {
                _modelsChanges.Remove(steelDoc.ExtModelId);
                _modelsWarningsChanges.Remove(steelDoc.ExtModelId);
            }
        }

        internal void ClearWarnings(Document doc)
        {
            SteelAttDocument steelDoc = SteelModelManager.Instance.GetAttachments(doc);
            if (steelDoc != null && steelDoc.ExtModelId != null)
            {
                _modelsWarningsChanges.Remove(steelDoc.ExtModelId);
            }
        }

        /// <summary>
        /// The id is used directly, with no attachment lookup; removing a missing key leaves the
        /// maps unchanged.
        /// </summary>
        internal void ClearChanges(string strModelId)
        {
            _modelsChanges.Remove(strModelId);
            _modelsWarningsChanges.Remove(strModelId);
        }

        /// <summary>
        /// False when no record exists for the id; otherwise the record's own AnyChanges decides.
        /// </summary>
        internal bool AnyChanges(string strModelId)
        {
            bool bAnyChanges = false;
            SteelModelChanges changes = null;
            if (_modelsChanges.TryGetValue(strModelId, out changes))
            {
                bAnyChanges = changes.AnyChanges();
            }
            return bAnyChanges;
        }

        #region class_data
        /// <summary>
        /// Keyed by external model id; a key is added on first use by any Add method or by
        /// GetChanges.
        /// </summary>
        Dictionary<string, SteelModelChanges> _modelsChanges = new Dictionary<string, SteelModelChanges>();
        Dictionary<string, WarningsChanges> _modelsWarningsChanges = new Dictionary<string, WarningsChanges>();
        #endregion // class_data
    }
}
