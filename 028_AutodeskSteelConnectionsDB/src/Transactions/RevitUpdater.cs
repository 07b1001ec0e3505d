/*
 * Gathers what changed in the steel model linked to one Revit document and asks Revit to refresh
 * the matching elements. Callers feed it changed steel ids through CollectChangedElements and may
 * add delayed or already-current Revit ids. UpdateRevit then maps steel ids to Revit ids, adds
 * elements returned by flushed warnings, clears sub-element caches, and either requests a
 * graphical update or queues the ids on the document's asynchronous redraw. The three id sets only
 * grow; nothing here clears them.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.SteelConnectionsDB.Transactions
{
   internal class RevitUpdater
   {
      // these may be any kind of AS objects
      // which ones to use depends on modification reason and
      // changed object
      private Document _doc;
      /// <summary>
      /// Steel Guids of changed main elements together with the subelement ids returned alongside
      /// them.
      /// </summary>
      private HashSet<Guid> _asChangedMainIds = new HashSet<Guid>();

      // when trying DrawTrim in detail steel connection related calculations are delayed
      // to the end of the CommandModify. As result the graphics for the
      // given enities should be updated also ...
      private HashSet<ElementId> _delayedRvtIds2UpdateGraphics = new HashSet<ElementId>();

      // in some cases both sides (left and right) of a connection are "modified" and 
      // both are supposed to be recalculated. However graphics update is not need for one side
      // incase the other side has already updated the connection graph.
      // Current example: 'Trim Blended to' feature for beams
      private HashSet<ElementId> _rvtIds2WithAlreadyUpToDateGraphics = new HashSet<ElementId>();

      internal RevitUpdater(Document doc)
      {
         _doc = doc;
      }

      internal void AddRvtIdsWithAlreadyUpToDateGraphics(ISet<ElementId> rvtIds)
      {
         // These ids only reduce which steel Guids get their sub-element cache cleared; changed
         // elements among them are still sent for update.
         _rvtIds2WithAlreadyUpToDateGraphics.UnionWith(rvtIds);
      }

      // set _delayedRvtIds2UpdateGraphics
      internal void AddRevitElementsMarkedAsDelayed(ChangesFromRvt cfr)
      {
         // Attachments for the document must exist even though only cfr supplies the ids.
         SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(_doc);
         if (attachments != null && cfr != null)
         {
            var delayedRvtElements = cfr.GetCalculatingRvtIds();
            if (delayedRvtElements != null && delayedRvtElements.Any())
            {
               _delayedRvtIds2UpdateGraphics.UnionWith(delayedRvtElements);
            }
         }
      }

      // set _asChangedMainIds
      internal void CollectChangedElements()
      {
         int cnt = 0;

         SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(_doc);
         if (attachments != null)
         {
            RvtExtLink link = attachments.RevitLink;
            if (link != null)
            {
               HashSet<Guid> changedIds = new HashSet<Guid>();
               ChangesFromExt cfe = SteelDwgServices.Instance.Changes;
               // ExtModelId selects this document's steel model within the shared change set.
               if (cfe.AnyChanges(attachments.ExtModelId))
               {
                  SteelModelChanges smc = cfe.GetChanges(attachments.ExtModelId);
                  if (smc != null)
                  {
                     changedIds = smc.GetChangedIds();
                     Utils.ApplicationUtilities.WriteJournalComment($"Cyborg: Total Steel elements changed: {changedIds.Count}", true); ;

                     ISet<Guid> mains;
                     ISet<Guid> subIds2Main;
                     // Both outputs of GetMainElements are kept, so main elements and the
                     // subelement ids both reach the Revit id mapping.
                     attachments.SubelementsInfo.GetMainElements(changedIds, out mains, out subIds2Main);
                     cnt = mains.Count;
                     _asChangedMainIds.UnionWith(mains);
                     _asChangedMainIds.UnionWith(subIds2Main);
                  }
               }
            }
         }
      }

      internal HashSet<ElementId> GetChangedRvtIds()
      {
         HashSet<ElementId> rvtIdsViaUids = new HashSet<ElementId>();

         SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(_doc);
         if (attachments != null)
         {
            RvtExtLink link = attachments.RevitLink;
            if (link != null)
            {
               foreach (Guid changedId in _asChangedMainIds)
               {
                  ElementId rvtId = link.GetRevitId(changedId);
                  // Steel ids that have no Revit element are dropped.
                  if (rvtId != ElementId.InvalidElementId)
                  {
                     rvtIdsViaUids.Add(rvtId);
                  }
               }
            }
         }
         return rvtIdsViaUids;
      }

      internal int UpdateRevit(ref string strRegenInfo,
                               bool bAskRevit2UpdateGraphics = true)
      {
         int regenIdsCount = 0;

         SteelAttDocument attachments = SteelModelManager.Instance.GetAttachments(_doc);
         if (attachments != null)
         {
            RvtExtLink link = attachments.RevitLink;
            if (link != null)
            {
               HashSet<ElementId> regenIds = GetChangedRvtIds();

               // Element ids returned by FlushWarnings are regenerated as well.
               HashSet<ElementId> rvtIdsViaWarnings = RvtExtWarnings.FlushWarnings(_doc);
               regenIds.UnionWith(rvtIdsViaWarnings);

               // The count is taken before delayed ids are added, so the return value excludes
               // elements that are only delayed.
               regenIdsCount = regenIds.Count;

               if (strRegenInfo != null)
               {
                  strRegenInfo += ", RegenId(s): ";
                  if (regenIdsCount == 0)
                  {
                     strRegenInfo += "None";
                  }
                  else
                  {
                     int cnt = 0;
                     foreach (var eid in regenIds)
                     {
                        strRegenInfo += $" {eid.IntegerValue}";
                        cnt++;
                        // At most eleven ids are listed; after the eleventh, " and others" is
                        // appended and the loop stops.
                        if (cnt > 10)
                        {
                           strRegenInfo += " and others";
                           break;
                        }
                     }
                  }
               }

               HashSet<Guid> uidsWithAlreadyUpToDateGraphic = new HashSet<Guid>();
               foreach (var eid in _rvtIds2WithAlreadyUpToDateGraphics)
               {
                  var uid = link.GetExtUniqueId(eid);
                  // Ids whose lookup yields Guid.Empty have no steel counterpart and are skipped.
                  if (System.Guid.Empty != uid)
                  {
                     uidsWithAlreadyUpToDateGraphic.Add(uid);
                  }
               }
               HashSet<Guid> uidsDelayedForGraphicsUpdate = new HashSet<Guid>();
               foreach (var eid in _delayedRvtIds2UpdateGraphics)
               {
                  var uid = link.GetExtUniqueId(eid);
                  if (System.Guid.Empty != uid)
                  {
                     uidsDelayedForGraphicsUpdate.Add(uid);
                  }
               }

               // This also runs when only delayed ids exist and regenIdsCount is zero.
               if (regenIdsCount > 0 || _delayedRvtIds2UpdateGraphics.Count > 0)
               {
                  // Steel changes may include 'external' things like connected items,
                  // which need to be taken into account while getting the connected subelement infos.
                  // Those might be outdated regarding their isMisc flags, etc..
                  IList<Guid> gUids = _asChangedMainIds.Union(uidsDelayedForGraphicsUpdate).Except(uidsWithAlreadyUpToDateGraphic).ToList();
                  if (gUids != null && gUids.Any())
                  {
                     Revit.DB.Steel.SteelModelManager.GetInstance().ClearSubElementsCacheForExternalEntities(_doc, gUids);
                  }

                  // add the delayed Revit elements
                  Utils.ApplicationUtilities.WriteJournalComment($"Cyborg: Total Revit elements to update: {regenIds.Count}", true); ;
                  regenIds.UnionWith(_delayedRvtIds2UpdateGraphics);

                  if (bAskRevit2UpdateGraphics)
                  {
                     HashSet<RevitLinkInstance> rvtLinkDocs = null;
                     // For a linked document with known link instances, each host link instance is
                     // refreshed by its own id with an empty element set; otherwise the ids are
                     // refreshed in this document.
                     if (_doc.IsLinked)
                     {
                        SteelModelSyncState syncState = SteelModelSyncState.Instance(_doc);
                        rvtLinkDocs = syncState.GetRevitLinkInstances();
                     }
                     if (rvtLinkDocs != null && rvtLinkDocs.Any())
                     {
                        foreach(RevitLinkInstance rli in rvtLinkDocs)
                        {
                           HashSet<ElementId> linkViaHostIds = new HashSet<ElementId>();
                           linkViaHostIds.Add(rli.Id);
                           Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(
                              rli.Document, new HashSet<ElementId>(), linkViaHostIds);
                        }
                     }
                     else
                     {
                        Revit.DB.Steel.SteelModelManager.GetInstance().RequestGraphicalUpdateForSteelElements(
                              _doc, regenIds, new HashSet<ElementId>());
                     }
                  }
                  else
                  {
                     RedrawRvtElements redraw = attachments.RedrawASync;
                     if (redraw != null)
                     {
                        // Without a direct request, the ids wait on the document's asynchronous
                        // redraw set.
                        redraw.AffectedRvtElementIds.UnionWith(regenIds);
                     }
                  }
               }
            }
         }
         // Number of changed Revit ids plus warning ids, not counting delayed ones.
         return regenIdsCount;
      }
   }
}
