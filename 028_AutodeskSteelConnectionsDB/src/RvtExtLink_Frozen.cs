/*
 * Maps Advance Steel unique ids (Guids) to Revit element ids, and the reverse, from an association
 * fixed at construction. Handles are resolved through the attachment UID dictionary of the Revit
 * document, which is fetched lazily. Handle lookups go from handle to Guid to element id. Every
 * call that would remove a link only raises an assertion and changes nothing.
 */
using System;
using System.Collections.Generic;
using Autodesk.AdvanceSteel.CADLink;
using Autodesk.AdvanceSteel.ExternalDb;
using Autodesk.Revit.DB;

namespace Autodesk.SteelConnectionsDB
{
    internal class RvtExtLink_Frozen : RvtExtLink
    {
        internal Document RvtDoc { get; set; }

        private Dictionary<Guid, ElementId> _assoc = new Dictionary<Guid, ElementId>();
        private Dictionary<ElementId, Guid> _assocInv = new Dictionary<ElementId, Guid>();

        private UidDictionary _asUidDict = null;

        /// <summary>
        /// A null association leaves both maps empty. A non-null one is kept by reference, so later
        /// changes by the caller show up in lookups. The inverse map is built from it, and if two
        /// Guids share an element id, the last one enumerated wins.
        /// </summary>
        public RvtExtLink_Frozen(Document doc, Dictionary<Guid, ElementId> assoc)
        {
            RvtDoc = doc;
            if (assoc != null)
            {
                _assoc = assoc;
                foreach (KeyValuePair<Guid, ElementId> x in assoc)
                    _assocInv[x.Value] = x.Key;
            }
        }

        public UidDictionary ExtUidDictionary
        {
            get
            {
                // The first access reads the dictionary from the attachments of RvtDoc and caches
                // it. If there are no attachments, it asserts, stays null, and is fetched again on
                // the next access.
                if (_asUidDict == null) //created on demand
                {
                    //the UID dictionary is created based on the linked RVT instance
                    SteelAttDocument asdoc = SteelModelManager.Instance.GetAttachments(RvtDoc);
                    if (asdoc != null)
                        _asUidDict = asdoc.Db.getUidDictionary();
                    else { SCAssert.Assert(false, "AS dictionary does not work without a valid database"); }
                }
                return _asUidDict;
            }
        }

        //no Revit support
        public void RemoveLink(ElementId rvtId) { SCAssert.Assert(false, "Revit Steel Worker: illegal call"); }

        public void RemoveLink(Guid uid)   { SCAssert.Assert(false, "Revit Steel Worker: illegal call"); }

        public void RemoveLinks(IEnumerable<ElementId> ids) { SCAssert.Assert(false, "Revit Steel Worker: illegal call"); }

        public void RemoveLinks(IEnumerable<Guid> uids) { SCAssert.Assert(false, "Revit Steel Worker: illegal call"); }


        //has Revit support only
        public string GetExtHandle(ElementId rvtId) 
        {
            string handle = "";
            Guid uid;
            // Returns an empty handle when the element id is not in the inverse map or no UID
            // dictionary is available.
            if (_assocInv.TryGetValue(rvtId, out uid) && ExtUidDictionary != null)
                handle = ExtUidDictionary.GetHandle(uid);
            return handle;
        }

        public string GetExtHandle(Guid extUid)
        {
            string handle = "";
            if (ExtUidDictionary != null)
                handle = ExtUidDictionary.GetHandle(extUid);
            return handle;
        }

        //works for both settings
        public ElementId GetRevitId(string strHandle)
        {
            ElementId rvtId = ElementId.InvalidElementId;
            if (ExtUidDictionary != null)
            {
                //handle -> Guid -> ElementId (didn't want to deal with other commands)
                Guid extUid = ExtUidDictionary.GetUid(strHandle);

                // An empty Guid from the dictionary keeps the default invalid id. A Guid that is
                // missing from the map gets an invalid id, not the null that TryGetValue writes.
                if (extUid != Guid.Empty && !_assoc.TryGetValue(extUid, out rvtId))
                    rvtId = ElementId.InvalidElementId;
            }
            return rvtId;
        }

        public ElementId GetRevitId(Guid uid)
        {
            ElementId rvtId = null;

            if (!_assoc.TryGetValue(uid, out rvtId))
                rvtId = ElementId.InvalidElementId;

            return rvtId;
        }

        public Guid GetExtUniqueId(string strHandle)
        {
            Guid assoc_uid = System.Guid.Empty;
            if (ExtUidDictionary != null)
                assoc_uid = ExtUidDictionary.GetUid(strHandle);
            return assoc_uid;
        }

        public Guid GetExtUniqueId(ElementId rvtId)
        {
            Guid uid;
            // For an unknown element id, TryGetValue leaves the default, so the caller receives
            // Guid.Empty.
            _assocInv.TryGetValue(rvtId, out uid);
            return uid;
        }

        public IEnumerable<Guid> GetAllExternalIds()
        {
            // Returns the live key collection, which reflects any later change to the association
            // dictionary.
            return _assoc.Keys;
        }
    }
}
