/*
 * Works out which related Advance Steel objects must also be reprocessed when one object changes,
 * based on the reason that object changed. Each visit_ method reads the incoming reason and picks
 * a branch, strongest first. It then gathers the Guids of driven, driver, feature, hole or
 * connected objects through the helper walkers. It queues them with a derived reason via
 * AddNewlyChangedItem, which ORs reasons into the caller's dictionary and records each as a child
 * of the RegenInfo. The visited object's RegenInfo._reason collects the flags each branch has
 * covered, so a later visit with an equal or weaker reason returns without work. When a support
 * set is supplied, extra related objects are also queued with kSupport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.ConstructionTypes;

namespace Autodesk.SteelConnectionsDB.Worksharing
{
    /// <summary>
    /// Keeps no results of its own; everything it finds goes into the dictionary and RegenInfo
    /// passed to the constructor, so the caller reads them after the visit returns.
    /// </summary>
    internal class RegenClosureVisitor : VisitorBase
    {
        /// <summary>
        /// Supplies RevitLink, which GetUids uses to map Advance Steel handles to external Guids
        /// and which HelperMethods.GetConnectedObjects receives for bolt and weld patterns.
        /// </summary>
        private SteelAttDocument _att = null;
        /// <summary>
        /// Reason the visited object is being processed now; every branch test in the visit_
        /// methods reads its bits, with kErased checked before any other level.
        /// </summary>
        private RegenInfo.eRegenReason _regenReason = RegenInfo.eRegenReason.kUnset;
        /// <summary>
        /// Record for the visited object: the bits in _reason mark what has already been propagated
        /// from it, and AddChild collects every item queued from here.
        /// </summary>
        private RegenInfo _regenInfo;
        /// <summary>
        /// Owned by the caller and written in place; a Guid reached through several paths is stored
        /// once, with the bitwise OR of all reasons it was queued with.
        /// </summary>
        private Dictionary<Guid, RegenInfo.eRegenReason> _newItems2Process;
        /// <summary>
        /// Only tested for null through ShouldBuildSupport; support items are queued into
        /// _newItems2Process with kSupport rather than added to this set here.
        /// </summary>
        private HashSet<Guid> _supportItems;

        /// <summary>
        /// True only when the caller passed a support set; gates the optional blocks that queue
        /// extra kSupport items.
        /// </summary>
        private bool ShouldBuildSupport
        {
            get { return _supportItems != null; }
        }

        /// <summary>
        /// The dictionary, set and RegenInfo are stored as references, so every addition made
        /// during a visit is visible to the caller afterwards.
        /// </summary>
        public RegenClosureVisitor(SteelAttDocument att, RegenInfo.eRegenReason rr, RegenInfo regenInfo,
                                      Dictionary<Guid, RegenInfo.eRegenReason> newItems2Process,
                                      HashSet<Guid> supportItems)
        {
            _att = att;
            _regenReason = rr;
            _regenInfo = regenInfo;
            _newItems2Process = newItems2Process;
            _supportItems = supportItems;
        }

        #region visit_ methods
        /// <summary>
        /// Levels run erased, hard change, notify, support; at each level the method first returns
        /// if _regenInfo already records it, then handles it if the incoming reason carries it.
        /// Example: after a hard change _regenInfo._reason holds kHardChange|kNotify|kSupport, so a
        /// later kNotify visit returns at the hard-change check, while a later kErased visit still
        /// runs because erase is tested first.
        /// </summary>
        override public void visit_AutoConstructionObject(Autodesk.AdvanceSteel.ConstructionTypes.AutoConstructionObject obj)
        {
            if (null == obj)
            {
                // A null object is reported and leaves both the dictionary and _regenInfo
                // untouched.
                SCAssert.Assert(false, "Invalid fabrication object in regeneration");
                return;
            }

            // A recorded erase covers every weaker reason, so nothing is left to propagate from
            // this object.
            if ((_regenInfo._reason & RegenInfo.eRegenReason.kErased) != 0)
                return;

            #region entity was erased
            else if ((_regenReason & RegenInfo.eRegenReason.kErased) != 0)
            {
                // Add the driven objects as needing erase.
                IEnumerable<Guid> drivens = GetAllDriven(obj);
                // Driven items are queued with kErased, drivers with kHardFeatureChanged, and the
                // object's own driver is resolved by AddDriverJointAsErase, which may queue a bolt
                // or weld pattern instead of the joint itself.
                foreach (Guid uid in drivens)
                    AddNewlyChangedItem(uid, RegenInfo.eRegenReason.kErased);

                // Add the driver objects as needing update.
                IEnumerable<Guid> drivers = GetAllDrivers(obj);
                foreach (Guid uid in drivers)
                    AddNewlyChangedItem(uid, RegenInfo.eRegenReason.kHardFeatureChanged);

                // Add this object's driver joint as needing erase.
                AddDriverJointAsErase(obj);

                // kAll marks every level as done, so any later visit of this object returns at the
                // first check.
                _regenInfo._reason |= RegenInfo.eRegenReason.kAll;

                return;
            }
            #endregion entity was erased

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardChange) != 0)
                return;

            #region entity had a hard change
            else if ((_regenReason & RegenInfo.eRegenReason.kHardChange) != 0)
            {
                // Add the driven objects as needing erase.
                IEnumerable<Guid> drivens = GetAllDriven(obj);
                foreach (Guid uid in drivens)
                    AddNewlyChangedItem(uid, RegenInfo.eRegenReason.kErased);

                // Add the driver objects as needing update.
                IEnumerable<Guid> drivers = GetAllDrivers(obj);
                foreach (Guid uid in drivers)
                    AddNewlyChangedItem(uid, RegenInfo.eRegenReason.kHardFeatureChanged);
                
                // Add this object's driver joint as needing re-generation.
                AddDriverJointAsNotify(obj);

                // kErased is left unset here, so an erase arriving later still propagates; any
                // weaker reason returns early.
                _regenInfo._reason |= RegenInfo.eRegenReason.kHardChange | RegenInfo.eRegenReason.kNotify |
                                        RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity had a hard change

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kNotify) != 0)
                return;

            #region entity is to notify
            else if ((_regenReason & RegenInfo.eRegenReason.kNotify) != 0)
            {
                // Add this object's driver joint as needing re-generation.
                AddDriverJointAsNotify(obj);

                // Without a support set only the driver joint is notified; with one, both driven
                // and driver items are also queued, but only with kSupport.
                if (ShouldBuildSupport)
                {
                    // Add all driven items as requiring support assembly.
                    IEnumerable<Guid> drivens = GetAllDriven(obj);
                    foreach (Guid uid in drivens)
                        AddSupportItem(uid);

                    // Add all driver items as requiring support assembly.
                    IEnumerable<Guid> drivers = GetAllDrivers(obj);
                    foreach (Guid uid in drivers)
                        AddSupportItem(uid);
                }

                // Recording kNotify makes later notify visits return early, and kSupport makes
                // support-only visits return early.
                _regenInfo._reason |= RegenInfo.eRegenReason.kNotify | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity is to notify

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kSupport) != 0)
                return;

            #region entity is to be collected
            else if ((_regenReason & RegenInfo.eRegenReason.kSupport) != 0)
            {
                // Collect all items driven by this object.
                IEnumerable<Guid> drivens = GetAllDriven(obj);
                foreach (Guid uid in drivens)
                    AddSupportItem(uid);

                // Support collection touches driven items only; drivers are not gathered at this
                // level.
                _regenInfo._reason |= RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity is to be collected

            // Reached when the incoming reason has none of kErased, kHardChange, kNotify or
            // kSupport, for example kWeakFeatureChanged or kHardFeatureChanged alone; nothing is
            // queued and _regenInfo is unchanged.
            SCAssert.Assert(false, "Unknown / unhandled regen reason");
        }

        /// <summary>
        /// Uses a hard-feature level where visit_AutoConstructionObject uses notify, and propagates
        /// only to auto construction objects returned by GetDrivenJoints; bolts, welds and drivers
        /// of this element are not gathered. A kNotify or kWeakFeatureChanged reason alone reaches
        /// the final assert.
        /// </summary>
        override public void visit_ExternalConElement(Autodesk.AdvanceSteel.ConstructionTypes.ExternalConElement obj)
        {
            if (null == obj)
            {
                SCAssert.Assert(false, "Invalid fabrication object in regeneration");
                return;
            }

            if ((_regenInfo._reason & RegenInfo.eRegenReason.kErased) != 0)
                return;

            #region entity was erased
            else if ((_regenReason & RegenInfo.eRegenReason.kErased) != 0)
            {
                // Now add all driven atomic elements as needing erase
                var driven = new HashSet<Guid>();
                // The set drops repeated Guids so each driven object is queued once per visit.
                driven.UnionWith(GetDrivenJoints(obj, false));
                foreach (Guid drivenUid in driven)
                    AddNewlyChangedItem(drivenUid, RegenInfo.eRegenReason.kErased);

                // Next add this object's driver joint as needing eraseion.
                AddDriverJointAsErase(obj);

                // kErased is included, so any later visit of this object returns at the first
                // check regardless of which other bits are set.
                _regenInfo._reason |= RegenInfo.eRegenReason.kHardFeatureChanged | RegenInfo.eRegenReason.kHardChange | 
                                        RegenInfo.eRegenReason.kErased | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity was erased

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardChange) != 0)
                return;

            #region entity had a hard change
            else if ((_regenReason & RegenInfo.eRegenReason.kHardChange) != 0)
            {
                // Now add all driven atomic elements as needing regeneration
                var driven = new HashSet<Guid>();
                // Driven joints are queued with kHardChange so they are rebuilt rather than
                // erased; their own visits then spread the change further.
                driven.UnionWith(GetDrivenJoints(obj, false));
                foreach (Guid drivenUid in driven)
                    AddNewlyChangedItem(drivenUid, RegenInfo.eRegenReason.kHardChange);

                // Next add this object's driver joint as needing re-generation.
                AddDriverJointAsNotify(obj);

                // kNotify is not recorded here, which does not matter for this type because it has
                // no notify level.
                _regenInfo._reason |= RegenInfo.eRegenReason.kHardFeatureChanged | RegenInfo.eRegenReason.kHardChange | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity had a hard change

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardFeatureChanged) != 0)
                return;

            #region entity had a hard feature change
            else if ((_regenReason & RegenInfo.eRegenReason.kHardFeatureChanged) != 0)
            {
                // Add this object's driver joint as needing re-generation.
                AddDriverJointAsNotify(obj);

                // The driven joints only get kSupport at this level; the driver joint is notified
                // whether or not support is requested.
                if (ShouldBuildSupport)
                {
                    // Now add all driven atomic elements as requiring support.
                    var driven = new HashSet<Guid>();
                    driven.UnionWith(GetDrivenJoints(obj, false));
                    foreach (Guid drivenUid in driven)
                        AddSupportItem(drivenUid);
                }

                // Recording kHardFeatureChanged makes a repeated hard feature change return early,
                // while a later hard change or erase still runs.
                _regenInfo._reason |= RegenInfo.eRegenReason.kHardFeatureChanged | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity had a hard feature change

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kSupport) != 0)
                return;

            #region entity is to be collected
            else if ((_regenReason & RegenInfo.eRegenReason.kSupport) != 0)
            {
                // Nothing is collected for a support-only visit of this type; only the flag is
                // recorded so it is not repeated.
                _regenInfo._reason |= RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity is to be collected

            // For example kNotify alone or kWeakFeatureChanged alone ends here, since this type
            // checks neither bit.
            SCAssert.Assert(false, "Unknown / unhandled regen reason");
        }

        /// <summary>
        /// Has the fullest set of levels: erased, hard change, hard feature change, weak feature
        /// change or notify, then support. Features, driven bolts, driven welds and driven auto
        /// construction objects are each queued with a strength that depends on the level reached.
        /// </summary>
        override public void visit_AtomicElement(Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement obj)
        {
            if (null == obj)
            {
                SCAssert.Assert(false, "Invalid fabrication object in regeneration");
                return;
            }

            if ((_regenInfo._reason & RegenInfo.eRegenReason.kErased) != 0)
                return;

            #region entity was erased
            else if ((_regenReason & RegenInfo.eRegenReason.kErased) != 0)
            {
                // First add all features as needing erase.
                var features = new HashSet<Guid>();
                // Features and driven joints share one set, so a Guid returned by both walkers is
                // queued once.
                features.UnionWith(GetFeatures(obj));

                // Also include all joints driven by this atomic, because their features need erase, too.
                features.UnionWith(GetDrivenJoints(obj, false));

                foreach (Guid featUid in features)
                    AddNewlyChangedItem(featUid, RegenInfo.eRegenReason.kErased);

                // Now add all driven ancilliary (welds and/or bolts) as needing erase
                var driven = new HashSet<Guid>();
                // Driven bolts and welds are queued with kHardChange rather than kErased, and
                // together in one set so a repeated Guid is queued once.
                driven.UnionWith(GetDrivenBolts(obj));
                driven.UnionWith(GetDrivenWelds(obj));
                foreach (Guid drivenUid in driven)
                    AddNewlyChangedItem(drivenUid, RegenInfo.eRegenReason.kHardChange);

                // Next add this object's driver joint as needing erase.
                AddDriverJointAsErase(obj);

                // kAll stops every later visit of this element at the first check.
                _regenInfo._reason |= RegenInfo.eRegenReason.kAll;

                return;
            }
            #endregion entity was erased

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardChange) != 0)
                return;

            #region entity had a hard change
            else if ((_regenReason & RegenInfo.eRegenReason.kHardChange) != 0)
            {
                // First add all features as needing regeneration.
                var features = new HashSet<Guid>();
                // Features, bolts and all driven joints are merged and queued together with
                // kHardChange.
                features.UnionWith(GetFeatures(obj));

                // Also include all bolts driven by this connection
                features.UnionWith(GetDrivenBolts(obj));

                // Also include all joints driven by this connection element, because their features need 
                // regeneration, too.
                features.UnionWith(GetDrivenJoints(obj, false));

                foreach (Guid featUid in features)
                    AddNewlyChangedItem(featUid, RegenInfo.eRegenReason.kHardChange);

                // Next add this object's driver joint as needing re-generation.
                AddDriverJointAsNotify(obj);

                // Welds get only kSupport here, while bolts above were queued with kHardChange;
                // without a support set welds are not queued at all.
                if (ShouldBuildSupport)
                {
                    // Now add all driven welds as requiring support.
                    var driven = GetDrivenWelds(obj);
                    foreach (Guid drivenUid in driven)
                        AddSupportItem(drivenUid);
                }

                // Sets every bit below kErased, so only a later erase still does any work for this
                // element.
                _regenInfo._reason |= RegenInfo.eRegenReason.kWeakFeatureChanged | RegenInfo.eRegenReason.kHardFeatureChanged | RegenInfo.eRegenReason.kHardChange |
                                        RegenInfo.eRegenReason.kNotify | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity had a hard change

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardFeatureChanged) != 0)
                return;

            #region entity had a hard feature change
            else if ((_regenReason & RegenInfo.eRegenReason.kHardFeatureChanged) != 0)
            {
                // First add all features as needing regeneration.
                var features = new HashSet<Guid>();
                // Features and bolts are rebuilt at this level just as for a hard change; the
                // difference lies in which joints are included.
                features.UnionWith(GetFeatures(obj));

                // Also include all bolts driven by this connection 
                features.UnionWith(GetDrivenBolts(obj));

                // Also including all connection-happy joints driven by this connection element,
                // because their features need regeneration, too.
                IEnumerable<Guid> ccjs = GetDrivenJoints(obj, true);
                // ccjs holds only driven UserAutoConstructionObject items whose
                // UpdateWhenDriverFeatChanged is set; other driven joints are not rebuilt at this
                // level.
                features.UnionWith(ccjs);

                foreach (Guid featUid in features)
                    AddNewlyChangedItem(featUid, RegenInfo.eRegenReason.kHardChange);

                // Next add this object's driver joint as needing re-generation.
                AddDriverJointAsNotify(obj);

                if (ShouldBuildSupport)
                {
                    // Also add non-connection-happy joints driven by this connection element as needing support
                    // (but only if the guids of the two lists differ)
                    IEnumerable<Guid> dj = GetDrivenJoints(obj, false);
                    // Example: driven joints {A, B, C} with ccjs = {B} leave hs = {A, C}, which
                    // get kSupport while B already has kHardChange from above.
                    HashSet<Guid> hs = new HashSet<Guid>();
                    hs.UnionWith(dj);
                    hs.ExceptWith(ccjs);
                    foreach (Guid nonCcjUid in hs)
                        AddSupportItem(nonCcjUid);

                    // Now add all driven welds as requiring support.
                    var driven = GetDrivenWelds(obj);
                    // GetDrivenWelds is called again here; it walks the driven objects afresh and
                    // returns a new list.
                    foreach (Guid drivenUid in driven)
                        AddSupportItem(drivenUid);
                }

                // kHardChange is not recorded, so a hard change arriving after a hard feature
                // change still propagates.
                _regenInfo._reason |= RegenInfo.eRegenReason.kHardFeatureChanged | RegenInfo.eRegenReason.kNotify | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity had a hard feature change

            // The assert does not return; if kWeakFeatureChanged is already recorded and the
            // incoming reason matches, the branch below runs again.
            SCAssert.Assert((_regenInfo._reason & RegenInfo.eRegenReason.kWeakFeatureChanged) == 0, "We are wasting time here");

            #region entity had a weak feature change so we are notifying
            // kNotify shares this branch with kWeakFeatureChanged; here only the driver joint is
            // notified, and features, bolts, joints and welds are at most queued with kSupport.
            if ((_regenReason & RegenInfo.eRegenReason.kWeakFeatureChanged) != 0 ||
                (_regenReason & RegenInfo.eRegenReason.kNotify) != 0)
            {
                // Add this object's driver joint as needing re-generation.
                AddDriverJointAsNotify(obj);

                if (ShouldBuildSupport)
                {
                    // Now add all driven ancillary items as requiring support.
                    var driven = new HashSet<Guid>();
                    // All four walkers feed one set, so an object found by more than one of them
                    // is queued once.
                    driven.UnionWith(GetFeatures(obj));
                    driven.UnionWith(GetDrivenBolts(obj));
                    driven.UnionWith(GetDrivenJoints(obj, false));
                    driven.UnionWith(GetDrivenWelds(obj));

                    foreach (Guid drivenUid in driven)
                        AddSupportItem(drivenUid);
                }

                // Records both weak and notify, though the tests above only return early on erase,
                // hard change and hard feature change.
                _regenInfo._reason |= RegenInfo.eRegenReason.kWeakFeatureChanged | RegenInfo.eRegenReason.kNotify | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity had a weak feature change so we are notifying

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kSupport) != 0)
                return;

            #region entity is to be collected
            else if ((_regenReason & RegenInfo.eRegenReason.kSupport) != 0)
            {
                // A support-only visit collects the features alone and marks them kSupport.
                var features = new HashSet<Guid>();
                features.UnionWith(GetFeatures(obj));
                foreach (Guid featUid in features)
                    AddSupportItem(featUid);

                _regenInfo._reason |= RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity is to be collected

            // Reached when no handled bit is present in the incoming reason, for example kUnset.
            SCAssert.Assert(false, "Unknown / unhandled regen reason");
        }

        /// <summary>
        /// Mirrors visit_AtomicElement's levels, but only joints from GetDrivenJoints are
        /// propagated; features, bolts and welds are not gathered for this type.
        /// </summary>
        override public void visit_UserDefinedPoint(Autodesk.AdvanceSteel.Modelling.UserDefinedPoint obj)
        {
            if (null == obj)
            {
                SCAssert.Assert(false, "Invalid fabrication object in regeneration");
                return;
            }

            if ((_regenInfo._reason & RegenInfo.eRegenReason.kErased) != 0)
                return;

            #region entity was erased
            else if ((_regenReason & RegenInfo.eRegenReason.kErased) != 0)
            {
                // Now add all joints driven by this UserDefinedPoint atomic as needing erase, because their features 
                // need erase, too.
                var driven = new HashSet<Guid>();
                // All driven joints, not only the feature-sensitive ones, are queued for erase.
                driven.UnionWith(GetDrivenJoints(obj, false));
                foreach (Guid drivenUid in driven)
                    AddNewlyChangedItem(drivenUid, RegenInfo.eRegenReason.kErased);

                // Next add this object's driver joint as needing eraseion.
                AddDriverJointAsErase(obj);

                // kAll stops every later visit at the first check.
                _regenInfo._reason |= RegenInfo.eRegenReason.kAll;

                return;
            }
            #endregion entity was erased

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardChange) != 0)
                return;

            #region entity had a hard change
            else if ((_regenReason & RegenInfo.eRegenReason.kHardChange) != 0)
            {
                // Add all joints driven by this UserDefinedPoint atomic as needing regeneration
                var driven = new HashSet<Guid>();
                // Every driven joint is rebuilt with kHardChange; the feature-sensitive filter
                // applies only at the hard feature level.
                driven.UnionWith(GetDrivenJoints(obj, false));
                foreach (Guid drivenUid in driven)
                    AddNewlyChangedItem(drivenUid, RegenInfo.eRegenReason.kHardChange);

                // Next add this object's driver joint as needing re-generation.
                AddDriverJointAsNotify(obj);

                // Sets every bit below kErased, so only a later erase does further work.
                _regenInfo._reason |= RegenInfo.eRegenReason.kWeakFeatureChanged | 
                                        RegenInfo.eRegenReason.kHardFeatureChanged | RegenInfo.eRegenReason.kHardChange |
                                        RegenInfo.eRegenReason.kNotify | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity had a hard change

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardFeatureChanged) != 0)
                return;

            #region entity had a hard feature change
            else if ((_regenReason & RegenInfo.eRegenReason.kHardFeatureChanged) != 0)
            {
                // First add all connection-happy joints as needing regeneration
                // because their features need regeneration, too.
                var driven = new HashSet<Guid>();
                // With true, only driven UserAutoConstructionObject items whose
                // UpdateWhenDriverFeatChanged is set are returned and rebuilt.
                IEnumerable<Guid> ccjs = GetDrivenJoints(obj, true);
                driven.UnionWith(ccjs);

                foreach (Guid drivenUid in driven)
                    AddNewlyChangedItem(drivenUid, RegenInfo.eRegenReason.kHardChange);

                // Next add this object's driver joint as needing re-generation.
                AddDriverJointAsNotify(obj);

                if (ShouldBuildSupport)
                {
                    // Also add non-connection-happy joints driven by this UserDefinedPoint atomic 
                    // as needing support (but only if the guids of the two lists differ).
                    IEnumerable<Guid> dj = GetDrivenJoints(obj, false);
                    // Example: driven joints {P, Q} with ccjs = {Q} leave {P}, which gets
                    // kSupport, while Q was already queued with kHardChange.
                    HashSet<Guid> hs = new HashSet<Guid>();
                    hs.UnionWith(dj);
                    hs.ExceptWith(ccjs);
                    foreach (Guid drivenUid in hs)
                        AddSupportItem(drivenUid);
                }

                // kHardChange stays unset, so a later hard change still propagates to all driven
                // joints.
                _regenInfo._reason |= RegenInfo.eRegenReason.kHardFeatureChanged |
                                        RegenInfo.eRegenReason.kNotify | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity had a hard feature change

            // The assert does not return; a repeated weak feature or notify reason still runs the
            // branch below.
            SCAssert.Assert((_regenInfo._reason & RegenInfo.eRegenReason.kWeakFeatureChanged) == 0, "We are wasting time here");

            #region entity had a weak feature change so we are notifying
            // For this type the driver joint is notified, and with a support set every driven
            // joint gets kSupport.
            if ((_regenReason & RegenInfo.eRegenReason.kWeakFeatureChanged) != 0 ||
                (_regenReason & RegenInfo.eRegenReason.kNotify) != 0)
            {
                // Add this object's driver joint as needing re-generation.
                AddDriverJointAsNotify(obj);

                if (ShouldBuildSupport)
                {
                    // Now add all driven items as requiring support.
                    var driven = new HashSet<Guid>();
                    // Unfiltered list, so feature-sensitive joints are included too, but only as
                    // support.
                    driven.UnionWith(GetDrivenJoints(obj, false));

                    foreach (Guid drivenUid in driven)
                        AddSupportItem(drivenUid);
                }

                // Records weak, notify and support; as above, only the stronger levels cause an
                // early return.
                _regenInfo._reason |= RegenInfo.eRegenReason.kWeakFeatureChanged |
                                        RegenInfo.eRegenReason.kNotify | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity had a weak feature change so we are notifying

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kSupport) != 0)
                return;

            #region entity is to be collected
            else if ((_regenReason & RegenInfo.eRegenReason.kSupport) != 0)
            {
                // A support-only visit queues nothing here and just records the flag.
                _regenInfo._reason |= RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity is to be collected

            // Reached when no handled bit is present in the incoming reason, for example kUnset.
            SCAssert.Assert(false, "Unknown / unhandled regen reason");
        }

        /// <summary>
        /// Unlike most visit_ methods it neither tests obj for null nor writes _regenInfo._reason
        /// itself, and most paths end by passing the plate to visit_Plate. The fold relations are
        /// fetched before any reason test, so obj must be non-null on entry.
        /// </summary>
        override public void visit_FoldedPlate(Autodesk.AdvanceSteel.Modelling.FoldedPlate obj)
        {
            HashSet<Guid> drivens = new HashSet<Guid>();

            // Add the associated fold relations to be processed.
            PlateFoldRelation[] frs = obj.GetAllFoldRelations();
            // Collects each fold relation's unique id; the set keeps each id once.
            drivens.UnionWith(frs.Select(x => x.GetUniqueId()));

            // Returns without calling visit_Plate, so a plate whose erase is already recorded gets
            // no further handling.
            if ((_regenInfo._reason & RegenInfo.eRegenReason.kErased) != 0)
                return;

            #region entity was erased
            else if ((_regenReason & RegenInfo.eRegenReason.kErased) != 0)
            {
                // Add the driven objects as needing erase.
                foreach (Guid uid in drivens)
                    AddNewlyChangedItem(uid, RegenInfo.eRegenReason.kErased);
            }
            #endregion entity was erased

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardChange) != 0)
                return;

            #region entity had a hard change
            else if ((_regenReason & RegenInfo.eRegenReason.kHardChange) != 0)
            {
                // Add the driven objects as needing update.
                foreach (Guid uid in drivens)
                    AddNewlyChangedItem(uid, RegenInfo.eRegenReason.kHardChange);
            }
            #endregion entity had a hard change

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardFeatureChanged) != 0 ||
                     (_regenInfo._reason & RegenInfo.eRegenReason.kWeakFeatureChanged) != 0 ||
                     (_regenInfo._reason & RegenInfo.eRegenReason.kNotify) != 0)
            {
                // The fold relations are already queued, but a stronger feature change must
                // still reach the plate.
                if ((_regenReason & RegenInfo.eRegenReason.kHardFeatureChanged) != 0)
                    visit_Plate(obj);
                // The plate already has a feature or notify level recorded, so its fold relations
                // are not queued again. Only an incoming kHardFeatureChanged still reaches
                // visit_Plate before this return.
                return;
            }

            #region entity had a soft change or is a notify or harder
            else if ((_regenReason & RegenInfo.eRegenReason.kHardFeatureChanged) != 0 ||
                     (_regenReason & RegenInfo.eRegenReason.kWeakFeatureChanged) != 0 ||
                     (_regenReason & RegenInfo.eRegenReason.kNotify) != 0)
            {
                // Add the driven objects as needing update.
                foreach (Guid uid in drivens)
                    AddNewlyChangedItem(uid, RegenInfo.eRegenReason.kNotify);
            }
            #endregion entity had a soft change or is a notify or harder

            // Reached after the erase, hard change and feature/notify branches queue the fold
            // relations, and also when no branch matched, so visit_Plate then sees the same
            // _regenReason.
            visit_Plate(obj);
        }

        /// <summary>
        /// Forwards erase, hard change and notify unchanged to obj.FoldedPlateParent, so obj and
        /// its parent must both be non-null. Any other single reason, such as kHardFeatureChanged
        /// alone, reaches the final assert.
        /// </summary>
        override public void visit_PlateFoldRelation(Autodesk.AdvanceSteel.Modelling.PlateFoldRelation obj)
        {
            if ((_regenInfo._reason & RegenInfo.eRegenReason.kErased) != 0)
                return;

            #region entity was erased
            else if ((_regenReason & RegenInfo.eRegenReason.kErased) != 0)
            {
                // Add the driven objects as needing erase.
                Autodesk.AdvanceSteel.Modelling.FoldedPlate plate = obj.FoldedPlateParent;
                // The parent plate is queued with kErased when one of its fold relations is
                // erased.
                AddNewlyChangedItem(plate.GetUniqueId(), RegenInfo.eRegenReason.kErased);

                // kErased is recorded, so any later visit of this relation returns at the first
                // check.
                _regenInfo._reason |= RegenInfo.eRegenReason.kHardChange | RegenInfo.eRegenReason.kErased | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity was erased

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardChange) != 0)
                return;

            #region entity had a hard change
            else if ((_regenReason & RegenInfo.eRegenReason.kHardChange) != 0)
            {
                // Add the driven objects as needing update.
                Autodesk.AdvanceSteel.Modelling.FoldedPlate plate = obj.FoldedPlateParent;
                // A hard change of the relation becomes a hard change of the whole parent plate.
                AddNewlyChangedItem(plate.GetUniqueId(), RegenInfo.eRegenReason.kHardChange);

                // kNotify is not recorded, but a later notify still returns early because
                // kHardChange is tested first.
                _regenInfo._reason |= RegenInfo.eRegenReason.kHardChange | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity had a hard change

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kNotify) != 0)
                return;

            #region entity is to notify
            else if ((_regenReason & RegenInfo.eRegenReason.kNotify) != 0)
            {
                // Add the driven objects as needing notification.
                Autodesk.AdvanceSteel.Modelling.FoldedPlate plate = obj.FoldedPlateParent;
                // The parent plate receives the same kNotify reason.
                AddNewlyChangedItem(plate.GetUniqueId(), RegenInfo.eRegenReason.kNotify);

                // Recording kNotify and kSupport stops repeated notify or support visits of this
                // relation.
                _regenInfo._reason |= RegenInfo.eRegenReason.kNotify | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity is to notify

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kSupport) != 0)
                return;

            #region entity is to support
            else if ((_regenReason & RegenInfo.eRegenReason.kSupport) != 0)
            {
                // A support-only visit queues nothing and just records the flag.
                _regenInfo._reason |= RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion        

            // Reached when no handled bit is present, for example kHardFeatureChanged or
            // kWeakFeatureChanged alone.
            SCAssert.Assert(false, "Unknown / unhandled regen reason");
        }

        /// <summary>
        /// Handles only erased, hard change and support, so a notify or feature reason alone
        /// reaches the final assert. Objects from HelperMethods.GetConnectedObjects get
        /// kWeakFeatureChanged in both change branches. Holes found by GetBoltHoles follow the
        /// bolt's own strength: erased for an erase, hard change for a hard change.
        /// </summary>
        override public void visit_ScrewBoltPattern(Autodesk.AdvanceSteel.Modelling.ScrewBoltPattern obj)
        {
            if (null == obj)
            {
                SCAssert.Assert(false, "Invalid fabrication object in regeneration");
                return;
            }

            if ((_regenInfo._reason & RegenInfo.eRegenReason.kErased) != 0)
                return;

            #region entity was erased
            else if ((_regenReason & RegenInfo.eRegenReason.kErased) != 0)
            {
                // First add owning structural steel as needing update.
                IEnumerable<Guid> this_has_been_deliberately_left_as_an_iEnumerable = HelperMethods.GetConnectedObjects(_att.RevitLink, obj);
                // Connected objects are queued with kWeakFeatureChanged even when the bolt is
                // erased, so they are updated rather than removed.
                foreach (Guid uid in this_has_been_deliberately_left_as_an_iEnumerable)
                    AddNewlyChangedItem(uid, RegenInfo.eRegenReason.kWeakFeatureChanged);

                // Now add all hole as needing erase.
                IEnumerable<Guid> holes = GetBoltHoles(obj);
                // GetBoltHoles returns a lazy union, and it is enumerated here, when the holes are
                // queued.
                foreach (Guid holeUid in holes)
                    AddNewlyChangedItem(holeUid, RegenInfo.eRegenReason.kErased);

                // Next add this object's driver joint as needing eraseion.
                AddDriverJointAsErase(obj);

                // kErased is recorded, so any later visit of this bolt returns at the first check.
                _regenInfo._reason |= RegenInfo.eRegenReason.kHardChange | RegenInfo.eRegenReason.kErased |
                                      RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity was erased

            // A plain if works the same as else if here, because every path through the erase
            // branch above returns.
            if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardChange) != 0)
                return;

            #region entity had a hard change
            else if ((_regenReason & RegenInfo.eRegenReason.kHardChange) != 0)
            {
                // First add owning structural steel as needing update.
                IEnumerable<Guid> this_has_been_deliberately_left_as_an_iEnumerable = HelperMethods.GetConnectedObjects(_att.RevitLink, obj);
                foreach (Guid uid in this_has_been_deliberately_left_as_an_iEnumerable)
                    AddNewlyChangedItem(uid, RegenInfo.eRegenReason.kWeakFeatureChanged);

                // Now add all holes as needing re-group.
                IEnumerable<Guid> holes = GetBoltHoles(obj);
                foreach (Guid holeUid in holes)
                    AddNewlyChangedItem(holeUid, RegenInfo.eRegenReason.kHardChange);

                // Next add this object's driver joint as needing re-grouping.
                AddDriverJointAsNotify(obj);

                // Recording kHardChange makes every later non-erase visit of this bolt return at
                // this check.
                _regenInfo._reason |= RegenInfo.eRegenReason.kHardChange | RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity had a hard change

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kSupport) != 0)
                return;

            #region entity is to be collected
            else if ((_regenReason & RegenInfo.eRegenReason.kSupport) != 0)
            {
                // A support-only visit queues nothing and records only the flag.
                _regenInfo._reason |= RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity is to be collected

            // Reached for kNotify, kWeakFeatureChanged or kHardFeatureChanged alone, none of which
            // this type handles.
            SCAssert.Assert(false, "Unknown / unhandled regen reason");
        }

        /// <summary>
        /// Treats kNotify and kHardChange alike. Connected objects get kNotify when the weld is
        /// erased, but only kSupport, and only with a support set, when it changes.
        /// </summary>
        override public void visit_WeldPattern(Autodesk.AdvanceSteel.Modelling.WeldPattern obj)
        {
            if (null == obj)
            {
                SCAssert.Assert(false, "Invalid fabrication object in regeneration");
                return;
            }

            if ((_regenInfo._reason & RegenInfo.eRegenReason.kErased) != 0)
                return;

            #region entity was erased
            else if ((_regenReason & RegenInfo.eRegenReason.kErased) != 0)
            {
                // First add owning structural steel as needing notification.
                IEnumerable<Guid> this_has_been_deliberately_left_as_an_iEnumerable = HelperMethods.GetConnectedObjects(_att.RevitLink, obj);
                // Connected objects are notified rather than erased when the weld is removed.
                foreach (Guid uid in this_has_been_deliberately_left_as_an_iEnumerable)
                    AddNewlyChangedItem(uid, RegenInfo.eRegenReason.kNotify);

                // Next add this object's driver joint as needing erase.
                AddDriverJointAsErase(obj);

                // kAll stops every later visit at the first check.
                _regenInfo._reason |= RegenInfo.eRegenReason.kAll;

                return;
            }
            #endregion entity was erased

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardChange) != 0)
                return;

            #region entity had a hard change
            else if ((_regenReason & RegenInfo.eRegenReason.kNotify) != 0 ||
                     (_regenReason & RegenInfo.eRegenReason.kHardChange) != 0)
            {
                // First add this object's driver joint as needing re-drawn.
                AddDriverJointAsNotify(obj);

                // Without a support set only the driver joint is queued from this branch.
                if (ShouldBuildSupport)
                {
                    // Next add owning structural steel as requiring support.
                    IEnumerable<Guid> this_has_been_deliberately_left_as_an_iEnumerable = HelperMethods.GetConnectedObjects(_att.RevitLink, obj);
                    foreach (Guid uid in this_has_been_deliberately_left_as_an_iEnumerable)
                        AddSupportItem(uid);
                }

                // Covers hard change, notify and support, so only a later erase still propagates.
                _regenInfo._reason |= RegenInfo.eRegenReason.kHardChange | RegenInfo.eRegenReason.kNotify |
                                      RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity had a hard change

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kSupport) != 0)
                return;

            #region entity is to be collected
            else if ((_regenReason & RegenInfo.eRegenReason.kSupport) != 0)
            {
                // A support-only visit queues nothing and records only the flag.
                _regenInfo._reason |= RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity is to be collected

            // Reached for kWeakFeatureChanged or kHardFeatureChanged alone, which this type does
            // not handle.
            SCAssert.Assert(false, "Unknown / unhandled regen reason");
        }

        /// <summary>
        /// Like visit_WeldPattern, it treats kNotify and kHardChange alike. Its propagation targets
        /// are the weld patterns it drives, found through GetDrivenWelds.
        /// </summary>
        override public void visit_Connector(Autodesk.AdvanceSteel.Modelling.Connector obj)
        {
            if (null == obj)
            {
                SCAssert.Assert(false, "Invalid fabrication object in regeneration");
                return;
            }

            // Returning before the count check skips the driven-object walk for an erase that is
            // already recorded.
            if ((_regenInfo._reason & RegenInfo.eRegenReason.kErased) != 0)
                return;

            // The assert expects every driven object to resolve to a weld pattern; welds is
            // computed here, before branching, because both change branches use it.
            int nbRealConn = obj.NumberOfDrivenConObj;
            IEnumerable<Guid> welds = GetDrivenWelds(obj);
            SCAssert.Assert(nbRealConn == welds.Count(), "Wrong assumption about connector driven");

            #region entity was erased
            // On erase the driven welds are queued with kNotify rather than kErased, while the
            // driver joint is queued with kErased.
            if ((_regenReason & RegenInfo.eRegenReason.kErased) != 0)
            {
                // First add all welds and/or bolt patterns as needing erase. Because we don't know yet how to 
                // generate the welds and/or bolt patterns, these objects will never get auto-regenerated. We will
                // need to use their owning structural steel to regenerate them.
                foreach (Guid weldUid in welds)
                    AddNewlyChangedItem(weldUid, RegenInfo.eRegenReason.kNotify);

                // Next add this object's driver joint as needing erasion.
                AddDriverJointAsErase(obj);

                // kAll stops every later visit at the first check.
                _regenInfo._reason |= RegenInfo.eRegenReason.kAll;

                return;
            }
            #endregion entity was erased

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardChange) != 0)
                return;

            #region entity had a hard change
            else if ((_regenReason & RegenInfo.eRegenReason.kNotify) != 0 ||
                     (_regenReason & RegenInfo.eRegenReason.kHardChange) != 0)
            {
                // First add this object's driver joint as needing re-drawn.
                AddDriverJointAsNotify(obj);

                // Next add all welds and/or bolt patterns as needing support. Because we don't know yet how to 
                // generate the welds and/or bolt patterns, these objects will never get auto-regenerated. We will
                // need to use their owning structural steel to regenerate them.
                if (ShouldBuildSupport)
                {
                    // Welds are queued only as support, and only when a support set was given.
                    foreach (Guid weldUid in welds)
                        AddSupportItem(weldUid);
                }

                // Covers hard change, notify and support, so only a later erase still does work.
                _regenInfo._reason |= RegenInfo.eRegenReason.kHardChange | RegenInfo.eRegenReason.kNotify |
                                      RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity had a hard change

            else if ((_regenInfo._reason & RegenInfo.eRegenReason.kSupport) != 0)
                return;

            #region entity is to be collected
            else if ((_regenReason & RegenInfo.eRegenReason.kSupport) != 0)
            {
                // A support-only visit queues nothing and records only the flag.
                _regenInfo._reason |= RegenInfo.eRegenReason.kSupport;

                return;
            }
            #endregion entity is to be collected

            // Reached for kWeakFeatureChanged or kHardFeatureChanged alone.
            SCAssert.Assert(false, "Unknown / unhandled regen reason");
        }

        /// <summary>
        /// Propagates to the feature's owner through obj.GetOwner. When the owner is null the
        /// method returns without any assert and leaves _regenInfo unchanged, whatever the reason.
        /// </summary>
        override public void visit_ConnectionHoleFeature(Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature obj)
        {
            if (null == obj)
            {
                SCAssert.Assert(false, "Invalid fabrication object in regeneration");
                return;
            }

            // Get the owning element (atomic).
            Autodesk.AdvanceSteel.CADAccess.FilerObject owner = obj.GetOwner();
            if (null != owner)
            {
                if ((_regenInfo._reason & RegenInfo.eRegenReason.kErased) != 0)
                    return;

                #region entity was erased
                else if ((_regenReason & RegenInfo.eRegenReason.kErased) != 0)
                {
                    // The owner is queued with kWeakFeatureChanged. If it is visited as an
                    // AtomicElement, this lands in the weak or notify branch, which notifies its
                    // driver joint and at most queues support items.
                    AddNewlyChangedItem(owner.GetUniqueId(), RegenInfo.eRegenReason.kWeakFeatureChanged);

                    // Add OWNING ATOMIC's driver joint as needing erase.
                    AddDriverJointAsErase(obj);

                    // AddDriverJointAsErase above is passed the feature itself, so the driver
                    // comes from the feature's own DrivingPassiveConstructionObject.
                    _regenInfo._reason |= RegenInfo.eRegenReason.kHardChange | RegenInfo.eRegenReason.kNotify | RegenInfo.eRegenReason.kErased |
                                          RegenInfo.eRegenReason.kSupport;

                    return;
                }
                #endregion entity was erased

                else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardChange) != 0)
                    return;

                #region entity had a hard change
                else if ((_regenReason & RegenInfo.eRegenReason.kHardChange) != 0)
                {
                    // A hard change of the hole also queues the owner with only
                    // kWeakFeatureChanged.
                    AddNewlyChangedItem(owner.GetUniqueId(), RegenInfo.eRegenReason.kWeakFeatureChanged);

                    // Add OWNING ATOMIC's driver joint as needing re-generation.
                    AddDriverJointAsNotify(obj);

                    // Recording kHardChange and kNotify stops later hard change, notify or weaker
                    // visits at the check below.
                    _regenInfo._reason |= RegenInfo.eRegenReason.kHardChange | RegenInfo.eRegenReason.kNotify |
                                          RegenInfo.eRegenReason.kSupport;

                    return;
                }
                #endregion entity had a hard change

                else if ((_regenInfo._reason & RegenInfo.eRegenReason.kSupport) != 0)
                    return;

                #region entity is to be collected
                else if ((_regenReason & RegenInfo.eRegenReason.kSupport) != 0)
                {
                    // A support-only visit queues nothing and records only the flag.
                    _regenInfo._reason |= RegenInfo.eRegenReason.kSupport;

                    return;
                }
                #endregion entity is to be collected

                // Reached for reasons this type does not handle, such as kNotify or a feature
                // change alone.
                SCAssert.Assert(false, "Unknown / unhandled regen reason");
            }
        }

        /// <summary>
        /// Same shape as visit_ConnectionHoleFeature, but the owner is queued with
        /// kHardFeatureChanged. If the owner is visited as an AtomicElement, that rebuilds its
        /// features, its driven bolts and its feature-sensitive joints.
        /// </summary>
        override public void visit_FeatureObject(Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject obj)
        {
            if (null == obj)
            {
                SCAssert.Assert(false, "Invalid fabrication object in regeneration");
                return;
            }

            // Get the owning element (atomic).
            Autodesk.AdvanceSteel.CADAccess.FilerObject owner = obj.GetOwner();
            if (null != owner)
            {
                if ((_regenInfo._reason & RegenInfo.eRegenReason.kErased) != 0)
                    return;

                #region entity was erased
                else if ((_regenReason & RegenInfo.eRegenReason.kErased) != 0)
                {
                    // Erasing the feature requires a hard feature change on the owner, not an
                    // erase, so the owner stays and is rebuilt.
                    AddNewlyChangedItem(owner.GetUniqueId(), RegenInfo.eRegenReason.kHardFeatureChanged);

                    // Also add OWNING ATOMIC's driver joint as needing erase.
                    AddDriverJointAsErase(obj);

                    // kErased is recorded, so any later visit of this feature returns at the first
                    // check.
                    _regenInfo._reason |= RegenInfo.eRegenReason.kHardChange | RegenInfo.eRegenReason.kNotify | 
                                          RegenInfo.eRegenReason.kErased | RegenInfo.eRegenReason.kSupport;

                    return;
                }
                #endregion entity was erased

                else if ((_regenInfo._reason & RegenInfo.eRegenReason.kHardChange) != 0)
                    return;

                #region entity had a hard change
                else if ((_regenReason & RegenInfo.eRegenReason.kHardChange) != 0)
                {
                    // The owner gets the same kHardFeatureChanged for a hard change as for an
                    // erase; only the driver joint handling differs.
                    AddNewlyChangedItem(owner.GetUniqueId(), RegenInfo.eRegenReason.kHardFeatureChanged);

                    // Also add OWNING ATOMIC's driver joint as needing re-generation.
                    AddDriverJointAsNotify(obj);

                    // Recording kHardChange stops every later non-erase visit at the check below.
                    _regenInfo._reason |= RegenInfo.eRegenReason.kHardChange | RegenInfo.eRegenReason.kNotify | 
                                          RegenInfo.eRegenReason.kSupport;

                    return;
                }
                #endregion entity had a hard change

                else if ((_regenInfo._reason & RegenInfo.eRegenReason.kSupport) != 0)
                    return;

                #region entity is to be collected
                else if ((_regenReason & RegenInfo.eRegenReason.kSupport) != 0)
                {
                    // A support-only visit queues nothing and records only the flag.
                    _regenInfo._reason |= RegenInfo.eRegenReason.kSupport;

                    return;
                }
                #endregion entity is to be collected

                // Reached for reasons this type does not handle, such as kNotify alone.
                SCAssert.Assert(false, "Unknown / unhandled regen reason");
            }
        }

        #endregion visit_ methods

        #region helpers
        /// <summary>
        /// Resolves ce's driving object to the item that should be queued. A
        /// ConnectionConstructionObject driver is replaced by its connection's first means, a bolt
        /// or weld pattern, and any other driver is queued itself. Example: a joint whose
        /// connection has a weld pattern as means 0 queues that weld pattern's Guid. If the
        /// connection or the means is null, nothing is queued.
        /// </summary>
        private void AddDriverJointAs(Autodesk.AdvanceSteel.ConstructionTypes.ConstructionElement ce, 
                                    RegenInfo.eRegenReason rr, bool bSupport)
        {
            Autodesk.AdvanceSteel.ConstructionTypes.PassiveConstructionObject driver = ce.DrivingPassiveConstructionObject;
            if (null != driver)
            {
                // The driver is tested with as, so a driver of any other type takes the else
                // branch instead of throwing.
                Autodesk.AdvanceSteel.ConstructionTypes.ConnectionConstructionObject driverJoint = (driver as ConnectionConstructionObject);
                if (null != driverJoint)
                {
                    #region driver joint is connection construction object
                    Autodesk.AdvanceSteel.Connection.Connection realConnection = driverJoint.GetConnection();
                    if (null != realConnection)
                    {
                        // Only means index 0 is used; the assert expects every connection reached
                        // here to have exactly one means.
                        SCAssert.Assert(1 == realConnection.getNumberOfMeans(), "What type of connection is this?");
                        Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement means = realConnection.getMeans(0);
                        if (null != means)
                        {
                            // With bSupport the reason rr is ignored and the means is queued with
                            // kSupport.
                            if (bSupport)
                                AddSupportItem(means.GetUniqueId());
                            else
                                AddNewlyChangedItem(means.GetUniqueId(), rr);
                            return;
                        }
                    }
                    #endregion driver joint is connection construction object
                }
                else
                {
                    #region driver joint is not a connection construction object
                    // Drivers that are not connection objects are queued directly under their own
                    // Guid.
                    if (bSupport)
                        AddSupportItem(driver.GetUniqueId());
                    else
                        AddNewlyChangedItem(driver.GetUniqueId(), rr);
                    #endregion driver joint is not a connection construction object
                }
            }
        }

        /// <summary>
        /// Queues the resolved driver with kErased.
        /// </summary>
        private void AddDriverJointAsErase(Autodesk.AdvanceSteel.ConstructionTypes.ConstructionElement ce)
        { AddDriverJointAs(ce, RegenInfo.eRegenReason.kErased, false); }

        /// <summary>
        /// Queues the resolved driver with kNotify.
        /// </summary>
        private void AddDriverJointAsNotify(Autodesk.AdvanceSteel.ConstructionTypes.ConstructionElement ce)
        { AddDriverJointAs(ce, RegenInfo.eRegenReason.kNotify, false); }

        /// <summary>
        /// bSupport is true, so the kUnset passed as rr never reaches the dictionary.
        /// </summary>
        private void AddDriverJointAsSupport(Autodesk.AdvanceSteel.ConstructionTypes.ConstructionElement ce)
        { AddDriverJointAs(ce, RegenInfo.eRegenReason.kUnset, true); }

        /// <summary>
        /// Merges reasons for an already queued Guid. Example: an entry holding kNotify that is
        /// queued again with kErased ends up as kNotify|kErased, so no earlier reason is lost.
        /// </summary>
        private void AddNewlyChangedItem(Guid uid, RegenInfo.eRegenReason rr)
        {
            RegenInfo.eRegenReason orr;
            if (_newItems2Process.TryGetValue(uid, out orr))
                orr |= rr;
            else
                orr = rr;
            _newItems2Process[uid] = orr;
            // AddChild receives only the new reason rr, not the merged value, and is called on
            // every call, including repeats of the same Guid.
            _regenInfo.AddChild(uid, rr);
        }

        /// <summary>
        /// Support items go through the same merge as every other reason, so kSupport simply ORs
        /// into whatever the Guid already holds.
        /// </summary>
        private void AddSupportItem(Guid uid)
        { AddNewlyChangedItem(uid, RegenInfo.eRegenReason.kSupport); }

        /// <summary>
        /// Converts object ids to external Guids through their handles. Handles with no mapping are
        /// left out, so the result can be shorter than the input.
        /// </summary>
        private IEnumerable<Guid> GetUids(IEnumerable<ObjectId> ids)
        {
            List<Guid> guids = new List<Guid>();
            foreach (ObjectId id in ids)
            {
                string handle = id.Handle;
                // An empty Guid from the lookup means the handle has no mapping in RevitLink.
                Guid uid = _att.RevitLink.GetExtUniqueId(handle);
                if (Guid.Empty == uid)
                {
                    // For an unmapped handle the object is looked up to check that it has no
                    // unique id of its own; the assert flags one that does but is missing from the
                    // mapping. The handle is skipped in both cases.
                    FilerObject fo = FilerObject.GetFilerObjectByHandle(handle);
                    if (null != fo)
                    {
                        Guid uid2 = fo.GetUniqueId();
                        SCAssert.Assert(Guid.Empty == uid2, "Missing association in AS handle-Guid dictionary");
                    }
                }
                else
                    guids.Add(uid);
            }
            // Built eagerly into a list, so the Guids reflect the model at the moment of the call.
            return guids;
        }

        /// <summary>
        /// Returns an empty list for a null element or one with no features; otherwise the
        /// features' ids go through GetUids, so unmapped ones are dropped.
        /// </summary>
        private IEnumerable<Guid> GetFeatures(AtomicElement atomi)
        {
            List<Guid> guids = new List<Guid>();
            if (null != atomi)
            {
                IEnumerable<ObjectId> ids = atomi.GetFeatures(false);
                // Any() skips the conversion for an empty sequence; the result is an empty list
                // either way.
                if (ids.Any())
                    guids.AddRange(GetUids(ids));
            }
            return guids;
        }

        /// <summary>
        /// Walks ce's driven construction objects by index. Connection objects are replaced by
        /// their single means, expected to be a bolt or weld pattern, and auto construction objects
        /// are returned themselves. Any other type only triggers an assert and is left out, as are
        /// null entries.
        /// </summary>
        private IEnumerable<Guid> GetAllDriven(ActiveConstructionElement ace)
        {
            List<Guid> guids = new List<Guid>();
            if (null != ace)
            {
                int numObjs = ace.NumberOfDrivenConObj;
                for (int i = 0; i < numObjs; i++)
                {
                    #region NumberOfDrivenConObj are driven by this CE
                    PassiveConstructionObject pco = ace.GetDrivenConObj(i);
                    if (null != pco)
                    {
                        #region driven obj is connection construction object
                        ConnectionConstructionObject realConnection = (pco as ConnectionConstructionObject);
                        if (null != realConnection)
                        {
                            Autodesk.AdvanceSteel.Connection.Connection jointObj = realConnection.GetConnection();
                            if (null != jointObj)
                            {
                                SCAssert.Assert(1 == jointObj.getNumberOfMeans(), "What type of connection is this?");
                                Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement atomicElem = jointObj.getMeans(0);
                                if (null != atomicElem)
                                {
                                    // The means is added whatever its type; the assert only
                                    // reports when it is neither a bolt nor a weld pattern.
                                    SCAssert.Assert(atomicElem is ScrewBoltPattern || atomicElem is WeldPattern, "Wrong assumption here?");
                                    Guid uid = atomicElem.GetUniqueId();
                                    guids.Add(uid);
                                }
                            }
                        }
                        #endregion driven obj is connection construction object
                        else
                        {
                            #region driven object is either user or auto constructed object
                            // Entries that are neither connection objects nor auto construction
                            // objects are skipped after the assert below.
                            AutoConstructionObject uacon = pco as AutoConstructionObject;
                            if (null != uacon)
                            {
                                Guid uid = uacon.GetUniqueId();
                                guids.Add(uid);
                            }
                            else
                            {
                                // What object is this?
                                SCAssert.Assert(false, "Wrong assumption here? What type of object is this?");
                            }
                            #endregion driven object is either user- or auto- constructed object
                        }
                    }
                    #endregion NumberOfDrivenConObj are driven by this CE
                }
            }
            return guids;
        }

        /// <summary>
        /// Reads the driver ids of a passive object and maps them through GetUids; returns an empty
        /// list for null or for no drivers.
        /// </summary>
        private IEnumerable<Guid> GetAllDrivers(PassiveConstructionObject pce)
        {
            List<Guid> guids = new List<Guid>();
            if (null != pce)
            {
                IEnumerable<ObjectId> ids = pce.Drivers;
                if (ids.Any())
                    guids.AddRange(GetUids(ids));
            }
            return guids;
        }

        /// <summary>
        /// Same as GetAllDrivers but reads Drivens; GetBoltHoles relies on it returning an empty
        /// list for a null object.
        /// </summary>
        private IEnumerable<Guid> GetAllDriven(PassiveConstructionObject pce)
        {
            List<Guid> guids = new List<Guid>();
            if (null != pce)
            {
                IEnumerable<ObjectId> ids = pce.Drivens;
                if (ids.Any())
                    guids.AddRange(GetUids(ids));
            }
            return guids;
        }

        /// <summary>
        /// Same index walk as GetAllDriven, but keeps only connection means that are
        /// ScrewBoltPattern; auto construction objects and weld patterns are ignored.
        /// </summary>
        private IEnumerable<Guid> GetDrivenBolts(ActiveConstructionElement ace)
        {
            List<Guid> guids = new List<Guid>();
            if (null != ace)
            {
                int numObjs = ace.NumberOfDrivenConObj;
                for (int i = 0; i < numObjs; i++)
                {
                    #region NumberOfDrivenConObj are driven by this CE
                    PassiveConstructionObject pco = ace.GetDrivenConObj(i);
                    if (null != pco)
                    {
                        #region driven obj is connection construction object
                        ConnectionConstructionObject realConnection = (pco as ConnectionConstructionObject);
                        if (null != realConnection)
                        {
                            Autodesk.AdvanceSteel.Connection.Connection jointObj = realConnection.GetConnection();
                            if (null != jointObj)
                            {
                                SCAssert.Assert(1 == jointObj.getNumberOfMeans(), "What type of connection is this?");
                                Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement atomicElem = jointObj.getMeans(0);
                                if (null != atomicElem)
                                {
                                    SCAssert.Assert(atomicElem is ScrewBoltPattern || atomicElem is WeldPattern, "Wrong assumption here?");
                                    if (atomicElem is ScrewBoltPattern)
                                    {
                                        Guid uid = atomicElem.GetUniqueId();
                                        guids.Add(uid);
                                    }
                                }
                            }
                        }
                        #endregion driven obj is connection construction object
                    }
                    #endregion NumberOfDrivenConObj are driven by this CE
                }
            }
            return guids;
        }

        /// <summary>
        /// Same walk as GetDrivenBolts, but keeps only WeldPattern means; visit_Connector compares
        /// the count of this list with NumberOfDrivenConObj.
        /// </summary>
        private IEnumerable<Guid> GetDrivenWelds(ActiveConstructionElement ace)
        {
            List<Guid> guids = new List<Guid>();
            if (null != ace)
            {
                int numObjs = ace.NumberOfDrivenConObj;
                for (int i = 0; i < numObjs; i++)
                {
                    #region NumberOfDrivenConObj are driven by this CE
                    PassiveConstructionObject pco = ace.GetDrivenConObj(i);
                    if (null != pco)
                    {
                        #region driven obj is connection construction object
                        ConnectionConstructionObject realConnection = (pco as ConnectionConstructionObject);
                        if (null != realConnection)
                        {
                            Autodesk.AdvanceSteel.Connection.Connection jointObj = realConnection.GetConnection();
                            if (null != jointObj)
                            {
                                SCAssert.Assert(1 == jointObj.getNumberOfMeans(), "What type of connection is this?");
                                Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement atomicElem = jointObj.getMeans(0);
                                if (null != atomicElem)
                                {
                                    SCAssert.Assert(atomicElem is ScrewBoltPattern || atomicElem is WeldPattern, "Wrong assumption here?");
                                    if (atomicElem is WeldPattern)
                                    {
                                        Guid uid = atomicElem.GetUniqueId();
                                        guids.Add(uid);
                                    }
                                }
                            }
                        }
                        #endregion driven obj is connection construction object
                    }
                    #endregion NumberOfDrivenConObj are driven by this CE
                }
            }
            return guids;
        }
        /// <summary>
        /// Returns driven auto construction objects only; connection objects, and so bolt and weld
        /// patterns, never appear in this list.
        /// </summary>
        private IEnumerable<Guid> GetDrivenJoints(ActiveConstructionElement ace, bool bOnlyThoseThatCareAboutFeatures)
        {
            List<Guid> guids = new List<Guid>();
            if (null != ace)
            {
                int numObjs = ace.NumberOfDrivenConObj;
                for (int i = 0; i < numObjs; i++)
                {
                    #region NumberOfDrivenConObj are driven by this CE
                    PassiveConstructionObject pco = ace.GetDrivenConObj(i);
                    if (null != pco)
                    {
                        #region driven obj is auto construction object
                        AutoConstructionObject acon = (pco as AutoConstructionObject);
                        if (null != acon)
                        {
                            // With the flag set, an object is kept only if it is a
                            // UserAutoConstructionObject and UpdateWhenDriverFeatChanged is true.
                            // Plain auto construction objects are then excluded even though they
                            // pass the first cast.
                            if (bOnlyThoseThatCareAboutFeatures)
                            {
                                UserAutoConstructionObject uacon = (acon as UserAutoConstructionObject);
                                if (null != uacon)
                                {
                                    if (uacon.UpdateWhenDriverFeatChanged)
                                    {
                                        Guid uid = acon.GetUniqueId();
                                        guids.Add(uid);
                                    }
                                }
                            }
                            else
                            {
                                // Without the flag every driven auto construction object is
                                // returned.
                                Guid uid = acon.GetUniqueId();
                                guids.Add(uid);
                            }
                        }
                        #endregion driven obj is auto construction object
                    }
                    #endregion NumberOfDrivenConObj are driven by this CE
                }
            }
            return guids;
        }

        /// <summary>
        /// Collects the objects driven by each construction object that the bolt's connection
        /// drives. Returns an empty sequence when the bolt or its connection is null.
        /// </summary>
        private IEnumerable<Guid> GetBoltHoles(ScrewBoltPattern bolt)
        {
            IEnumerable<Guid> guids = new List<Guid>();

            if (null != bolt)
            {
                Autodesk.AdvanceSteel.Connection.Connection c = bolt.GetConnection();
                if (null != c)
                {
                    int numObjs = c.NumberOfDrivenConObj;
                    for (int i = 0; i < numObjs; i++)
                    {
                        #region NumberOfDrivenConObj are driven by this CE
                        PassiveConstructionObject pco = c.GetDrivenConObj(i);
                        // Union is lazy and removes duplicates; each pass wraps the previous
                        // sequence, and the set is built when the caller enumerates the result.
                        // GetDrivenConObj is typed PassiveConstructionObject, so this calls the
                        // Drivens-based GetAllDriven, which returns an empty list for a null
                        // entry.
                        guids = guids.Union(GetAllDriven(pco));
                        #endregion NumberOfDrivenConObj are driven by this CE
                    }
                }
            }

            return guids;
        }
        #endregion helpers
    };
}
