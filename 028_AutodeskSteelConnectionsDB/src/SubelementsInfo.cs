/*
 * Keeps a two-way cache between main Advance Steel elements and the subelements they drive, keyed
 * by Guid, together with the per-subelement Revit id. IntegrateElement climbs from any element to
 * its main element, then BuildSubelementsIds walks that main element's drivens and features and
 * records them through Update, which fills both dictionaries together. GetSubelementsIds serves
 * cached entries or falls back to data persisted on the main object. Rebuild resets and
 * re-integrates a set of ids, then gives their subelements Revit ids, reusing persisted ids where
 * the Guid matches. Reset and ResetAll remove entries so that a later call walks the model again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.Revit.DB;

using Autodesk.SteelConnectionsDB.Utils;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// This is the structure responsible for storing current Subelements/Mainelement info:
    ///   Given Subelement Guid -> Main Element
    ///   Main Element -> List of Subelements
    /// </summary>
    class SubelementsInfo
    {
        #region interface for determining the main element and subelements of a given element

        /// <summary>
        /// Reads the cache only and never walks the model: each input resolves to its main Guid,
        /// and the set removes duplicate mains; inputs with no cached mapping, including
        /// Guid.Empty, go to missingElements unchanged.
        /// </summary>
        internal void GetMainElements(ISet<Guid> elements, out ISet<Guid> mainElements, out ISet<Guid> missingElements)
        {
            mainElements = new HashSet<Guid>();
            missingElements = new HashSet<Guid>();
            foreach (Guid element in elements)
            {
                Guid mainElement = GetMainElement(element);
                if (Guid.Empty != mainElement)
                {
                    mainElements.Add(mainElement);
                }
                else
                {
                    missingElements.Add(element);
                }
            }
        }

        /// <summary>
        /// The main-element check comes first, so an element cached as a main returns itself even
        /// if it is also listed as a subelement; unknown and empty Guids give Guid.Empty.
        /// </summary>
        internal Guid GetMainElement(Guid element)
        {
            Guid mainElementId = Guid.Empty;
            if (Guid.Empty != element)
            {
                if (_main2Subelements.ContainsKey(element))
                {
                    mainElementId = element;
                }
                else
                {
                    Guid mainId;
                    if (_subelement2Main.TryGetValue(element, out mainId))
                    {
                        mainElementId = mainId;
                    }
                }
            }
            return mainElementId;
        }

        /// <summary>
        /// Returns -1 when the element has no cached main, when no record of that main has this
        /// subId, or when the matching record has not been given a Revit id yet; if several records
        /// match, the last one enumerated wins.
        /// </summary>
        internal Int32 GetRvtSubelementId(Guid element)
        {
            Int32 rvtId = -1;
            Guid mainId = GetMainElement(element);
            IDictionary<Guid, SubelementInfo> subelementInfo = null;
            if (_main2Subelements.TryGetValue(mainId, out subelementInfo))
            {
                foreach (SubelementInfo sInfo in subelementInfo.Values)
                {
                    if (sInfo.subId == element)
                    {
                        rvtId = sInfo.rvtSubId;
                    }
                }
            }
            return rvtId;
        }

        // This method returns a main element Guid if the element or one of its subelements can be integrated into current subelements dictionaries
        // Returns Guid.Empty otherwise
        // In such a case, the dictionaries are reset, and then recomputed
        internal Guid IntegrateElement(Document doc, Guid element)
        {
            // Stays Guid.Empty, and the cache is left untouched, when the document has no steel
            // attachments, the object is not user relevant, or the climb ends on no element.
            Guid elementId = Guid.Empty;
            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);
            if (null != att)
            {
                // All Advance Steel object access below happens inside a read-only fabrication
                // transaction that is disposed before the cache is rebuilt.
                using (var asTransactionManager = new FabricationReadOnlyTransaction(doc))
                {
                    try
                    {
                        FilerObject fo = SteelModelManager.Instance.GetASObject(doc, element);
                        if (null != fo && SteelDwgServices.IsUserRelevantObject(fo))
                        {
                            ConstructionElement ce = fo as ConstructionElement;

                            // The outer loop runs again at most once, when a connection construction
                            // object is found, restarting the climb from the owner of the original
                            // feature.
                            var isStillDriving = true;
                            var hasRestarted = false;
                            // Each pass runs the inner climb once; the flags below allow exactly
                            // one extra pass.
                            while (isStillDriving)
                            {
                                // The climb follows the driving passive construction object when
                                // there is one, otherwise moves from a feature to its owner, and
                                // stops at the first element that is neither driven nor a feature.
                                // Example: feature F owned by element B, which is driven by object
                                // J that has no driver: F to B to J, and J is the result. An owner
                                // that is not a ConstructionElement makes ce null and ends the
                                // climb with no result.
                                while (null != ce)
                                {
                                    if (ce.HasDrivingPassiveConstructionObject)
                                    {
                                        ce = ce.DrivingPassiveConstructionObject;
                                        continue;
                                    }

                                    FeatureObject feat = ce as FeatureObject;

                                    if (null == feat)
                                    {
                                        break;
                                    }

                                    ce = feat.GetOwner() as ConstructionElement;
                                }
                                // Cleared here so the loop ends unless the restart branch below
                                // sets it again.
                                isStillDriving = false;

                                // in construction, things like concon drives the pht auto beams made of conprofiles, some other things as well
                                if (ce is ConnectionConstructionObject && !hasRestarted)
                                {
                                    // this is what it is responsible for generating the steel and we need it in the case of the material intersections
                                    FeatureObject feat = fo as FeatureObject;
                                    // Starts a second climb from the owner of the original feature
                                    // instead of stopping at the connection construction object;
                                    // hasRestarted prevents a third pass even if that climb
                                    // reaches such an object again.
                                    if (null != feat)
                                    {
                                        ce = feat.GetOwner() as ConstructionElement;
                                        isStillDriving = true;
                                        hasRestarted = true;
                                    }
                                    else
                                    {
                                        // When the original object is not a feature, ce stays on
                                        // the connection construction object and becomes the
                                        // result.
                                        SCAssert.Assert(false, "What other that a feat can a concon drive?");
                                    }
                                }
                            }

                            if (null != ce)
                            {
                                elementId = ce.GetUniqueId();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are reported through SCAssert and swallowed, so the method
                        // goes on with whatever elementId holds.
                        SCAssert.Assert(false, ex);
                    }
                }

                if (Guid.Empty != elementId)
                {
                    // Reset must come first: BuildSubelementsIds does nothing for a main that is
                    // already cached, so without it no walk would run and integration would report
                    // failure.
                    Reset(elementId);
                    if (!BuildSubelementsIds(doc, elementId))
                    {
                        // A main whose object is not user relevant is reported as not integrated.
                        elementId = Guid.Empty;
                    }
                }
            }
            return elementId;
        }

        // This method Builds the full dictionaries for a main element, if not present, and the relevant
        // derived dictionaries
        // Returns true if one can find a non empty Main element
        private bool BuildSubelementsIds(Document doc, Guid mainElement)
        {
            // Replaced by the cache lookup or by a fresh dictionary below; it never reaches Update
            // unchanged.
            IDictionary<Guid, SubelementInfo> subelementInfo = new Dictionary<Guid, SubelementInfo>();

            bool hasMainFeat = false;
            if (Guid.Empty != mainElement)
            {
                // When mainElement is already cached, nothing is rebuilt and the method returns
                // false.
                if (!_main2Subelements.TryGetValue(mainElement, out subelementInfo))
                {
                    subelementInfo = new Dictionary<Guid, SubelementInfo>();

                    SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);
                    if (null != att)
                    {
                        using (var asTransactionManager = new FabricationReadOnlyTransaction(doc))
                        {
                            try
                            {
                                FilerObject mainFeat = SteelModelManager.Instance.GetASObject(doc, mainElement);
                                if (SteelDwgServices.IsUserRelevantObject(mainFeat))
                                {
                                    // Set before the checks below, so if a later step throws, the
                                    // exception is swallowed and Update still records whatever
                                    // subelementInfo holds at that point.
                                    hasMainFeat = true;
                                    ConstructionElement ce = mainFeat as ConstructionElement;
                                    // it might be the case that the main element is actually a subelement
                                    if (null != ce && ce.HasDrivingPassiveConstructionObject)
                                    {
                                        // An element with a driving passive construction object is
                                        // itself a subelement and cannot own a subelement list.
                                        throw new ArgumentException("You should not ask for the subelements of a subelement");
                                    }

                                    // see if mainElement is subelement of another element
                                    Guid parentId;
                                    // mainElement is recorded as a subelement of parentId. If the
                                    // parent still resolves in the document the request is
                                    // refused; otherwise the parent is treated as stale and its
                                    // whole entry and reverse mappings are dropped, so mainElement
                                    // can be recorded as a main.
                                    if (_subelement2Main.TryGetValue(mainElement, out parentId))
                                    {
                                        // it makes no sense in this case
                                        FilerObject fParent = SteelModelManager.Instance.GetASObject(doc, parentId);
                                        if (null != fParent)
                                        {
                                            throw new ArgumentException("You should not ask for the subelements of a subelement");
                                        }

                                        IDictionary<Guid, SubelementInfo> parentSubelements;
                                        if (_main2Subelements.TryGetValue(parentId, out parentSubelements))
                                        {
                                            // remove old references
                                            foreach (KeyValuePair<Guid, SubelementInfo> keyVal in parentSubelements)
                                            {
                                                _subelement2Main.Remove(keyVal.Key);
                                            }
                                            _main2Subelements.Remove(parentId);
                                        }
                                        else
                                        {
                                            SCAssert.Assert(false, "Inconsistent subelements info");
                                        }
                                    }

                                    // Fills subelementInfo by walking drivens and features from
                                    // the main object, with directParentId set for each entry.
                                    GetDrivens(mainFeat, ref subelementInfo);
                                }
                            }
                            catch (Exception ex)
                            {
                                SCAssert.Assert(false, ex);
                            }
                        }
                    }

                    if (hasMainFeat)
                    {
                        // Recorded only for user-relevant mains, so an irrelevant main leaves no
                        // cache entry and returns false.
                        Update(mainElement, subelementInfo);
                    }
                }
            }

            return hasMainFeat;
        }

        // return the subelements info, full, as long as it can recover it
        internal IDictionary<Guid, SubelementInfo> GetSubelementsIds(Document doc, Guid mainElement)
        {
            IDictionary<Guid, SubelementInfo> subelementInfo = null;
            if (Guid.Empty != mainElement)
            {
                // A cached list is returned as the stored dictionary instance, not a copy, so
                // changes by the caller change the cache.
                _main2Subelements.TryGetValue(mainElement, out subelementInfo);
            }

            if (null == subelementInfo)
            {
                // A Guid known only as a subelement is asserted against and gets an empty result
                // instead of a lookup.
                if (_subelement2Main.ContainsKey(mainElement))
                {
                    SCAssert.Assert(false, "Should not ask for a subelement of a subelement");
                }
                else
                {
                    SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);
                    if (null != att)
                    {
                        using (var asTransactionManager = new FabricationReadOnlyTransaction(doc))
                        {
                            try
                            {
                                FilerObject mainFeat = SteelModelManager.Instance.GetASObject(doc, mainElement);
                                if (null != mainFeat)
                                {
                                    // The fallback reads subelement data persisted on the main
                                    // object, not the drivens graph, copies subId (from the key),
                                    // rvtSubId and directParentId into new records, and caches
                                    // them through Update.
                                    IDictionary<Guid, SubelementInfo> asSI = AsyncRvtDataSerializer.LoadSubelementsData(mainFeat);
                                    subelementInfo = new Dictionary<Guid, SubelementInfo>();
                                    foreach (KeyValuePair<Guid, SubelementInfo> keyVal in asSI)
                                    {
                                        SubelementInfo ssi = new SubelementInfo();

                                        ssi.subId = keyVal.Key;
                                        ssi.rvtSubId = keyVal.Value.rvtSubId;
                                        ssi.directParentId = keyVal.Value.directParentId;

                                        // insert in our subelement info to return
                                        subelementInfo.Add(keyVal.Key, ssi);
                                    }
                                    Update(mainElement, subelementInfo);
                                }
                            }
                            catch (Exception ex)
                            {
                                SCAssert.Assert(false, ex);
                            }
                        }
                    }
                }
            }

            // Callers never receive null; an unknown or unloadable main yields an empty dictionary
            // that is not cached.
            if (null == subelementInfo)
            {
                subelementInfo = new Dictionary<Guid, SubelementInfo>();
            }
            return subelementInfo;
        }
        #endregion

        #region internal methods for full dictionary build

        // These two methods are just traversing Drivens/Features as we are used to
        // and build the empty dictionaries, along with the relevant derived dictionaries
        private void GetDrivens(FilerObject fo, ref IDictionary<Guid, SubelementInfo> drivens)
        {
            // Recursive collector: every element reached is added to drivens with directParentId
            // set to the Guid of the object that led to it.
            if (fo == null) return;

            Guid moId = fo.GetUniqueId();

            // Passive construction objects add each driven whose type passes the Revit
            // user-relevant filter; drivens of other types are skipped and not walked further.
            if (fo is PassiveConstructionObject)
            {
                PassiveConstructionObject pco = fo as PassiveConstructionObject;
                if (null != pco)
                {
                    foreach (ObjectId objId in pco.Drivens)
                    {
                        FilerObject driven = DatabaseManager.Open(objId);
                        if (null != driven && SteelDwgServices.GetFilterForRvtUserRelevantObjects().Filter(driven.Type()) != 0)
                        {
                            Guid drivenId = driven.GetUniqueId();
                            if (Guid.Empty != drivenId)
                            {
                                SubelementInfo driveInfo;
                                if (drivens.TryGetValue(drivenId, out driveInfo))
                                {
                                    // A subelement reached a second time through a different
                                    // parent is asserted against, but the entry is still
                                    // overwritten, so the last parent visited wins.
                                    SCAssert.Assert(driveInfo.directParentId == moId, "Inconsistent duplicated subelement");
                                }
                                drivens[drivenId] = new SubelementInfo();
                                drivens[drivenId].subId = drivenId;
                                drivens[drivenId].directParentId = moId;
                            }
                            else
                            {
                                SCAssert.Assert(false, "Unexpected element returned in driven");
                            }
                            // Recursion stops only when both the driven object and its driver are
                            // UserAutoConstructionObjects, so the drivens of a nested user auto
                            // object are not collected under this main.
                            if (!(driven is UserAutoConstructionObject) || !(pco is UserAutoConstructionObject))
                            {
                                GetDrivens(driven, ref drivens);
                            }
                        }
                    }
                }
            }
            else if (fo is AtomicElement)
            {
                // Atomic elements contribute their features, which are recorded but not recursed
                // into.
                AtomicElement atomic = fo as AtomicElement;
                if (null != atomic)
                {
                    IEnumerable<ObjectId> features = atomic.GetFeatures(false);
                    foreach (var item in features)
                    {
                        FeatureObject feat = DatabaseManager.Open(item) as FeatureObject;
                        if (null != feat)
                        {
                            // Features driven by an AutoConstructionObject are skipped here and
                            // not recorded as subelements of the atomic element.
                            AutoConstructionObject aco = feat.DrivingPassiveConstructionObject as AutoConstructionObject;
                            if (null == aco)
                            {
                                Guid featId = feat.GetUniqueId();
                                if (Guid.Empty != featId)
                                {
                                    SubelementInfo featInfo;
                                    if (drivens.TryGetValue(featId, out featInfo))
                                    {
                                        SCAssert.Assert(featInfo.directParentId == moId, "Inconsistent duplicated subelement");
                                    }
                                    drivens[featId] = new SubelementInfo();
                                    drivens[featId].subId = featId;
                                    drivens[featId].directParentId = moId;
                                }
                                else
                                {
                                    SCAssert.Assert(false, "Unexpected element returned in driven");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the two dictionaries consistent: the main entry is replaced by the given
        /// dictionary, stored by reference, and each subelement is mapped back to the main,
        /// overwriting any earlier main it had. An empty main Guid is ignored.
        /// </summary>
        private void Update(Guid mainElement, IDictionary<Guid, SubelementInfo> subelements)
        {
            if (Guid.Empty != mainElement)
            {
                _main2Subelements[mainElement] = subelements;
                foreach (KeyValuePair<Guid, SubelementInfo> keyVal in subelements)
                {
                    if (_main2Subelements.ContainsKey(keyVal.Key))
                    {
                        // The assert only reports the overlap; the reverse mapping is written
                        // anyway.
                        SCAssert.Assert(false, "Subelements of current element are recorded as main elements as well");
                    }
                    _subelement2Main[keyVal.Key] = mainElement;
                }
            }
        }
        #endregion
        #region resetting methods for refreshing current data

        // This resets all the dictionaries for one element, be it main or one of its subelements
        internal void Reset(Guid element)
        {
            // A main drops its own entry; a subelement drops its mapping and its main's entry;
            // either way all reverse mappings of the dropped entry go next. Example: main M with
            // subelements A and B; Reset(A) removes A to M and the entry of M, then A and B again,
            // leaving nothing for M. Unknown Guids change nothing.
            IDictionary<Guid, SubelementInfo> subelementInfo = null;
            if (_main2Subelements.TryGetValue(element, out subelementInfo))
            {
                _main2Subelements.Remove(element);
            }
            else
            {
                Guid mainId;
                if (_subelement2Main.TryGetValue(element, out mainId))
                {
                    _subelement2Main.Remove(element);
                    if (_main2Subelements.TryGetValue(mainId, out subelementInfo))
                    {
                        _main2Subelements.Remove(mainId);
                    }
                }
            }

            if (null != subelementInfo)
            {
                foreach (Guid subelem in subelementInfo.Keys)
                {
                    _subelement2Main.Remove(subelem);
                }
            }
        }

        // resets all the dictionaries related to these main elements
        internal void Reset(IEnumerable<Guid> elements)
        {
            // Each Guid is reset on its own, so a mix of mains and subelements is accepted, and
            // Guids already cleared by an earlier item are no-ops.
            foreach (Guid element in elements)
            {
                Reset(element);
            }
        }

        // resets all dictionaries
        internal void ResetAll()
        {
            // Both dictionaries are cleared together so no reverse mapping points to a missing
            // main.
            _main2Subelements.Clear();
            _subelement2Main.Clear();
        }
        #endregion

        // rebuild all subelements info
        // In case of something similar with function CheckForModelChanges(), we need to trigger a refresh on all the elements
        // This implies fetching the current Rvt ids of the subelements...
        internal void Rebuild(Document doc, HashSet<Guid> idsToReview)
        {
            // Clears every requested id first, whether it is a main or a subelement, so the
            // integration below starts from nothing cached for them.
            Reset(idsToReview);

            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);
            if (null != att)
            {
                // Without a Revit link nothing is rebuilt, and the ids reset above stay uncached.
                RvtExtLink rvtExtLink = att.RevitLink;
                if (null != rvtExtLink)
                {
                    HashSet<Guid> integratedIds = new HashSet<Guid>();
                    foreach (Guid guid in idsToReview)
                    {
                        // Each id climbs to its main and that main's subelements are walked again;
                        // ids that cannot be integrated are skipped.
                        Guid integratedId = IntegrateElement(doc, guid);
                        if (Guid.Empty != integratedId)
                        {
                            integratedIds.Add(integratedId);
                        }
                    }

                    // Every main element rebuilt above gets its ids, including main elements
                    // reached only through one of their subelements.
                    IEnumerable<Guid> iMainIds = idsToReview.Union(integratedIds).Intersect(_main2Subelements.Keys);
                    // The intersection keeps only Guids that are cached mains after integration,
                    // so requested subelements and unresolved ids drop out here.
                    foreach (Guid mainId in iMainIds)
                    {
                        using (var asTransactionManager = new FabricationReadOnlyTransaction(doc))
                        {
                            try
                            {
                                FilerObject mainFeat = SteelModelManager.Instance.GetASObject(doc, mainId);
                                if (null != mainFeat)
                                {
                                    // The persisted data is passed as the old dictionary so
                                    // subelements that already had a Revit id keep it.
                                    var saSI = AsyncRvtDataSerializer.LoadSubelementsData(mainFeat);
                                    BuildSubelementsIds(mainId, saSI);
                                }
                            }
                            catch (Exception ex)
                            {
                                SCAssert.Assert(false, ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the Main Elements full dictionary, completing missing indices
        /// </summary>
        /// <param name="main">Guid of main element</param>
        /// <param name="oldDictionary">Original dictionary where subelements might be already registered</param>
        /// <returns>full dictionary with all the subelements</returns>
        internal IDictionary<Guid, SubelementInfo> BuildSubelementsIds(Guid main, IDictionary<Guid, SubelementInfo> oldDictionary)
        {
            // Collects the same SubelementInfo objects held in the cache; rvtSubId is written on
            // them directly, so the cache is updated whether or not the returned dictionary is
            // used.
            IDictionary<Guid,SubelementInfo> newDict = new Dictionary<Guid,SubelementInfo>();
            // New ids continue after the largest id in oldDictionary, or start at 1 when it is
            // null, empty, or has only ids of 0 or below.
            int maxRvtId = 0;
            if (null != oldDictionary)
            {
                foreach (SubelementInfo subInfo in oldDictionary.Values)
                {
                    if (maxRvtId < subInfo.rvtSubId)
                    {
                        maxRvtId = subInfo.rvtSubId;
                    }
                }
            }
            IDictionary<Guid, SubelementInfo> subelementInfo = null;
            if (_main2Subelements.TryGetValue(main, out subelementInfo))
            {
                foreach (SubelementInfo singleInfo in subelementInfo.Values)
                {
                    SubelementInfo elemInfo = null;
                    // Example: old dictionary A=3, B=7, cached subelements A, B, C give A=3, B=7,
                    // C=8; with no old dictionary they get 1, 2, 3 in enumeration order.
                    if (null == oldDictionary)
                    {
                        singleInfo.rvtSubId = ++maxRvtId;
                    }
                    else
                    {
                        Guid subId = singleInfo.subId;
                        if (oldDictionary.TryGetValue(subId, out elemInfo))
                        {
                            singleInfo.rvtSubId = elemInfo.rvtSubId;
                        }
                        else
                        {
                            singleInfo.rvtSubId = ++maxRvtId;
                        }
                    }
                    newDict[singleInfo.subId] = singleInfo;
                }
            }
            else
            {
                // An uncached main gives an empty dictionary and no id is assigned.
                SCAssert.Assert(false, "Computing subelements info for unknown main element");
            }
            return newDict;
        }

        #region dictionaries type defitinions

        // Key value: Element Guid
        // Value Record: subelement id
        //               id of parent driving this subelement
        //               rvt id (computed independently and asynchronously)
        internal class SubelementInfo
        {
            /// <summary>
            /// Duplicates the dictionary key; GetRvtSubelementId and BuildSubelementsIds(main, old)
            /// match on this field.
            /// </summary>
            public Guid subId;
            /// <summary>
            /// Guid of the object whose drivens or features list produced this subelement, which is
            /// not always the main element.
            /// </summary>
            public Guid directParentId;
            /// <summary>
            /// -1 means no Revit id assigned yet; BuildSubelementsIds(main, old) or persisted data
            /// sets positive values.
            /// </summary>
            public Int32 rvtSubId = -1;
        }
        /// <summary>
        /// Main Guid to its subelements, keyed by subelement Guid; kept consistent with the reverse
        /// index below through Update and Reset.
        /// </summary>
        private Dictionary<Guid, IDictionary<Guid, SubelementInfo>> _main2Subelements = new Dictionary<Guid, IDictionary<Guid, SubelementInfo>>();
        /// <summary>
        /// Reverse index from subelement Guid to its main Guid; holds one main per subelement, the
        /// last one written by Update.
        /// </summary>
        private Dictionary<Guid, Guid> _subelement2Main = new Dictionary<Guid, Guid>();
        #endregion
    }
}
