using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.SteelConnectionsDB.Worksharing
{
   // Modification has to be done on different levels:
   // (a) for the object itself (primary modification, e.g. on the beam profile), or
   // (b) for the neighbours, connected to the object (secondary modification, 
   //                    e.g. on the plate surfaces or plate border curves)
   // (a) means that we set a modification reason on the directly modified object, 
   //           by class RegenReason
   // (b) means that we store a reason on all the “local” dependent objects 
   //  (those that are connected and have properties depending on this kind of modification), 
   //  for example if a beam is moved because of the secondary change,
   //  then the steel connection too (in case it uses that beam) - the beam and the steel connection 
   //  are “local” to each other.
   //  Or if we adjusted the plate border points we store the reason on the plate, on its surfaces, 
   //  on its polyborders, on its border outline points.
   // (c) the modification of an object of a kind should inform all its "dependents" 
   //     and request modification of these!!! There may be modification reasons 
   //     that should inform its dependents about some modifications but 
   //     not about other modifications.

   // The goal of this class is the calculation of all affected items for the given 
   // set of modified items with their modification reasons.
   internal class RegenInfo
   {
      /// <summary>
      /// The reasons are distinct bits, so OR-merging them never loses one. kAll is the union of
      /// all six bits (0x3F).
      /// </summary>
      [Flags]
      public enum eRegenReason
      {
         kUnset = 0x0,
         kWeakFeatureChanged = 0x1, // update gui/graphics and support related connections
         kHardFeatureChanged = 0x2, // support and dependent items get the changes applied
         kHardChange = 0x4, // geometry changed should be applied to all related entities
         kNotify = 0x8,
         kErased = 0x10,
         kSupport = 0x20, // for steel connections
         kAll = kWeakFeatureChanged | kHardFeatureChanged | kHardChange | kNotify | kErased | kSupport
      };

      public Guid _uid;
      public FilerObject.eObjectType _objectType;

      /// <summary>
      /// Zero is kUnset. A new entry that a visitor leaves at zero is never added to the closure.
      /// </summary>
      public eRegenReason _reason = 0; // a kind of bit mask!

      // A "primary" regenerated item is one whose uid is given in the data file.
      // Additionally, there will be a set of "secondary" regenerated items,
      // that is the ones that get regenerated because they are connected
      // to primary ones or are directly dependent on primary ones.
      // The secondary regen items will have an empty entry for the reason in the
      // set.
      public void AddChild(Guid uid, eRegenReason rr)
      {
         eRegenReason reason;
         // A repeated uid collects the union of its reasons. For example, kNotify (0x8) and then
         // kErased (0x10) gives 0x18.
         if (_children.TryGetValue(uid, out reason))
         {
            reason |= rr;
         }
         else
         {
            reason = rr;
         }
         _children[uid] = reason;
      }

      /// <summary>
      /// Keyed by uid, so each child appears once with the OR of every reason given for it.
      /// </summary>
      private Dictionary<Guid, eRegenReason> _children =
         new Dictionary<Guid, eRegenReason>();
   }


   // RegenClosure is the calculation of the closure of effected entities
   // of a changed entity according to both a particular change (a regen reason)
   // and the kinds of effected entities.
   // For example, if a beam profile is adjusted by a GUI that will change 
   // its start and end points, we call for
   //           RegenClosure(beam, kFeatureChanged);
   // For neighbouring beams only the ones connected to the adjusted beam
   // have to be regenerated, but for each connected beam it depends whether the new
   // position influences their geometry. If a connected beam has a connection
   // plate that is modeled including drills (of holes to connect other items to it), 
   // the drills have to be completely regenerated. That means while calculating the
   // closure of a connected beam on kind of modification we need
   // to know, which regen reason this closure includes. The goal of this class
   // is to determine for each adjusted entity in the document
   // which entities it does affect. For example:
   //      - a beam related screw (a pair of ASCADScrewAssemblyEntity + ACCADPosItems)
   //          should get a notify, in case the beam profile changes
   //      - a beam profile change influences flanges of connected beams
   //      - the top flange of the two flanges of a beam gets removed.
   //          However the steelconnection plates attached to this flange should
   //          be notified of that. The notification may update the graphics,
   //          it may after view changes indicate an error for the steel connection.
   //          So if RegenClosure() is called for removing a flange the steel connection
   //          should be identified as an entity to possibly get a notification.
   internal class RegenClosure
   {
      private SteelAttDocument _attachments;
      // each to be updated item with the latest value for modification reason
      private Dictionary<Guid, RegenInfo> _regenClosure =
         new Dictionary<Guid, RegenInfo>();

      /// <summary>
      /// Work list of uid to pending reasons. It is handed to every visitor, so it can grow while
      /// CalculateRegenClosure drains it.
      /// </summary>
      private Dictionary<Guid, RegenInfo.eRegenReason> _unprocessedItems =
         new Dictionary<Guid, RegenInfo.eRegenReason>();

      /// <summary>
      /// Stays null unless the constructor gets bBuildSupport. In that case getClosureSupport
      /// returns null.
      /// </summary>
      private HashSet<Guid> _supportItems;

      public RegenClosure(SteelAttDocument attachments,
                          bool bBuildSupport = false)
      {
         SCAssert.Assert(attachments != null,
                         "Cannot work with invalid attachments");
         _attachments = attachments;

         // The support set is created only on request, and the visitors and getBasicRegenClosure
         // receive that same instance.
         if (bBuildSupport)
         {
            _supportItems = new HashSet<Guid>();
         }
      }

      public void AddChangedItem(Guid uid, RegenInfo.eRegenReason reason)
      {
         RegenInfo.eRegenReason r;
         // Same merge as AddChild: reasons queued twice for one uid before processing are ORed
         // into one entry.
         if (_unprocessedItems.TryGetValue(uid, out r))
         {
            _unprocessedItems[uid] = r | reason;
         }
         else
         {
            _unprocessedItems[uid] = reason;
         }
      }

      public void AddChangedItems(Dictionary<Guid, RegenInfo.eRegenReason> items)
      {
         foreach (var item in items)
         {
            AddChangedItem(item.Key, item.Value);
         }
      }

      public void AddChangedItems(IEnumerable<Guid> items, RegenInfo.eRegenReason reason)
      {
         foreach (var uid in items)
         {
            AddChangedItem(uid, reason);
         }
      }

      public IEnumerable<Guid> getBasicRegenClosure()
      {
         // for output it doesn't contain the WindowDepJob support and cut related items
         // but only those that require directly some update
         CalculateRegenClosure();
         // Entries whose whole reason is kSupport move into _supportItems and leave the returned
         // closure. The closure is replaced only when the support set is non-empty.
         if (_supportItems != null)
         {
            // remove support items from items that require a regeneration
            Dictionary<Guid, RegenInfo> newRegenClosure =
               new Dictionary<Guid, RegenInfo>();
            foreach (var item in _regenClosure)
            {
               // This is an equality test, not a bit test. An item with kSupport plus any other
               // bit stays in the regen output.
               if (item.Value._reason == RegenInfo.eRegenReason.kSupport)
               {
                  _supportItems.Add(item.Key);
               }
               else
               {
                  newRegenClosure.Add(item.Key, item.Value);
               }
            }
            if (_supportItems.Any())
            {
               _regenClosure = newRegenClosure;
            }
         }
         return _regenClosure.Keys.AsEnumerable();
      }

      /// <summary>
      /// This runs the closure but does not move kSupport-only entries out of _supportItems. Only
      /// getBasicRegenClosure does that.
      /// </summary>
      public IEnumerable<Guid> getClosureSupport()
      {
         IEnumerable<Guid> support = null;
         if (_supportItems != null)
         {
            CalculateRegenClosure();
            support = _supportItems;
         }
         return support;
      }

      // basically the implementation of BFS: Breadth First Search
      // https://www.geeksforgeeks.org/breadth-first-search-or-bfs-for-a-graph/
      // an alternative improvement on BFS if other criteria should be evaluated
      // on node processing:
      // https://www.coursehero.com/file/p1ums6ft/generic-graph-search-algorithm-Initalize-data-structures-todo-mathrmvisited-containsfrontier-While-mathrm/
      private void CalculateRegenClosure()
      {
         // Nothing pending means no transaction is opened. A later call processes only items
         // queued since the last drain.
         if (_unprocessedItems.Any())
         {
            // One read-only transaction covers the whole drain, including items the visitors add
            // while it runs.
            using (var frt = new FabricationReadOnlyTransaction(_attachments.RvtDoc))
            {
               // The loop ends only when the visitors stop queueing. Process skips reasons already
               // recorded on an item, which keeps repeat visits from requeueing forever.
               while (_unprocessedItems.Any())
               {
                  // why first()?
                  // for cut items the items should be processed before the
                  // beam bodies itself ...
                  var kvp = _unprocessedItems.First();
                  // The item is removed before Process runs, so a visitor that queues the same uid
                  // again creates a fresh pending entry instead of being overwritten.
                  _unprocessedItems.Remove(kvp.Key);
                  Process(kvp.Key, kvp.Value);
               }
            }
         }
      }

      private void Process(Guid uid, RegenInfo.eRegenReason rr)
      {
         RegenInfo ri;
         if (_regenClosure.TryGetValue(uid, out ri))
         {
            // is this regen reason already handled on this item?
            // if not we have to update
            // basically the same code as in 
            // SteelModelSyncState.SyncModelStateAsync()
            if ((int)rr != (((int)ri._reason) & ((int)rr)))
            {
               // Reached when rr holds a bit that ri._reason lacks. Example: ri 0x3 and rr 0x5
               // gives 0x5 & 0x3 = 0x1, which is not 0x5, so it is processed. With rr 0x2 the
               // result equals rr and the item is skipped.
               Process(uid, rr, ri);
            }
            // if already processed, we do not have to do it again
         }
         else
         {
            // A fresh entry joins the closure only if its visit set a reason. If the uid is queued
            // again, it is treated as new.
            ri = new RegenInfo();
            ri._uid = uid;
            ri._reason = RegenInfo.eRegenReason.kUnset;

            Process(uid, rr, ri);

            if (ri._reason != RegenInfo.eRegenReason.kUnset)
            {
               _regenClosure.Add(uid, ri);
            }
         }
      }


      /// <summary>
      /// A uid whose handle resolves to no FilerObject is skipped and leaves nothing in the
      /// closure.
      /// </summary>
      private void Process(Guid uid, RegenInfo.eRegenReason rr, RegenInfo ri)
      {
         string extHandle = _attachments.RevitLink.GetExtHandle(uid);
         FilerObject filerObject = FilerObject.GetFilerObjectByHandle(extHandle);

         if (null != filerObject)
         {
            // get the object type of the changed item
            if (ri._objectType != FilerObject.eObjectType.kUnknownEntity)
            {
               // kUnknownEntity is taken as "type not yet recorded". Once set, later visits of the
               // same uid must report the same type.
               SCAssert.Assert(
                  ri._objectType == filerObject.Type(),
                  "Processing same object again we get different object type");
            }
            else
            {
               ri._objectType = filerObject.Type();
            }

            // get for each kind of object type the used processor
            //and the processing of it
            RegenClosureVisitor rcv = new RegenClosureVisitor(_attachments, rr, ri, _unprocessedItems, _supportItems);
            // The visitor shares _unprocessedItems and _supportItems with this object, so any
            // dependents it queues are drained in the same loop.
            filerObject.Accept(rcv);
         }
      }
   }
}
