/*
 * Keeps a per-element record of warning failure ids to add and to remove until Clear is called.
 * Adding a failure that is already pending removal on that element cancels the removal instead of
 * recording it as new. RemoveWarnings marks every failure the document currently reports for an
 * element for removal and drops any pending additions for it.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.SteelConnectionsDB.Warnings
{
   /// <summary>
   /// Class gathering changes in the reported warnings
   /// </summary>
   class WarningsChanges
   {
      Dictionary<ElementId, HashSet<FailureDefinitionId>> _newWarnings = new Dictionary<ElementId, HashSet<FailureDefinitionId>>();
      Dictionary<ElementId, HashSet<FailureDefinitionId>> _delWarnings = new Dictionary<ElementId, HashSet<FailureDefinitionId>>();

      internal Dictionary<ElementId, HashSet<FailureDefinitionId>> NewWarnings
      {
         get
         {
            return _newWarnings;
         }
      }

      internal Dictionary<ElementId, HashSet<FailureDefinitionId>> DelWarnings
      {
         get
         {
            return _delWarnings;
         }
      }

      internal void AddWarning(ElementId id, FailureDefinitionId failure)
      {
         bool bNew = true;
         HashSet<FailureDefinitionId> failureIds;
         // Example: if failure F on element E is pending removal, adding F deletes that entry,
         // removes E once its set is empty, and records nothing new.
         if (_delWarnings.TryGetValue(id, out failureIds))
         {
            if (failureIds.Contains(failure))
            {
               failureIds.Remove(failure);
               if (!failureIds.Any())
               {
                  _delWarnings.Remove(id);
               }
               bNew = false;
            }
         }
         if (bNew)
         {
            HashSet<FailureDefinitionId> nfailureIds;
            if (!_newWarnings.TryGetValue(id, out nfailureIds))
            {
               nfailureIds = new HashSet<FailureDefinitionId>();
               _newWarnings.Add(id, nfailureIds);
            }
            nfailureIds.Add(failure);
         }
      }

      internal void RemoveWarnings(Document doc, ElementId id)
      {
         // all present failures have to be removed ...
         IList<FailureDefinitionId> existingFailureIds = null;
         // When the document reports no failures, no removal entry is created and dFailureIds may
         // stay null, which the guard below respects.
         SteelElementProperties.GetCurrWarnings(doc, id, out existingFailureIds);
         HashSet<FailureDefinitionId> dFailureIds;
         if (!_delWarnings.TryGetValue(id, out dFailureIds))
         {
            if (existingFailureIds != null && existingFailureIds.Any())
            {
               dFailureIds = new HashSet<FailureDefinitionId>();
               _delWarnings.Add(id, dFailureIds);
            }
         }        
         if (existingFailureIds != null && existingFailureIds.Any())
         {
            dFailureIds.UnionWith(existingFailureIds);
         }
         // Pending additions for the element are dropped even when the document reports no current
         // failures.
         _newWarnings.Remove(id);
      }

      internal void Clear()
      {
         _newWarnings.Clear();
         _delWarnings.Clear();
      }
   }
}
