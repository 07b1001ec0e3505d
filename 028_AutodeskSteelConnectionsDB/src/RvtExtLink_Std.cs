/*
 * Maps one Revit document's element ids to external GUIDs and Advance Steel handle strings, in
 * both directions. Lookups between Revit ids and GUIDs go straight to SteelElementProperties with
 * the stored document. Lookups that involve handles also go through a UidDictionary, which is read
 * from the document's steel attachments and cached on first use. When that dictionary cannot be
 * obtained, the handle-based methods return an empty string, Guid.Empty or InvalidElementId
 * instead of throwing.
 */
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.ExternalDb;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using SD = System.Diagnostics;
using System;
using System.Collections.Generic;

namespace Autodesk.SteelConnectionsDB
{
    internal class RvtExtLink_Std : RvtExtLink
    {
        internal Autodesk.Revit.DB.Document RvtDoc
        {
            set { _rvtDoc = value; }
            get { return _rvtDoc; }
        }

        /// <summary>
        /// The dictionary is read the first time it is needed and kept in _asUidDict. If RvtDoc has
        /// no steel attachments, this asserts and returns null. Nothing is cached in that case, so
        /// the next read tries the attachments again.
        /// </summary>
        public Autodesk.AdvanceSteel.ExternalDb.UidDictionary ExtUidDictionary
        {
            get
            {
                if (null == _asUidDict)
                {
                    SteelAttDocument steelAttDoc = SteelModelManager.Instance.GetAttachments(RvtDoc);
                    if (null != steelAttDoc)
                    {
                        _asUidDict = steelAttDoc.Db.getUidDictionary();
                    }
                    else
                    {
                        Autodesk.Revit.DB.Steel.SCAssert.Assert(false, "AS dictionary does not work without a valid database");
                    }
                }
                return _asUidDict;
            }
        }

        internal RvtExtLink_Std(Autodesk.Revit.DB.Document doc)
        {
            _rvtDoc = doc;
        }        

        /// <summary>
        /// Stays null until ExtUidDictionary first finds a steel attachment document.
        /// </summary>
        private Autodesk.AdvanceSteel.ExternalDb.UidDictionary _asUidDict;
        private Autodesk.Revit.DB.Document _rvtDoc;

        #region IRvtExtLinksManager members

        /// <summary>
        /// Completely remove external Revit/AS links
        /// </summary>
        /// <param name="rvtId"></param>
        public void RemoveLink(ElementId rvtId)
        {
            Autodesk.Revit.DB.Steel.SteelElementProperties.RemoveLink(_rvtDoc, rvtId);
        }

        /// <summary>
        /// Removes the link by its external GUID instead of by the Revit element id.
        /// </summary>
        public void RemoveLink(System.Guid uid)
        {
            Autodesk.Revit.DB.Steel.SteelElementProperties.RemoveLink(_rvtDoc, uid);
        }

        /// <summary>
        /// Remove links for all elements specified
        /// </summary>
        /// <param name="ids"></param>
        public void RemoveLinks(System.Collections.Generic.IEnumerable<ElementId> ids)
        {
            // Each id goes through the single-id overload separately, so an empty sequence does
            // nothing.
            foreach (ElementId id in ids)
            {
                RemoveLink(id);
            }
        }

        public void RemoveLinks(System.Collections.Generic.IEnumerable<System.Guid> uids)
        {
            foreach (System.Guid uid in uids)
            {
                RemoveLink(uid);
            }
        }

        /// <summary>
        /// Obtain the external handle connected to the Revit element
        /// </summary>
        /// <param name="rvtId"></param>
        /// <returns></returns>
        public string GetExtHandle(ElementId rvtId)
        {
            string strHandle = "";

            // This works in two steps: the Revit id gives the external GUID, and the GUID gives
            // the handle. An empty GUID means there is no link, so the handle stays empty and the
            // dictionary is never loaded.
            System.Guid extUid = Autodesk.Revit.DB.Steel.SteelElementProperties.GetExternalId(_rvtDoc, rvtId);
            if (extUid != System.Guid.Empty && null != ExtUidDictionary)
            {
                strHandle = ExtUidDictionary.GetHandle(extUid);
            }
            return strHandle;
        }

        /// <summary>
        /// Unlike the ElementId overload, this one passes the GUID to the dictionary even when it
        /// is Guid.Empty.
        /// </summary>
        public string GetExtHandle(System.Guid extUid)
        {
            string strHandle = "";
            if (null != ExtUidDictionary)
            {
                strHandle = ExtUidDictionary.GetHandle(extUid);
            }
            return strHandle;
        }

        /// <summary>
        /// Obtain the Revit id connected to the external handle
        /// </summary>
        /// <param name="strHandle"></param>
        /// <returns></returns>
        public ElementId GetRevitId(string strHandle)
        {
            // This is the reverse of GetExtHandle: the handle gives a GUID, and the GUID gives a
            // Revit id. The result stays InvalidElementId if the dictionary is missing or the
            // handle resolves to Guid.Empty.
            ElementId rvtId = ElementId.InvalidElementId;

            if (null != ExtUidDictionary)
            {
                System.Guid extId = ExtUidDictionary.GetUid(strHandle);
                if (System.Guid.Empty != extId)
                {
                    rvtId = Autodesk.Revit.DB.Steel.SteelElementProperties.GetRevitId(_rvtDoc, extId);
                }
            }
            return rvtId;
        }

        /// <summary>
        /// Needs no dictionary, so it still works when the steel attachments are absent.
        /// </summary>
        public ElementId GetRevitId(System.Guid uid)
        {
            ElementId rvtId = ElementId.InvalidElementId;
            rvtId = Autodesk.Revit.DB.Steel.SteelElementProperties.GetRevitId(_rvtDoc, uid);
            return rvtId;
        }

        /// <summary>
        /// Returns Guid.Empty when the dictionary cannot be obtained.
        /// </summary>
        public System.Guid GetExtUniqueId(string strHandle)
        {
            System.Guid extUid = System.Guid.Empty;
            if (null != ExtUidDictionary)
            {
                extUid = ExtUidDictionary.GetUid(strHandle);
            }
            return extUid;
        }

        public System.Guid GetExtUniqueId(ElementId rvtId)
        {
            // Reads the link from the Revit document alone, without the handle dictionary.
            System.Guid extUid = Autodesk.Revit.DB.Steel.SteelElementProperties.GetExternalId(_rvtDoc, rvtId);
            return extUid;
        }

        /// <summary>
        /// Get all external ids linked to Revit elements
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerable<System.Guid> GetAllExternalIds()
        {
            System.Collections.Generic.IEnumerable<System.Guid> result;
            // The ids are read from the Revit document's link data, not from the handle
            // dictionary.
            result = Autodesk.Revit.DB.Steel.SteelElementProperties.GetAllExternalIds(_rvtDoc);
            return result;

        }
        #endregion
    }
}
