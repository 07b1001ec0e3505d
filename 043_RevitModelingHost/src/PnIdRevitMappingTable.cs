/*
 * Holds the in-memory form of the PnID-to-Revit mapping. Each PnIdRevitMappingRow pairs one
 * PnIDKey with a tag, an end type, an ignored flag and a set of element ids, and
 * PnIdRevitMappingTable keeps the rows in a set. The table can be rebuilt from the stored form, a
 * dictionary from element id to JSON InstanceMappingInfo plus a list of JSON ignored entries, by
 * grouping element ids whose JSON carries the same key. Lookups and removals by key are linear
 * scans that compare keys with ==, and AddRow replaces an existing row with the same key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using PnIDModeler.Models;
using PnIDModeler.ViewModels;
using System.ComponentModel.Design;
using RevitModelingHost.Resources;
using PnIDModeler;
using Autodesk.ProcessPower.P360.Data;
using Autodesk.Revit.Exceptions;
using Newtonsoft.Json;
using RevitModelingHost.RevitHelpers;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using Document = Autodesk.Revit.DB.Document;
using Element = Autodesk.Revit.DB.Element;
using Point = System.Windows.Point;

namespace RevitModelingHost
{
    /// <summary>
    /// One mapping entry. The parameterless constructor gives a new empty key, an empty tag, no
    /// ids, not ignored, and an undefined end type.
    /// </summary>
    public class PnIdRevitMappingRow
    {
        private const int StoredInfoNumber = 3;

        public PnIdRevitMappingRow()
        {
            PnIDKey = new PnIDKey();
            PnIDTag = "";
            ElementIds = new HashSet<ElementId>();
            IsIgnored = false;
            PartEndType = PartInfoViewModel.PartEndType.undefined;
        }

        public PnIDKey PnIDKey { get; set; }
        public bool IsIgnored { get; set; }

        public string PnIDTag { get; set; }
       
        public PartInfoViewModel.PartEndType PartEndType { get; set; }

        /// <summary>
        /// Content equality: key, ignored flag, tag, end type and the same set of element ids
        /// regardless of order.
        /// </summary>
        public override bool Equals(object obj)
        {
            PnIdRevitMappingRow other = obj as PnIdRevitMappingRow;
            if (other == null)
            {
                return false;
            }

            if (PnIDKey != other.PnIDKey)
            {
                return false;
            }

            if (IsIgnored != other.IsIgnored)
            {
                return false;
            }

            if (PnIDTag != other.PnIDTag)
            {
                return false;
            }

            if (PartEndType != other.PartEndType)
            {
                return false;
            }

            if (ElementIds.Count != other.ElementIds.Count)
            {
                return false;
            }

            foreach (ElementId elementId in ElementIds)
            {
                if (!other.ElementIds.Contains(elementId))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private HashSet<ElementId> _ElementIds = new HashSet<ElementId>();

        /// <summary>
        /// The setter stores the given set itself, so later changes by the caller show in the row.
        /// </summary>
        public HashSet<ElementId> ElementIds
        {
            get
            {
                return _ElementIds;
            }
            set
            {
                _ElementIds = value;
            }
        }

        /// <summary>
        /// A row counts as mapped when it holds at least one element id.
        /// </summary>
        public bool isMapped()
        {
            if (ElementIds.Count > 0)
            {
                return true;
            }
            return false;
        }

        public void clearMapping()
        {
            if (ElementIds.Count > 0)
            {
                ElementIds.Clear();
            }
        }

        /// <summary>
        /// Used when rebuilding from storage; ids becomes the row's own set.
        /// </summary>
        public PnIdRevitMappingRow(PnIDKey pnidKey, string pnpTag, HashSet<ElementId> ids, bool isIgnored = false, PartInfoViewModel.PartEndType endtype = PartInfoViewModel.PartEndType.undefined)
        {
            PnIDKey = pnidKey;
            ElementIds = ids;
            PnIDTag = pnpTag;
            IsIgnored = isIgnored;
            PartEndType = endtype;
        }

        /// <summary>
        /// Returns false when id is already present, so callers can tell a real addition from a
        /// repeat.
        /// </summary>
        public bool addElementId(ElementId id)
        {
            if (_ElementIds.Contains(id))
            {
                return false;
            }
            _ElementIds.Add(id);
            return true;
        }
    }

    public class PnIdRevitMappingTable
    {
        private HashSet<PnIdRevitMappingRow> m_PnIDRevitMappingIds;

        public PnIdRevitMappingTable()
        {
            this.m_PnIDRevitMappingIds = new HashSet<PnIdRevitMappingRow>();
        }

        /// <summary>
        /// Deserializes every stored entry and collects the element ids whose key equals pnIDKey,
        /// so elements stored with the same key end up in one set.
        /// </summary>
        private HashSet<ElementId> GetElementIdListByPnIDKey(IDictionary<ElementId, string> mappingData, PnIDKey pnIDKey)
        {
            HashSet<ElementId> ElementIdList = new HashSet<ElementId>();

            foreach (var kvpair in mappingData)
            {
                InstanceMappingInfo storedInfo = JsonConvert.DeserializeObject<InstanceMappingInfo>(kvpair.Value);

                if (storedInfo != null && storedInfo.PnIdKey == pnIDKey)
                {
                    if (!ElementIdList.Contains(kvpair.Key))
                    {
                        ElementIdList.Add(kvpair.Key);
                    }
                }
            }

            //return an empty list if nothing found
            return ElementIdList;
        }

        /// <summary>
        /// Rebuilds the rows from storage in two passes: mapping data first, then ignored entries.
        /// </summary>
        public PnIdRevitMappingTable(IDictionary<ElementId, string> mappingData, IList<string> ignoredPnIDParts)
        {
            m_PnIDRevitMappingIds = new HashSet<PnIdRevitMappingRow>();

            // Keeps only distinct JSON strings, so elements sharing identical info are handled
            // once; GetElementIdListByPnIDKey gathers all their ids anyway. Example: ids 5 and 7
            // both stored with key K give one string and one row {5, 7}.
            ICollection<string> unprocessedData = new Collection<string>();
            foreach (string data in mappingData.Values)
            {
                if (!unprocessedData.Contains(data))
                {
                    unprocessedData.Add(data);
                }
            }

            //store mapping data   
            foreach (string data in unprocessedData)
            {
                // Sometimes an empty string pops into the data. We need to catch, else the JSON
                // library barfs.
                if (string.IsNullOrEmpty(data))
                    continue;

                InstanceMappingInfo storedInfo = JsonConvert.DeserializeObject<InstanceMappingInfo>(data);
                if (storedInfo != null)
                {
                    bool isRowExists = false;
                    foreach (PnIdRevitMappingRow iter in m_PnIDRevitMappingIds)
                    {
                        // When entries share a key but differ in tag or end type, the first one
                        // processed sets the row's tag and end type, and the later ones are
                        // skipped.
                        if (iter.PnIDKey == storedInfo.PnIdKey)
                        {
                            isRowExists = true;
                            break;
                        }
                    }

                    if(!isRowExists)
                    {
                        HashSet<ElementId> elements = GetElementIdListByPnIDKey(mappingData, storedInfo.PnIdKey);

                        //fill ignored status
                        bool isIgnored = false;

                        // create a new row and add to the table
                        PnIdRevitMappingRow row = new PnIdRevitMappingRow(storedInfo.PnIdKey, storedInfo.PnIDTag, elements, isIgnored, storedInfo.PartEndType);

                        if (!m_PnIDRevitMappingIds.Contains(row))
                        {
                            m_PnIDRevitMappingIds.Add(row);
                        }
                    }
                }
            }

            // process ignore Ids
            foreach (string data in ignoredPnIDParts)
            {
                // An ignored entry marks the existing row with the same key. If there is none, an
                // empty ignored row is added, so the status persists without any elements.
                InstanceMappingInfo storedInfo = JsonConvert.DeserializeObject<InstanceMappingInfo>(data);

                bool isRowExists = false;
                foreach (PnIdRevitMappingRow iter in m_PnIDRevitMappingIds)
                {
                    if (iter.PnIDKey == storedInfo.PnIdKey)
                    {
                        iter.IsIgnored = true;
                        isRowExists = true;
                        break;
                    }
                }

                if(!isRowExists)
                {
                    //mark as ignored status
                    bool isIgnored = true;

                    // create a new row and add to the table
                    PnIdRevitMappingRow row = new PnIdRevitMappingRow(storedInfo.PnIdKey, storedInfo.PnIDTag, new HashSet<ElementId>(), isIgnored, storedInfo.PartEndType);
                    if (!m_PnIDRevitMappingIds.Contains(row))
                    {
                        m_PnIDRevitMappingIds.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// Removes any row with the same key before adding, so the table holds the new object for
        /// that key.
        /// </summary>
        public void AddRow(PnIdRevitMappingRow mappingRow)
        {
            if (GetRow(mappingRow.PnIDKey) != null)
            {
                RemoveRowByPnIdKey(mappingRow.PnIDKey);
            }
            m_PnIDRevitMappingIds.Add(mappingRow);
        }

        public bool RemoveRow(PnIdRevitMappingRow mappingRow)
        {
            if (m_PnIDRevitMappingIds.Contains(mappingRow))
            {
                m_PnIDRevitMappingIds.Remove(mappingRow);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns right after removing, so the enumeration never continues over the changed set;
        /// only the first row with the key is removed.
        /// </summary>
        public bool RemoveRowByPnIdKey(PnIDKey pnidKey)
        {
            foreach (PnIdRevitMappingRow iter in m_PnIDRevitMappingIds)
            {                
                if (iter.PnIDKey == pnidKey)
                {
                    m_PnIDRevitMappingIds.Remove(iter);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a key holding only the part id and lets the current modeler context complete it
        /// before the lookup; a modeler context is required.
        /// </summary>
        public bool RemoveRowByPnId(string pnpId)
        {
            PnIDKey pnidKey = new PnIDKey();
            pnidKey.PartId = pnpId;
            pnidKey = PnIdModelerContext.getPnIdModelerContext().compositPartListKey(pnidKey);

            return RemoveRowByPnIdKey(pnidKey);
        }

        public void ClearData()
        {
            if (m_PnIDRevitMappingIds != null)
            {
                m_PnIDRevitMappingIds.Clear();
            }
        }

        /// <summary>
        /// Linear scan that returns the first row whose key equals pnidKey, or null.
        /// </summary>
        public PnIdRevitMappingRow GetRow(PnIDKey pnidKey)
        {
            foreach (PnIdRevitMappingRow iter in m_PnIDRevitMappingIds)
            {
                if (iter.PnIDKey == pnidKey)
                {
                    return iter;
                }
            }

            return null;
        }

        public PnIdRevitMappingRow GetRow(string pnpId)
        {
            PnIDKey pnidKey = new PnIDKey();
            pnidKey.PartId = pnpId;
            pnidKey = PnIdModelerContext.getPnIdModelerContext().compositPartListKey(pnidKey);

            return GetRow(pnidKey);
        }

        /// <summary>
        /// Returns the live set, not a copy. Callers that remove rows while enumerating it must
        /// collect the keys first, as the deletion handler does.
        /// </summary>
        public HashSet<PnIdRevitMappingRow> GetAllRows()
        {
            return m_PnIDRevitMappingIds;
        }
    }
}
