using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using System;
using System.Linq;
using System.Collections.ObjectModel;
using PnIDModeler;
using PnIDModeler.ViewModels;
using PnIDModeler.Models;
using RevitModelingHost.ViewModels;
using System.Collections.Generic;
using Dijkstra;
using RevitModelingHost.RevitHelpers;

namespace RevitModelingHost
{
    /// <summary>
    /// Holds one Revit document and its instance mapping data. Every instance method reads those
    /// two fields and returns false, null or an empty result when either is missing, rather than
    /// throwing.
    /// </summary>
    internal class PnIdMappingHelper
    {

        /// <summary>
        /// Used for element lookups, failure posting and, through its hash code, for finding the
        /// modeler context that belongs to this document.
        /// </summary>
        private Autodesk.Revit.DB.Document m_doc = null;
        /// <summary>
        /// Supplies the mapping table whose rows tie PnID keys to Revit element ids, and creates a
        /// selected mapping row on demand through getOrCreateSelectedMappingRow.
        /// </summary>
        private DocumentInstancemappingData m_instanceMappingData = null;


        /// <summary>
        /// Either argument may be null. Each query then takes its early-return path instead of
        /// failing.
        /// </summary>
        public PnIdMappingHelper(Autodesk.Revit.DB.Document doc, DocumentInstancemappingData instanceMappingData)
        {
            m_doc = doc;
            m_instanceMappingData = instanceMappingData;
        }

        /// <summary>
        /// A missing mapping data object, a missing table or a null row all count as not mapped.
        /// Only a table row that exists and reports isMapped gives true.
        /// </summary>
        public bool isMapped(PartInfoViewModel partRow)
        {
            DocumentInstancemappingData instanceMappingData = m_instanceMappingData;
            if(instanceMappingData == null || instanceMappingData.getData() == null)
            {
                return false;
            }
            PnIdRevitMappingTable revitMappingTable = instanceMappingData.getData();
            if (revitMappingTable == null)
            {
                return false;
            }

            if (partRow == null)
            {
                return false;
            }

            // The key carries the line id as well as the part id. The same part appearing on two
            // lines therefore looks up two separate mapping rows.
            PnIDKey pnIdKey = PnIDKey.NewPartIdKey(partRow.PartRow.Id, PnIdModelerContext.getPnIdModelerContext());
            pnIdKey.LineId = partRow.LineId;
            PnIdRevitMappingRow revitMappingRow = revitMappingTable.GetRow(pnIdKey);
            if (revitMappingRow != null && revitMappingRow.isMapped())
                return true;
            return false;
        }

        /// <summary>
        /// Uses the same key lookup as isMapped but reads the row's IsIgnored flag. A part with no
        /// mapping row is treated as not ignored.
        /// </summary>
        public bool isIgnored(PartInfoViewModel partRow)
        {
            DocumentInstancemappingData instanceMappingData = m_instanceMappingData;
            if (instanceMappingData == null || instanceMappingData.getData() == null)
            {
                return false;
            }
            PnIdRevitMappingTable revitMappingTable = instanceMappingData.getData();
            if (revitMappingTable == null)
            {
                return false;
            }

            if (partRow == null)
            {
                return false;
            }

            PnIDKey pnIdKey = PnIDKey.NewPartIdKey(partRow.PartRow.Id, PnIdModelerContext.getPnIdModelerContext());
            pnIdKey.LineId = partRow.LineId;
            PnIdRevitMappingRow revitMappingRow = revitMappingTable.GetRow(pnIdKey);
            if (revitMappingRow != null && revitMappingRow.IsIgnored)
                return true;
            return false;
        }

        /// <summary>
        /// Reports whether a Revit element has at least one relevant connector that is not joined
        /// to anything. Only family instances with an MEP model and MEP curves have a connector
        /// manager. Any other element, a missing element or a null id gives false.
        /// </summary>
        public bool doesElementContainOpenConnector(Autodesk.Revit.DB.ElementId id)
        {
            if (m_doc == null || id == null)
                return false;

            bool bOpenConnectorFound = false;
            Element elem = m_doc.GetElement(id);
            if (elem == null)
                return false;
            ConnectorManager connMgr = null;
            FamilyInstance fi = elem as FamilyInstance;

            if (fi != null)
            {
                MEPModel mepModel = fi.MEPModel;
                if (mepModel != null)
                {
                    connMgr = mepModel.ConnectorManager;
                }
            }
            else
            {
                MEPCurve mepCurve = elem as MEPCurve;
                if(mepCurve != null)
                {
                    connMgr = mepCurve.ConnectorManager;
                }
            }

            if (connMgr != null)
            {
                if (connMgr.Connectors.Size > 0)
                {
                    foreach (Connector conn in connMgr.Connectors)
                    {
                        // Connectors whose type has none of the End, Curve or Physical flags are
                        // skipped. They never count as open, even when unconnected.
                        if ((conn.ConnectorType & (ConnectorType.End | ConnectorType.Curve | ConnectorType.Physical)) == 0)
                            continue;
                        // The scan stops at the first unconnected connector, because a single open
                        // end is enough for a true result.
                        if (!conn.IsConnected)
                        {
                            bOpenConnectorFound = true;
                            break;
                        }
                    }
                }
            }

            return bOpenConnectorFound;
        }

        /// <summary>
        /// Uses getOrCreateSelectedMappingRow, so calling this may create a mapping row for the
        /// part. A row with no element ids, or an empty row type, gives false before any connector
        /// is inspected.
        /// </summary>
        public bool doesPartContainOpenConnector(PartInfoViewModel partRow, int nIndex)
        {
            DocumentInstancemappingData instanceMappingData = m_instanceMappingData;
            if (m_doc == null || instanceMappingData == null || instanceMappingData.getData() == null)
            {
                return false;
            }
            PnIdRevitMappingRow revitMappingRow = instanceMappingData.getOrCreateSelectedMappingRow(partRow);
            if (revitMappingRow == null)
                return false;
            if(revitMappingRow.ElementIds.Count < 1)
                return false;
            bool bOpenConnectorFound = false;
            PartRowType rowType = partRow.RowType;
            switch (rowType)
            {
                case PartRowType.eEmptyRow:
                    return false;
                case PartRowType.eOneLinePipePart:
                    {
                        // A one-line pipe part can be mapped to many pipes and fittings. It counts
                        // as open when any of them has an open connector, and elements that no
                        // longer exist in the document are skipped.
                        List<Autodesk.Revit.DB.ElementId> openConnectorIds = new List<Autodesk.Revit.DB.ElementId>();
                        foreach (var id in revitMappingRow.ElementIds)
                        {
                            Element elem = m_doc.GetElement(id);
                            if (elem == null)
                                continue;
                            Autodesk.Revit.DB.ElementId catId = elem.Category.Id;
                            if (doesElementContainOpenConnector(id))
                                openConnectorIds.Add(id);
                        }
                        if (openConnectorIds.Count > 0)
                        {
                            bOpenConnectorFound = true;
                        }
                        break;
                    }
                default:
                    {
                        // Non-pipe parts are represented by their first mapped element only.
                        // Connectors on any further ids in the row are not examined.
                        bOpenConnectorFound = doesElementContainOpenConnector(revitMappingRow.ElementIds.ToArray()[0]);
                    }
                    break;
            }
            return bOpenConnectorFound;
        }

        /// <summary>
        /// Returns the position of the row within the branch list of start, inline rows and end, or
        /// -1 when it is absent. The same pipe part id can appear several times, once per segment
        /// between inline parts, so nPipeSubIndex picks which occurrence. For [start, pipeA, valve,
        /// pipeA, end] with sub index 1, the match at i=1 only bumps pipeSubIndex to 1, and the
        /// match at i=3 returns 3.
        /// </summary>
        public int getPartRowIndex(PartInfoViewModel partRow, int nPipeSubIndex)
        {
            List<PartInfoViewModel> allPartRows = getAllPartRowsByRowInLine(partRow);
            PartRowType partRowType = partRow.RowType;
            int pipeSubIndex = 0;
            for (int i = 0; i < allPartRows.Count; i++)
            {
                PartInfoViewModel p = allPartRows[i];
                if (p != null && p.PartRow.Id == partRow.PartRow.Id)
                {

                    var rowType = p.RowType;
                    switch (rowType)
                    {
                        case PartRowType.eOneLinePipePart:
                            {
                                if (partRowType == PartRowType.eOneLinePipePart && nPipeSubIndex == pipeSubIndex)
                                {
                                    return i;
                                }
                                pipeSubIndex++;
                                break;
                            }

                        default:
                            {
                                // For a matching non-pipe row the first occurrence is returned and
                                // nPipeSubIndex has no effect.
                                return i;
                            }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Produces two sets. The out set collects every element id from every row in the mapping
        /// table, whatever the line. The returned set holds only the ids mapped to inline,
        /// non-pipe, non-empty rows on the current part's branch. areTwoElementConnected uses both
        /// sets to seed its search and to weight the path scores.
        /// </summary>
        private HashSet<Autodesk.Revit.DB.ElementId> getAllMappedInlineELementIds(PartInfoViewModel currentPart, out HashSet<Autodesk.Revit.DB.ElementId> allMappedElementIds)
        {
            HashSet<Autodesk.Revit.DB.ElementId> mappedInlineELementIds = new HashSet<Autodesk.Revit.DB.ElementId>();
            allMappedElementIds = new HashSet<Autodesk.Revit.DB.ElementId>();

            Autodesk.Revit.DB.Document doc = m_doc;
            if (doc == null)
                return mappedInlineELementIds;

            DocumentInstancemappingData instanceSchemaData = m_instanceMappingData;
            if (doc == null || instanceSchemaData == null)
                return mappedInlineELementIds;

            // Every row contributes, so an element mapped to a part on another line still counts
            // as mapped elsewhere and later gets the heavy path score.
            var rows = instanceSchemaData.getData().GetAllRows();
            foreach(var row in rows)
            {
                foreach(var id in row.ElementIds)
                {
                    allMappedElementIds.Add(id);
                }
            }

            // Start and end rows are excluded here, so only inline parts feed the inline set.
            List<PartInfoViewModel> partRows = getAllPartRowsByRowInLine(currentPart, true);
            if (partRows == null || partRows.Count < 1)
                return mappedInlineELementIds;

            foreach (var row in partRows)
            {
                if (row != null)
                {
                    var rowType = row.RowType;
                    switch (rowType)
                    {
                        case PartRowType.eOneLinePipePart:
                        case PartRowType.eEmptyRow:
                            {
                                continue;
                            }
                        default:
                            {
                                // This may create a selected mapping row for an inline part that
                                // did not have one yet.
                                PnIdRevitMappingRow revitMappingRow = instanceSchemaData.getOrCreateSelectedMappingRow(row);
                                if (revitMappingRow != null)
                                {
                                    foreach (var id in revitMappingRow.ElementIds)
                                    {
                                        if (!mappedInlineELementIds.Contains(id))
                                            mappedInlineELementIds.Add(id);
                                    }
                                }
                                break;
                            }
                    }
                }
            }
            return mappedInlineELementIds;
        }

        /// <summary>
        /// Builds the ordered branch list for the part: start row, then the inline rows in their
        /// collection order, then the end row. The start and end are added even when the context
        /// returns null for them, so callers must allow for null entries. With bOnlyInline set,
        /// only the inline rows are returned.
        /// </summary>
        private List<PartInfoViewModel> getAllPartRowsByRowInLine(PartInfoViewModel partRow,bool bOnlyInline = false)
        {
            List<PartInfoViewModel> allPartRows = new List<PartInfoViewModel>();
            if (partRow == null)
                return allPartRows;
            PnIdModelerContext context = PnIdModelerContext.getPnIdModelerContext();
            if (context == null)
                return allPartRows;
            // The branch key is derived from the part itself. All parts of the same branch
            // therefore produce the same list.
            PnIDKey branchKey = context.getBranchKeyByPartInfo(partRow);
            PartInfoViewModel start = context.getStartPart(branchKey);
            ObservableCollection<PartInfoViewModel> inlines = context.getInlinePartList(branchKey);
            PartInfoViewModel end = context.getEndPart(branchKey);
            if (!bOnlyInline)
            {
                allPartRows.Add(start);
            }
            if (inlines != null && inlines.Count > 0)
            {
                foreach (PartInfoViewModel part in inlines)
                {
                    allPartRows.Add(part);
                }
            }
            if (!bOnlyInline)
            {
                allPartRows.Add(end);
            }
            return allPartRows;
        }

        /// <summary>
        /// Same ordering as getAllPartRowsByRowInLine. The branch key is built from the selected
        /// project, the selected drawing and the given line id instead of from a part. It returns
        /// an empty list when the document, the mapping data, the context or either selection is
        /// missing.
        /// </summary>
        public List<PartInfoViewModel> getAllPartRowsByLineGroup(string lineId, bool bOnlyInline = false)
        {
            List<PartInfoViewModel> allPartRows = new List<PartInfoViewModel>();
            if (lineId == null)
                return allPartRows;
            var doc = m_doc;
            var instanceSchemaData = m_instanceMappingData;
            if (doc == null || instanceSchemaData == null)
                return allPartRows;
            PnIdModelerContext context = PnIdModelerContext.getPnIdModelerContext();
            if (context == null || context.SelectedProject == null || context.SelectedDrawing == null)
                return allPartRows;
            PnIDKey branchKey = new PnIDKey(context.SelectedProject.Id, context.SelectedDrawing.DrawingId, lineId, null, null);
            PartInfoViewModel start = context.getStartPart(branchKey);
            ObservableCollection<PartInfoViewModel> inlines = context.getInlinePartList(branchKey);
            PartInfoViewModel end = context.getEndPart(branchKey);
            if (!bOnlyInline)
            {
                allPartRows.Add(start);
            }
            if (inlines != null && inlines.Count > 0)
            {
                foreach (PartInfoViewModel part in inlines)
                {
                    allPartRows.Add(part);
                }
            }
            if (!bOnlyInline)
            {
                allPartRows.Add(end);
            }
            return allPartRows;
        }

        /// <summary>
        /// Returns the start row of the part's branch, or null when the part, the context or the
        /// start row is missing.
        /// </summary>
        public PartInfoViewModel getStartPartRowsByRowInLine(PartInfoViewModel partRow)
        {
            if (partRow == null)
                return null;
            PnIdModelerContext context = PnIdModelerContext.getPnIdModelerContext();
            if (context == null)
                return null;
            PnIDKey branchKey = context.getBranchKeyByPartInfo(partRow);
            PartInfoViewModel start = context.getStartPart(branchKey);
            if (start != null)
                return start;
            return null;
        }

        /// <summary>
        /// Returns the end row of the part's branch, or null under the same conditions as the start
        /// lookup.
        /// </summary>
        public PartInfoViewModel getEndPartRowsByRowInLine(PartInfoViewModel partRow)
        {
            if (partRow == null)
                return null;
            PnIdModelerContext context = PnIdModelerContext.getPnIdModelerContext();
            if (context == null)
                return null;
            PnIDKey branchKey = context.getBranchKeyByPartInfo(partRow);
            PartInfoViewModel end = context.getEndPart(branchKey);
            if (end != null)
                return end;
            return null;
        }

        /// <summary>
        /// Finds the rows whose mapped elements a part must connect between. It starts one slot
        /// before and one slot after the part in the branch list and steps outward past branch rows
        /// and ignored rows. When the part is a pipe row it also steps past other pipe rows, so a
        /// pipe's neighbours are the nearest real inline parts or the branch ends. isAtEnd is set
        /// when the part itself is the first or last entry.
        /// </summary>
        public void getPreAndNextPart(PartInfoViewModel partRow, int nIndex, out PartInfoViewModel pre, out PartInfoViewModel next, out bool isAtEnd)
        {
            pre = null;
            next = null;
            isAtEnd = false;
            Autodesk.Revit.DB.Document doc = m_doc;
            List<PartInfoViewModel> allPartRows = getAllPartRowsByRowInLine(partRow);
            if (allPartRows == null || allPartRows.Count < 1)
                return;
            PartRowType rowType = partRow.RowType;
            int partRowIndex = getPartRowIndex(partRow, nIndex);
            if (partRowIndex == 0 || partRowIndex == allPartRows.Count - 1)
                isAtEnd = true;
            int nPrePartIndex = partRowIndex - 1;
            int nNextPartIndex = partRowIndex + 1;
            int nInfiniteLoopPreventer = 0;
            // Each pass moves each side at most one slot. Index 0 and the last index are never
            // skipped (note the > 0 and < Count - 1 guards), so both indices stay in range and the
            // loop ends only through the break. Example: for [start, valve, pipe, branchRow, tee,
            // end] with the pipe at 2, the first pass moves next from 3 to 4, the second pass
            // moves nothing, and the result is valve and tee.
            while (nPrePartIndex >= 0 && nNextPartIndex < allPartRows.Count)
            {
                bool bToNextIndexRow = false;
                if (nPrePartIndex > 0)
                {
                    PartRowType preRowType = allPartRows[nPrePartIndex].RowType;
                    bool bIgnored = false;
                    if(allPartRows[nPrePartIndex].IsBranch)
                    {
                        bIgnored = true;
                    }
                    else
                    {
                        bIgnored = isIgnored(allPartRows[nPrePartIndex]);
                    }
                    if (bIgnored || (preRowType == PartRowType.eOneLinePipePart && rowType == PartRowType.eOneLinePipePart))
                    {
                        nPrePartIndex--;
                        bToNextIndexRow = true;
                    }
                }
                if (nNextPartIndex < allPartRows.Count - 1)
                {
                    PartRowType nextRowType = allPartRows[nNextPartIndex].RowType;
                    bool bIgnored = false;
                    if (allPartRows[nNextPartIndex].IsBranch)
                    {
                        bIgnored = true;
                    }
                    else
                    {
                        bIgnored = isIgnored(allPartRows[nNextPartIndex]);
                    }
                    if (bIgnored || (nextRowType == PartRowType.eOneLinePipePart && rowType == PartRowType.eOneLinePipePart))
                    {
                        nNextPartIndex++;
                        bToNextIndexRow = true;
                    }
                }
                // Bounds the number of passes by the list length as a further stop beyond the
                // no-progress check.
                if (!bToNextIndexRow || nInfiniteLoopPreventer > (allPartRows.Count + 1))
                    break;
                else
                    nInfiniteLoopPreventer++;
            }
            if(nPrePartIndex >= 0)
                pre = allPartRows[nPrePartIndex];
            if(nNextPartIndex < allPartRows.Count)
                next = allPartRows[nNextPartIndex];
        }

        /// <summary>
        /// Non-pipe rows, ignored rows and pipe rows that sit at the start or end of the branch
        /// list all report connected, with an empty id list. For the remaining pipe rows,
        /// connectedIds receives the intermediate element ids of the found path. valIfNoEnd is what
        /// gets returned when a neighbour has no mapped elements at all.
        /// </summary>
        public bool isPartConnected(PartInfoViewModel partRow, int nIndex, out List<Autodesk.Revit.DB.ElementId> connectedIds, bool bCheckConnectedIds = true, int recursionDepth = 0, bool valIfNoEnd = false)
        {
            List<Autodesk.Revit.DB.ElementId> _connectedIds = new List<Autodesk.Revit.DB.ElementId>();
            connectedIds = _connectedIds;

            if (isIgnored(partRow))
            {
                return true;
            }

            if(partRow.RowType != PartRowType.eOneLinePipePart)
            {
                return true;
            }

            PartInfoViewModel pre, next;
            bool isAtEnd = false;
            getPreAndNextPart(partRow, nIndex, out pre, out next, out isAtEnd);

            if (isAtEnd)
                return true;
            // The neighbours' mapped elements are the two endpoint sets. The pipe row's own mapped
            // elements are passed through as preferred path members.
            bool areTwoConnected = areTwoPartsConnected(partRow, pre, next, out _connectedIds, recursionDepth, valIfNoEnd);
            connectedIds = _connectedIds;
            return areTwoConnected;
        }

        /// <summary>
        /// Get the mapped element or element ids by PartInfoViewModel object
        /// </summary>
        /// <param name="partRow"></param>
        /// <returns></returns>
        public List<Autodesk.Revit.DB.ElementId> getMappedElements(PartInfoViewModel partRow, int recursionDepth)
        {
            // For a one-line pipe row, the result is its own mapped ids plus the path found
            // between its branch's start and end rows, with duplicates removed. For any other row
            // type, only the first mapped id is returned. Empty rows, a null row and missing
            // mapping data all give an empty list.
            List<Autodesk.Revit.DB.ElementId> elemIds = new List<Autodesk.Revit.DB.ElementId>();
            if (partRow == null)
                return elemIds;
            Autodesk.Revit.DB.Document doc = m_doc;
            DocumentInstancemappingData instanceSchemaData = m_instanceMappingData;
            PartRowType partRowType = partRow.RowType;
            if (doc == null || instanceSchemaData == null || instanceSchemaData.getData() == null)
            {
                return elemIds;
            }
            if (partRowType == PartRowType.eEmptyRow)
            {
                return elemIds;
            }
            PnIdRevitMappingRow revitMappingRow = instanceSchemaData.getOrCreateSelectedMappingRow(partRow);
            if (partRowType == PartRowType.eOneLinePipePart)
            {
                foreach (var id in revitMappingRow.ElementIds)
                {
                    elemIds.Add(id);
                }
                // This is the recursive step. It calls areTwoPartsConnected with recursionDepth +
                // 1, so a pipe neighbour's extent is itself resolved by a path search that stops
                // after depth 2.
                var connectionPath = getConnectionPathOfLineByOnePipePartRow(doc, partRow, recursionDepth);
                if (connectionPath != null && connectionPath.Count > 0)
                {
                    foreach (var cp in connectionPath)
                    {
                        if (!elemIds.Contains(cp))
                            elemIds.Add(cp);
                    }
                }
            }
            else
            {
                if (revitMappingRow.ElementIds.Count > 0)
                    elemIds.Add(revitMappingRow.ElementIds.ToArray()[0]);
            }
            return elemIds;
        }

        /// <summary>
        /// Decides whether the Revit elements mapped to the previous and next rows are joined by a
        /// connector path that passes through this row's mapped or inline-mapped elements. It stops
        /// with false past depth 2; for example, depths 0, 1 and 2 run and depth 3 returns
        /// immediately. When either neighbour resolves to no elements, the caller's valIfNoEnd is
        /// returned instead of searching.
        /// </summary>
        public bool areTwoPartsConnected(PartInfoViewModel currentPartRow, PartInfoViewModel prePartRow, PartInfoViewModel nextPartRow, out List<Autodesk.Revit.DB.ElementId> connIds, int recursionDepth, bool valIfNoEnd)
        {
            connIds = new List<Autodesk.Revit.DB.ElementId>();

            if (recursionDepth > 2)
                return false;
            if (m_doc == null)
                return false;
            // A missing neighbour falls back to the current row, so the current row's own mapped
            // elements become that endpoint.
            if (prePartRow == null)
                prePartRow = currentPartRow;
            if (nextPartRow == null)
                nextPartRow = currentPartRow;

            if (m_instanceMappingData == null) 
                return false;
            PnIdRevitMappingRow revitMappingRow = m_instanceMappingData.getOrCreateSelectedMappingRow(currentPartRow);
            List<Autodesk.Revit.DB.ElementId> preElementIds = getMappedElements(prePartRow, recursionDepth);
            List<Autodesk.Revit.DB.ElementId> nextElementIds = getMappedElements(nextPartRow, recursionDepth);
            // With no endpoint elements on one side there is nothing to search between, so the
            // caller decides the outcome through valIfNoEnd.
            if(preElementIds.Count == 0 || nextElementIds.Count == 0)
            {
                return valIfNoEnd;
            }
            HashSet<Autodesk.Revit.DB.ElementId> allMappedElementIds = null;
            HashSet<Autodesk.Revit.DB.ElementId> mappedInlineELementIds = getAllMappedInlineELementIds(currentPartRow, out allMappedElementIds);
            connIds.Clear();
            if (areTwoElementConnected(m_doc, preElementIds, nextElementIds, revitMappingRow.ElementIds, mappedInlineELementIds, allMappedElementIds, out connIds))
            {
                return true;
            }
            // areTwoElementConnected can leave a partial path in its out list when it fails.
            // Clearing it here means callers see ids only on success.
            connIds.Clear();
            return false;
        }

        /// <summary>
        /// Uses the branch's start and end rows as the endpoints, so the path covers the whole line
        /// the pipe row belongs to. If either end is missing, it falls back to the pipe's immediate
        /// neighbours through isPartConnected. Both routes add one to the recursion depth. The
        /// returned list is empty when no path is found, and null only for a null document or row.
        /// </summary>
        public List<Autodesk.Revit.DB.ElementId> getConnectionPathOfLineByOnePipePartRow(Autodesk.Revit.DB.Document doc, PartInfoViewModel PipePartRow, int recursionDepth)
        {
            if (doc == null || PipePartRow == null)
                return null;
            PartInfoViewModel pre = getStartPartRowsByRowInLine(PipePartRow);
            PartInfoViewModel next = getEndPartRowsByRowInLine(PipePartRow);
            List<Autodesk.Revit.DB.ElementId> connIds = new List<Autodesk.Revit.DB.ElementId>();
            if (pre != null && next != null)
            {
                areTwoPartsConnected(PipePartRow, pre, next, out connIds, recursionDepth + 1, false);
            }
            else
            {
                isPartConnected(PipePartRow, PipePartRow.Index, out connIds, true, recursionDepth + 1, false);
            }
            return connIds;
        }

        /// <summary>
        /// A Dijkstra graph node standing for one Revit element. Nodes are created lazily as edges
        /// are asked for and share one adjacency map and three id sets. Equality and hashing use
        /// ElemId alone, so a node built again for an element already reached is recognised as the
        /// same vertex.
        /// </summary>
        public sealed class MEPCompNode : Node<int, Autodesk.Revit.DB.ElementId>
        {
            public Autodesk.Revit.DB.ElementId ElemId { get; private set; }

            public Autodesk.Revit.DB.ElementId EndElemId { get; private set; }

            /// <summary>
            /// Adjacency built by areTwoElementConnected. It maps each visited element to the ids
            /// of its connector neighbours.
            /// </summary>
            public Dictionary<Autodesk.Revit.DB.ElementId, List<Autodesk.Revit.DB.ElementId>> ConnectionInfo { get; set; }

            /// <summary>
            /// Every element id mapped by any row of the table, used to penalise paths through
            /// elements owned by other parts.
            /// </summary>
            public HashSet<Autodesk.Revit.DB.ElementId> AllMappedElementIds { get; set; }

            public HashSet<Autodesk.Revit.DB.ElementId> MappedElementIds { get; set; }

            public HashSet<Autodesk.Revit.DB.ElementId> MappedInlineElementIds { get; set; }

            public MEPCompNode(Autodesk.Revit.DB.ElementId elemId, Autodesk.Revit.DB.ElementId endElemId, HashSet<Autodesk.Revit.DB.ElementId> mappedElementIds, HashSet<Autodesk.Revit.DB.ElementId> mappedInlineElementIds, HashSet<Autodesk.Revit.DB.ElementId> allMappedElementIds, Dictionary<Autodesk.Revit.DB.ElementId, List<Autodesk.Revit.DB.ElementId>> connectionInfo)
            {
                this.ElemId = elemId;
                this.EndElemId = endElemId;
                this.AllMappedElementIds = allMappedElementIds;
                this.ConnectionInfo = connectionInfo;
                this.MappedElementIds = mappedElementIds;
                this.MappedInlineElementIds = mappedInlineElementIds;
            }

            public override bool Equals(Node<int, Autodesk.Revit.DB.ElementId> other)
            {
                // Casts the other node to MEPCompNode, so the graph must hold only this node type.
                return this.ElemId == ((MEPCompNode)other).ElemId;
            }

            public override int GetHashCode()
            {
                return this.ElemId.GetHashCode();
            }

            /// <summary>
            /// The search target is the node whose element is EndElemId. It is the same for every
            /// node created from one start node.
            /// </summary>
            public override bool IsFinal { get { return this.ElemId == this.EndElemId; } }

            /// <summary>
            /// Edge weights favour the current part's own elements. A step onto an element mapped
            /// to this row or to an inline part costs 1, a step onto an unmapped element costs 10,
            /// and a step onto an element mapped to some other row costs 100. For example, reaching
            /// B from A through an unmapped pipe costs 10, while going through another part's
            /// accessory costs 100, so the unmapped route wins.
            /// </summary>
            public override IEnumerable<Edge<int, Autodesk.Revit.DB.ElementId>> Edges
            {
                get
                {
                    List<Edge<int, Autodesk.Revit.DB.ElementId> > edges = new List<Edge<int, Autodesk.Revit.DB.ElementId>>();
                    // Elements that were never expanded during the walk, or that no longer exist,
                    // have no adjacency entry and therefore no outgoing edges.
                    if (ConnectionInfo.ContainsKey(ElemId))
                    {
                        foreach (var connId in ConnectionInfo[ElemId])
                        {
                            int score = 10;
                            if (MappedElementIds.Contains(connId) || MappedInlineElementIds.Contains(connId))
                            {
                                score = 1;
                            }
                            else if (this.AllMappedElementIds.Contains(connId))
                            {
                                score = 100;
                            }
                            // Each neighbour node receives the same sets and adjacency map
                            // references, so the whole graph shares one set of data.
                            edges.Add(new Edge<int, Autodesk.Revit.DB.ElementId>(score, this.ElemId, new MEPCompNode(connId, EndElemId, this.MappedElementIds, this.MappedInlineElementIds, this.AllMappedElementIds, this.ConnectionInfo)));
                        }
                    }
                    return edges;
                }
            }
        }

        /// <summary>
        /// Works in two phases. First, an iterative depth-first walk over Revit connectors builds
        /// an adjacency map. It starts from this row's mapped ids, both endpoint lists and the
        /// inline-mapped ids. Second, it runs Dijkstra from each element in elemIds1 to each
        /// element in elemIds2. It returns true on the first path that contains a mapped or
        /// inline-mapped element, with connectedIds holding that path minus all endpoint ids.
        /// </summary>
        public static bool areTwoElementConnected(Autodesk.Revit.DB.Document doc, List<Autodesk.Revit.DB.ElementId> elemIds1, List<Autodesk.Revit.DB.ElementId> elemIds2, HashSet<Autodesk.Revit.DB.ElementId> mappedElementIds, HashSet<Autodesk.Revit.DB.ElementId> mappedInlineELementIds, HashSet<Autodesk.Revit.DB.ElementId> allMappedElementIds, out List<Autodesk.Revit.DB.ElementId> connectedIds)
        {
            connectedIds = new List<Autodesk.Revit.DB.ElementId>();
            if (doc == null || elemIds1 == null || elemIds2 == null)
                return false;

            // The categories through which the walk keeps expanding are pipe fittings, pipes and
            // pipe accessories. Elements of other categories get an adjacency entry but their
            // neighbours are not pushed.
            List<Autodesk.Revit.DB.ElementId> MPECurveAndFabritionIds = new List<Autodesk.Revit.DB.ElementId>();
            MPECurveAndFabritionIds.Add(new Autodesk.Revit.DB.ElementId(BuiltInCategory.OST_PipeFitting));
            MPECurveAndFabritionIds.Add(new Autodesk.Revit.DB.ElementId(BuiltInCategory.OST_PipeCurves));
            MPECurveAndFabritionIds.Add(new Autodesk.Revit.DB.ElementId(BuiltInCategory.OST_PipeAccessory));

            Dictionary<Autodesk.Revit.DB.ElementId, List<Autodesk.Revit.DB.ElementId>> connectionInfo = new Dictionary<Autodesk.Revit.DB.ElementId, List<Autodesk.Revit.DB.ElementId>>();

            //use interator to replace recursion.
            //c1.set to search stack.
            Stack<Autodesk.Revit.DB.ElementId> elementIdStack = new Stack<Autodesk.Revit.DB.ElementId>();
            foreach (var elemId in mappedElementIds)
            {
                elementIdStack.Push(elemId);
            }

            // Stack.Contains avoids pushing an id that is already waiting. An id popped earlier
            // can still be pushed again, and the connectionInfo key check below then skips it.
            foreach (var id in elemIds1.Concat(elemIds2))
            {
                if (!elementIdStack.Contains(id))
                    elementIdStack.Push(id);
            }

            foreach (var id in mappedInlineELementIds)
            {
                if (!elementIdStack.Contains(id))
                    elementIdStack.Push(id);
            }

            Autodesk.Revit.DB.ElementId searchingElemId = null;
            while (elementIdStack.Count > 0)
            {
                searchingElemId = elementIdStack.Pop();
                // Each element is expanded once. An element missing from the document gets no
                // adjacency entry, which later makes it a dead end for Dijkstra.
                if (!connectionInfo.ContainsKey(searchingElemId))
                {
                    Element elem = doc.GetElement(searchingElemId);
                    if (elem == null)
                        continue;
                    // The entry is created before the connector scan, so elements without a
                    // connector manager end up with an empty neighbour list rather than none.
                    connectionInfo[searchingElemId] = new List<Autodesk.Revit.DB.ElementId>();
                    ConnectorManager connMgr = null;
                    FamilyInstance fi = elem as FamilyInstance;

                    if (fi != null)
                    {
                        MEPModel mepModel = fi.MEPModel;
                        if (mepModel != null)
                        {
                            connMgr = mepModel.ConnectorManager;
                        }
                    }
                    else
                    {
                        MEPCurve mepCurve = elem as MEPCurve;
                        if (mepCurve != null)
                        {
                            connMgr = mepCurve.ConnectorManager;
                        }
                    }

                    if (connMgr != null)
                    {
                        if (connMgr.Connectors.Size > 0)
                        {
                            foreach (Connector conn in connMgr.Connectors)
                            {
                                if ((conn.ConnectorType & (ConnectorType.End | ConnectorType.Curve | ConnectorType.Physical)) == 0)
                                    continue;
                                if (conn.IsConnected)
                                {
                                    foreach (Connector allRef in conn.AllRefs)
                                    {
                                        var neighborElemId = allRef.Owner.Id;
                                        // AllRefs includes references back to the element itself,
                                        // which are skipped so no self-loops are recorded.
                                        if (neighborElemId != searchingElemId)
                                        {
                                            if (connectionInfo[searchingElemId].Contains(neighborElemId))
                                                continue;

                                            // Mechanical equipment neighbours are dropped unless
                                            // they are endpoints, so a path can never pass through
                                            // equipment. It can still start or end on equipment.
                                            if (!elemIds1.Contains(neighborElemId) && !elemIds2.Contains(neighborElemId))
                                            {
                                                Element neighborElem = doc.GetElement(neighborElemId);
                                                if (neighborElem != null)
                                                {
                                                    if (neighborElem.Category != null)
                                                    {
                                                        if (neighborElem.Category.BuiltInCategory == BuiltInCategory.OST_MechanicalEquipment)
                                                        {
                                                            continue;
                                                        }
                                                    }
                                                }
                                            }

                                            connectionInfo[searchingElemId].Add(neighborElemId);

                                            bool bSearch = false;
                                            // Neighbours are queued only from inline-mapped
                                            // elements, or from pipes, fittings and accessories
                                            // that are not endpoints. Endpoints therefore record
                                            // their neighbours but do not themselves push the walk
                                            // outward.
                                            if (mappedInlineELementIds.Contains(searchingElemId))
                                            {
                                                bSearch = true;
                                            }
                                            else if (MPECurveAndFabritionIds.Contains(elem.Category.Id)
                                                 && !elemIds1.Contains(searchingElemId)
                                                    && !elemIds2.Contains(searchingElemId))
                                            {
                                                bSearch = true;
                                            }
                                            if (bSearch)
                                            {
                                                if (!elementIdStack.Contains(neighborElemId))
                                                    elementIdStack.Push(neighborElemId);
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }

            // Tries every endpoint pair in list order and returns on the first acceptable path.
            // Pairs whose path lacks any element of this row or of an inline part are passed over,
            // but connectedIds keeps that last path until a later pair overwrites it.
            foreach (var elemid1 in elemIds1)
            {
                foreach (var elemid2 in elemIds2)
                {
                    int nDistance = 0;
                    List<Autodesk.Revit.DB.ElementId> disconnectedCurveIds = Dijkstra.DijkstrasAlgorithm.Run
                        (new MEPCompNode(elemid1, elemid2, mappedElementIds, mappedInlineELementIds, allMappedElementIds, connectionInfo), 0, (a, b) => a + b, out nDistance) as List<Autodesk.Revit.DB.ElementId>;
                    // A path counts as found when the returned list is not empty. elemid2 is
                    // appended if absent so the endpoint membership check sees the whole route.
                    if (disconnectedCurveIds.Count > 0)
                    {
                        connectedIds = disconnectedCurveIds;
                        if (!connectedIds.Contains(elemid2))
                            connectedIds.Add(elemid2);

                        bool bHasMappedNeighbor = false;
                        foreach (var connId in connectedIds)
                        {
                            if (mappedElementIds.Contains(connId) || mappedInlineELementIds.Contains(connId))
                            {
                                bHasMappedNeighbor = true;
                                break;
                            }
                        }                      

                        // Example: a path [X, Y, V] with X mapped to this row passes the check.
                        // Removing both endpoint lists leaves only the intermediate elements, here
                        // [X, Y] when V is an endpoint.
                        if (bHasMappedNeighbor)
                        {
                            foreach (var id in elemIds1)
                            {
                                connectedIds.Remove(id);
                            }
                            foreach (var id in elemIds2)
                            {
                                connectedIds.Remove(id);
                            }
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// find object mapping by revitFamilyName
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="strRevitFamilyName"></param>
        /// <returns></returns>
        public ObjectMapping getObjectMappingByRevitFamilyName(Autodesk.Revit.DB.Document doc, string strRevitFamilyName, TabbedObjectMappingViewModel.MappingType eMappingType)
        {
            //early return check.
            if (doc == null)
                return null;
            // Mappings are read only from project documents, so a family document always gives
            // null.
            if (doc.IsFamilyDocument)
                return null;

            if (string.IsNullOrEmpty(strRevitFamilyName))
                return null;

            //1. get all mapping data in doc.
            var pipeMappingDatas = RevitModelingHost.RevitHelpers.PnIDDataStorageUtils.GetObjectMappingData(doc, eMappingType);
            // The stored data pairs an element id key with a JSON text value. The value is
            // deserialised below into a list of ObjectMappingPnIdInfo.
            if (pipeMappingDatas == null)
                return null;

            //2. check whether item already existed or not.
            foreach (var objMappingKV in pipeMappingDatas)
            {
                if (objMappingKV.Key == null)
                    continue;
                // Keys whose element no longer exists are skipped. The first element whose Name
                // equals the given family name and whose JSON holds at least one entry wins, and
                // only that first entry is used.
                var findElem = doc.GetElement(objMappingKV.Key);
                if (findElem != null)
                {
                    if (findElem.Name == strRevitFamilyName)
                    {
                        var mappingInfos = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ObjectMappingPnIdInfo>>(objMappingKV.Value);
                        if (mappingInfos != null && mappingInfos.Count > 0)
                        {
                            var mappingInfo = mappingInfos.FirstOrDefault();
                            if (mappingInfo != null)
                            {
                                ObjectMapping oMapping = new ObjectMapping(objMappingKV.Key, mappingInfo, eMappingType, false);
                                return oMapping;
                            }
                        }

                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Builds a list of property comparisons between a PnID part row and the Revit elements
        /// mapped to it, flagging mismatches. Candidate comparisons come from the part's class
        /// name, the object mappings found for it and, for accessory and mechanical types, the
        /// user's property mappings. Non-pipe rows are then checked against their first mapped
        /// family instance. Pipe rows are checked for diameter and pipe type on the pipes along
        /// their connected path.
        /// </summary>
        public List<PnIdRevitPropertyMapping> getPartMatchStatus(PartInfoViewModel partInfo)
        {
            List<PnIdRevitPropertyMapping> propertiesComparison = new List<PnIdRevitPropertyMapping>();
            Autodesk.Revit.DB.Document doc = m_doc;
            DocumentInstancemappingData instanceSchemaData = m_instanceMappingData;
            if (doc == null || partInfo == null)
                return propertiesComparison;

            Autodesk.ProcessPower.P360.Data.Row partRow = partInfo.PartRow;

            PartRowType eRowType = partInfo.RowType;

            if (eRowType == PartRowType.eEmptyRow)
            {
                return propertiesComparison;
            }

            if (doc == null || instanceSchemaData == null || instanceSchemaData.getData() == null)
            {
                return propertiesComparison;
            }

            string strPnIdClassName = string.Empty;
            // A missing class name stays empty and still goes on to the lookup. A non-string value
            // turns into null through the as cast and ends the method with an empty list.
            if (partRow.Properties.ContainsKey("PnPClassName") && partRow.Properties["PnPClassName"] != null)
                strPnIdClassName = partRow.Properties["PnPClassName"] as string;

            if (strPnIdClassName == null)
                return propertiesComparison;

            string strSizeProperty = string.Empty;
            if (partRow.Properties.ContainsKey("Size") && partRow.Properties["Size"] != null)
                strSizeProperty = partRow.Properties["Size"] as string;

            TabbedObjectMappingViewModel.MappingType eMappingType = TabbedObjectMappingViewModel.MappingType.eInvalid;
            // The lookup also reports which mapping type the class belongs to, and that type
            // decides which comparisons are built below.
            List<ObjectMapping> selectedOMappings = PnIdPlacingEventHandler.getObjectMappingByPnIdClassName(doc, strPnIdClassName, out eMappingType);
            if (selectedOMappings.Count < 1)
                return propertiesComparison;

            // Only pipe accessory and mechanical types get family-name, size and user property
            // comparisons. For any other mapping type the list stays empty here, so a non-pipe row
            // of such a type returns with no comparisons.
            if (eMappingType == TabbedObjectMappingViewModel.MappingType.ePipeAccessory
                || eMappingType == TabbedObjectMappingViewModel.MappingType.eMechanical)
            {
                List<string> revitFamilyNames = new List<string>();
                foreach (var foundObj in selectedOMappings)
                {
                    if (!string.IsNullOrEmpty(foundObj.RevitFamilyName))
                        revitFamilyNames.Add(foundObj.RevitFamilyName);
                }
                if (revitFamilyNames.Count > 0)
                {
                    // The first argument is a parameter identifier string, later parsed either as
                    // a shared parameter GUID or as a BuiltInParameter enum name. Here it is a
                    // BuiltInParameter name, and the allowed values are every mapped Revit family
                    // name.
                    PnIdRevitPropertyMapping pipE = new PnIdRevitPropertyMapping("ALL_MODEL_FAMILY_NAME", "PnPClassName", revitFamilyNames, strPnIdClassName, PnIDModeler.CompareType.eAddtion);
                    propertiesComparison.Add(pipE);
                }
                if(eMappingType == TabbedObjectMappingViewModel.MappingType.ePipeAccessory)
                {
                    PnIdRevitPropertyMapping pipE = new PnIdRevitPropertyMapping("ALL_MODEL_TYPE_NAME", "Size", new List<string>() { strSizeProperty}, strSizeProperty, PnIDModeler.CompareType.eContain);
                    propertiesComparison.Add(pipE);
                }
                ObservableCollection<PropertyMapping> propertyMappingList = SettingsDialogViewModel.getPropertyMappingData(doc);
                foreach (PropertyMapping propertyMapping in propertyMappingList)
                {
                    if (propertyMapping.MappingType == eMappingType)
                    {
                        string propertyMappingTitle = string.Empty;
                        // A PnID property that is missing or not a string gives an empty expected
                        // value rather than being skipped.
                        if (partRow.Properties.ContainsKey(propertyMapping.PnIDPropertyName) && partRow.Properties[propertyMapping.PnIDPropertyName] != null)
                            propertyMappingTitle = partRow.Properties[propertyMapping.PnIDPropertyName] as string;
                        PnIdRevitPropertyMapping pipp = new PnIdRevitPropertyMapping(propertyMapping.RevitPropertyID.ToString(), propertyMapping.PnIDPropertyName, new List<string>() { propertyMappingTitle}, propertyMappingTitle, PnIDModeler.CompareType.eAddtion);
                        propertiesComparison.Add(pipp);
                    }
                }
            }

            PnIdRevitMappingRow selectedRevitMapping = instanceSchemaData.getOrCreateSelectedMappingRow(partInfo);
            int nPipPropertyMisMatch = 0;
            if (eRowType != PartRowType.eOneLinePipePart)
            {
                if (selectedRevitMapping == null || selectedRevitMapping.ElementIds.Count < 1)
                    return propertiesComparison;


                // A non-pipe part is compared against its first mapped element only. If that
                // element is not a family instance, the comparisons are returned unfilled.
                Autodesk.Revit.DB.ElementId hostInstId = selectedRevitMapping.ElementIds.ToArray()[0];
                FamilyInstance finst = doc.GetElement(hostInstId) as FamilyInstance;
                if (finst == null)
                    return propertiesComparison;
                foreach (var proComp in propertiesComparison)
                {
                    if (proComp != null)
                    {
                        Autodesk.Revit.DB.Parameter revitParameter = null;
                        Guid guid = Guid.Empty;
                        Autodesk.Revit.DB.BuiltInParameter revitBltInParam = Autodesk.Revit.DB.BuiltInParameter.INVALID;
                        // The identifier is tried as a GUID first, for shared parameters, and
                        // otherwise parsed as a BuiltInParameter name. Enum.Parse throws for a
                        // string that is neither.
                        if (Guid.TryParse(proComp.RevitBuiltInParamId, out guid))
                        {
                            revitParameter = finst.get_Parameter(guid);
                        }
                        else
                        {
                            revitBltInParam = (Autodesk.Revit.DB.BuiltInParameter)Enum.Parse(typeof(Autodesk.Revit.DB.BuiltInParameter), proComp.RevitBuiltInParamId);
                            revitParameter = finst.get_Parameter(revitBltInParam);
                        }
                        if (revitParameter != null)
                        {
                            // When the instance parameter exists but has no value, the same
                            // built-in parameter is read from the type instead.
                            if (!revitParameter.HasValue)
                            {
                                FamilySymbol fs = finst.Symbol;
                                if (fs != null)
                                {
                                    revitParameter = fs.get_Parameter(revitBltInParam);
                                }
                            }
                        }
                        if (revitParameter != null)
                        {
                            if (revitParameter.StorageType == Autodesk.Revit.DB.StorageType.String)
                            {
                                proComp.RevitBuiltInParamActualValue = revitParameter.AsString();
                            }
                            else if (revitParameter.StorageType == Autodesk.Revit.DB.StorageType.Double)
                            {
                                proComp.RevitBuiltInParamActualValue = revitParameter.AsDouble().ToString();
                            }
                            else if (revitParameter.StorageType == Autodesk.Revit.DB.StorageType.Integer)
                            {
                                proComp.RevitBuiltInParamActualValue = revitParameter.AsInteger().ToString();
                            }
                            else if (revitParameter.StorageType == Autodesk.Revit.DB.StorageType.ElementId)
                            {
                                proComp.RevitBuiltInParamActualValue = revitParameter.AsElementId().ToString();
                            }
                            // After the value is read, the identifier is replaced by the
                            // parameter's display name for showing in the comparison.
                            proComp.RevitBuiltInParamId = revitParameter.Definition.Name;

                            if (!proComp.isRevitValueMatch())
                            {
                                // On a family-name mismatch, the expected PnID value is replaced
                                // with the class name that the actual Revit family maps to, or an
                                // empty string when no mapping exists. This lets the comparison
                                // show which PnID class the modeled family corresponds to.
                                if (String.Compare(proComp.PnIDPropertyName, "PnPClassName", true) == 0)
                                {
                                    var mPtObj = getObjectMappingByRevitFamilyName(doc, proComp.RevitBuiltInParamActualValue, eMappingType);
                                    if (mPtObj != null)
                                    {
                                        proComp.PnIDPropertyValue = mPtObj.PnIDClassName;
                                    }
                                    else
                                    {
                                        proComp.PnIDPropertyValue =  "";
                                    }
                                }
                                proComp.PropertyMismatch = true;
                                nPipPropertyMisMatch++;
                            }
                        }
                    }
                }
            }
            else
            {
                // Diameter stays -1 when the Size property is empty, and any value that is not
                // positive disables the diameter check below. The allowed pipe type names are the
                // Revit family names from the object mappings.
                double dDiameterValue = -1;
                List<string> strAllowedTypeName = new List<string>();
                foreach (var findObj in selectedOMappings)
                {
                    if (findObj != null && !string.IsNullOrEmpty(findObj.RevitFamilyName))
                        strAllowedTypeName.Add(findObj.RevitFamilyName);
                }

                if (!string.IsNullOrEmpty(strSizeProperty) && !string.IsNullOrWhiteSpace(strSizeProperty))
                {
                    UnitFormatUtils.TryParse(doc.GetUnits(), SpecTypeId.PipeSize, strSizeProperty, out dDiameterValue);
                }

                PnIdRevitPropertyMapping sizeProComp = null;
                PnIdRevitPropertyMapping typeComp = null;
                List<Autodesk.Revit.DB.ElementId> connectedIds = new List<Autodesk.Revit.DB.ElementId>();
                // The pipes checked are the intermediate elements of the connected path. When the
                // part is not connected, the row's own mapped elements are checked instead,
                // appended to whatever the path search left.
                bool isConnected = isPartConnected(partInfo, partInfo.Index, out connectedIds);

                if(!isConnected && selectedRevitMapping != null)
                {
                    foreach(var id in selectedRevitMapping.ElementIds)
                    {
                        connectedIds.Add(id);
                    }
                }

                // Elements that are not Pipe instances, such as fittings and accessories, are
                // skipped. At most one size entry and one type entry are added, and later pipes
                // update them.
                foreach (var pipeId in connectedIds)
                {
                    Autodesk.Revit.DB.Plumbing.Pipe p = doc.GetElement(pipeId) as Pipe;
                    if (p != null)
                    {
                        if (dDiameterValue > 0.0)
                        {
                            Autodesk.Revit.DB.Parameter param = p.get_Parameter(BuiltInParameter.RBS_PIPE_DIAMETER_PARAM);
                            if (param != null)
                            {
                                if (param.HasValue)
                                {
                                    double dCompVal = param.AsDouble();
                                    string strDiamValStr = "";
                                    // On a mismatch the Revit diameter is formatted in the
                                    // document's units and stored as the actual value. On a match
                                    // an entry is created only if none exists, showing the PnID
                                    // size as both expected and actual.
                                    if (!MathComparisonUtils.IsAlmostEqual(dCompVal, dDiameterValue))
                                    {
                                        strDiamValStr = UnitFormatUtils.Format(doc.GetUnits(), SpecTypeId.PipeSize, dCompVal, false);
                                        if (!string.IsNullOrEmpty(strDiamValStr) && !string.IsNullOrWhiteSpace(strDiamValStr))
                                        {
                                            if (sizeProComp == null)
                                            {
                                                sizeProComp = new PnIdRevitPropertyMapping(param.Definition.Name, "Size", new List<string>() { strSizeProperty }, strDiamValStr, PnIDModeler.CompareType.eContain);
                                                propertiesComparison.Add(sizeProComp);
                                            }
                                            sizeProComp.RevitBuiltInParamActualValue = strDiamValStr;
                                            sizeProComp.PropertyMismatch = true;
                                        }
                                    }
                                    else
                                    {
                                        if (sizeProComp == null)
                                        {
                                            strDiamValStr = strSizeProperty;
                                            sizeProComp = new PnIdRevitPropertyMapping(param.Definition.Name, "Size", new List<string>() { strSizeProperty }, strDiamValStr, PnIDModeler.CompareType.eContain);
                                            sizeProComp.RevitBuiltInParamActualValue = strDiamValStr;
                                            propertiesComparison.Add(sizeProComp);
                                        }
                                    }
                                }
                            }
                        }

                        if (strAllowedTypeName.Count > 0)
                        {
                            if (p.PipeType != null)
                            {
                                string strActualPipeTypeName = p.PipeType.Name;
                                // A pipe type name outside the allowed family names flags a type
                                // mismatch. A matching name only creates the entry when none
                                // exists yet.
                                if (!strAllowedTypeName.Contains(strActualPipeTypeName))
                                {
                                    if (typeComp == null)
                                    {
                                        typeComp = new PnIdRevitPropertyMapping("ALL_MODEL_TYPE_NAME", "PnPClassName", strAllowedTypeName, strPnIdClassName, PnIDModeler.CompareType.eAddtion);
                                        propertiesComparison.Add(typeComp);
                                    }
                                    typeComp.RevitBuiltInParamActualValue = strActualPipeTypeName;
                                    typeComp.PropertyMismatch = true;
                                }
                                else
                                {
                                    if (typeComp == null)
                                    {
                                        typeComp = new PnIdRevitPropertyMapping("ALL_MODEL_TYPE_NAME", "PnPClassName", strAllowedTypeName, strPnIdClassName, PnIDModeler.CompareType.eAddtion);
                                        typeComp.RevitBuiltInParamActualValue = strActualPipeTypeName;
                                        propertiesComparison.Add(typeComp);
                                    }
                                }
                            }
                        }

                        // The scan stops at the first pipe with a size or type mismatch, so the
                        // report shows the values of the first offending pipe.
                        if (sizeProComp != null && sizeProComp.PropertyMismatch)
                            break;
                        if (typeComp != null && typeComp.PropertyMismatch)
                            break;
                    }
                }
            }
            return propertiesComparison;
        }

        /// <summary>
        /// Returns the pipe accessories lying on a one-line pipe row's connected path, that is,
        /// elements between its neighbours. Any other row type, a disconnected part or missing data
        /// gives false with an empty list.
        /// </summary>
        public bool getPipePartAdditionalPartIds(PartInfoViewModel PartRow, int Index, out List<Autodesk.Revit.DB.ElementId> additionalPartIds)
        {
            additionalPartIds = new List<Autodesk.Revit.DB.ElementId>();
            var doc = m_doc;
            var instanceSchemaData = m_instanceMappingData;
            if (doc == null || instanceSchemaData == null || instanceSchemaData.getData() == null)
            {
                return false;
            }

            if (PartRow == null)
                return false;

            switch (PartRow.RowType)
            {
                case PartRowType.eEmptyRow:
                    return false;
                case PartRowType.eOneLinePipePart:
                    break;
                default:
                    return false;
            }

            List<Autodesk.Revit.DB.ElementId> MEPCurveandFabritationIds = new List<Autodesk.Revit.DB.ElementId>();
            MEPCurveandFabritationIds.Add(new Autodesk.Revit.DB.ElementId(BuiltInCategory.OST_PipeFitting));
            MEPCurveandFabritationIds.Add(new Autodesk.Revit.DB.ElementId(BuiltInCategory.OST_PipeCurves));

            List<Autodesk.Revit.DB.ElementId> tempConnectedIds = new List<Autodesk.Revit.DB.ElementId>();
            List<Autodesk.Revit.DB.ElementId> connectedIds = new List<Autodesk.Revit.DB.ElementId>();
            // Passing false for bCheckConnectedIds leaves valIfNoEnd at its default of false, so a
            // neighbour without mapped elements makes the part count as not connected.
            bool bArePartsConnected = isPartConnected(PartRow, Index, out tempConnectedIds, false);
            if (!bArePartsConnected)
                return false;
            foreach (var partId in tempConnectedIds)
            {
                if (!connectedIds.Contains(partId))
                    connectedIds.Add(partId);
            }

            foreach (var connectedId in connectedIds)
            {
                if (!additionalPartIds.Contains(connectedId))
                {
                    Element conElem = doc.GetElement(connectedId);
                    if (conElem != null && conElem.Category != null)
                    {
                        Autodesk.Revit.DB.ElementId catId = conElem.Category.Id;
                        if (catId == new Autodesk.Revit.DB.ElementId(BuiltInCategory.OST_PipeAccessory))
                        {
                            additionalPartIds.Add(connectedId);
                        }
                    }
                }

            }
            if (additionalPartIds.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Names each accessory found on the pipe row's path as family name and type name joined by
        /// a colon. For example, family Gate Valve with type 50 mm gives Gate Valve:50 mm. A family
        /// name without a value leaves the string starting with the colon.
        /// </summary>
        public bool doesPipePartContainAdditionalParts(PartInfoViewModel PartRow, int Index, out List<string> additionalPartNames)
        {
            additionalPartNames = new List<string>();
            List<Autodesk.Revit.DB.ElementId> additionalPartIds = new List<Autodesk.Revit.DB.ElementId>();
            var doc = m_doc;
            var instanceSchemaData = m_instanceMappingData;
            if (doc == null || instanceSchemaData == null || instanceSchemaData.getData() == null)
            {
                return false;
            }

            if (getPipePartAdditionalPartIds(PartRow, Index, out additionalPartIds))
            {
                foreach (var partId in additionalPartIds)
                {
                    Element partElem = doc.GetElement(partId);
                    if (partElem != null && partElem.Category != null)
                    {
                        Autodesk.Revit.DB.ElementId catId = partElem.Category.Id;
                        if (catId == new Autodesk.Revit.DB.ElementId(BuiltInCategory.OST_PipeAccessory))
                        {
                            FamilyInstance fi = partElem as FamilyInstance;
                            if (fi != null)
                            {
                                FamilySymbol fs = fi.Symbol;
                                if (fs != null)
                                {
                                    string typeandfamilyname = "";
                                    var famNameParam = fs.get_Parameter(BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM);
                                    if (famNameParam != null)
                                    {
                                        if (famNameParam.HasValue)
                                            typeandfamilyname = famNameParam.AsString();
                                    }
                                    var typeNameParam = fs.get_Parameter(BuiltInParameter.SYMBOL_NAME_PARAM);
                                    if (typeNameParam != null)
                                    {
                                        if (typeNameParam.HasValue)
                                            typeandfamilyname += ":" + typeNameParam.AsString();
                                    }
                                    additionalPartNames.Add(typeandfamilyname);
                                }
                            }
                        }
                    }
                }
            }

            if (additionalPartNames.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Scans every pipe row in the given list for accessories on its connected path that are
        /// already mapped to some row on the same line. Results are keyed by the pipe row whose
        /// path contains them, and pipe rows with no such accessories get no key.
        /// </summary>
        public Dictionary<PartInfoViewModel, List<Autodesk.Revit.DB.ElementId>> GetMappedAdditionalIds
            (string lineId, List<PartInfoViewModel> allPartRows)
        {
            Dictionary<PartInfoViewModel, List<Autodesk.Revit.DB.ElementId>> 
                misOrderedMappedIds = new Dictionary<PartInfoViewModel, List<Autodesk.Revit.DB.ElementId>>();

            foreach (var strLineRow in allPartRows)
            {
                if (strLineRow != null)
                {
                    PartRowType rowType = strLineRow.RowType;
                    if (rowType == PartRowType.eOneLinePipePart)
                    {
                        List<Autodesk.Revit.DB.ElementId> mappedAdditionalIds = new List<Autodesk.Revit.DB.ElementId>();
                        bool hasMappedAdditionalIds = getPipePartAdditionalPartIds(strLineRow, strLineRow.Index, out mappedAdditionalIds);
                        if(hasMappedAdditionalIds)
                        {
                            foreach(var mappedAdditionalId in mappedAdditionalIds)
                            {
                                // The mapping row is found from the Revit element. Only rows whose
                                // key carries the same line id count, so accessories mapped to
                                // other lines are ignored.
                                var row = m_instanceMappingData.GetMappingRowByRevitInstanceId(mappedAdditionalId);
                                if (row != null)
                                {
                                    if (row.PnIDKey.LineId == lineId)
                                    {
                                        if (!misOrderedMappedIds.ContainsKey(strLineRow))
                                            misOrderedMappedIds[strLineRow] = new List<Autodesk.Revit.DB.ElementId>();
                                        misOrderedMappedIds[strLineRow].Add(mappedAdditionalId);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return misOrderedMappedIds;
        }

        /// <summary>
        /// Runs the same-line accessory check on the inline rows of the part's branch. Fewer than
        /// three inline rows always give false without searching.
        /// </summary>
        public bool IsMisorderLineGroupByInlinePart(PartInfoViewModel PartRow, out Dictionary<PartInfoViewModel, List<Autodesk.Revit.DB.ElementId>
            > misOrderedMappedIds)
        {
            misOrderedMappedIds = new Dictionary<PartInfoViewModel, List<Autodesk.Revit.DB.ElementId>>();
            if (PartRow == null)
                return false;

            var doc = m_doc;
            var instanceSchemaData = m_instanceMappingData;
            if (doc == null || instanceSchemaData == null)
                return false;

            List<PartInfoViewModel> PartRows;
            PartRows = PartRows = getAllPartRowsByRowInLine(PartRow, true);
            if (PartRows == null || PartRows.Count < 3)
                return false;
            misOrderedMappedIds = GetMappedAdditionalIds(PartRow.LineId, PartRows);
            if (misOrderedMappedIds.Count <= 0)
                return false;
            return true;
        }

        /// <summary>
        /// Same check as IsMisorderLineGroupByInlinePart, but the branch is found from the line id
        /// under the selected project and drawing.
        /// </summary>
        public bool IsMisorderLineGroup(string strLineId, out Dictionary<PartInfoViewModel, List<Autodesk.Revit.DB.ElementId>> misOrderedMappedIds)
        {
            misOrderedMappedIds = new Dictionary<PartInfoViewModel, List<Autodesk.Revit.DB.ElementId>>();
            if (string.IsNullOrEmpty(strLineId))
                return false;

            List<PartInfoViewModel> PartRows = getAllPartRowsByLineGroup(strLineId, true);
            if (PartRows == null || PartRows.Count < 3)
                return false;
            misOrderedMappedIds = GetMappedAdditionalIds(strLineId, PartRows);
            if (misOrderedMappedIds.Count <= 0)
                return false;
            return true;
        }

        /// <summary>
        /// Unmaps every accessory that the same-line check found inside a pipe segment. It posts a
        /// failure message to the document, clears the status of the affected parts, empties each
        /// mapping row and removes it unless it is ignored. It returns true whenever something was
        /// found, including when the table turns out empty.
        /// </summary>
        public bool RemoveAllMisOrderMapping(string strLineId)
        {
            bool ret = false;
            Dictionary<PartInfoViewModel, List<Autodesk.Revit.DB.ElementId>> misOrderedMappedIds = new Dictionary<PartInfoViewModel, List<Autodesk.Revit.DB.ElementId>>();
            if (IsMisorderLineGroup(strLineId, out misOrderedMappedIds))
            {
                FailureMessage miniWarnMessage = new FailureMessage(GlobalInfo.MiniWarningId);
                m_doc.PostFailure(miniWarnMessage);
                PnIdRevitMappingTable revitMappingTable = m_instanceMappingData.getData();
                if (revitMappingTable == null || revitMappingTable.GetAllRows() == null || revitMappingTable.GetAllRows().Count < 1)
                    return true;
                foreach (var misOrderedMappedId in misOrderedMappedIds)
                {
                    foreach (Autodesk.Revit.DB.ElementId misOrderedMappedId2 in misOrderedMappedId.Value)
                    {
                        PnIdRevitMappingRow revitMappingRow = m_instanceMappingData.GetMappingRowByRevitInstanceId(misOrderedMappedId2);
                        if (revitMappingRow == null || revitMappingRow.ElementIds.Count < 1)
                            continue;
                        // Status must be cleared before the ids are emptied, because
                        // clearPartsStatus finds the affected parts through those ids.
                        clearPartsStatus(m_doc, revitMappingRow.ElementIds);

                        revitMappingRow.ElementIds.Clear();
                        // Right after Clear the count is always zero, so removal depends only on
                        // the ignored flag. Ignored rows stay in the table with no elements so the
                        // flag is kept.
                        if (revitMappingRow.ElementIds.Count < 1 && !revitMappingRow.IsIgnored)
                        {
                            if (revitMappingTable != null)
                                revitMappingTable.RemoveRowByPnIdKey(revitMappingRow.PnIDKey);
                        }
                    }
                }
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Asks the user how to resolve accessories found inside pipe segments of this part's line.
        /// Any result other than the first command link returns false. The method also returns true
        /// without a dialog when nothing was found.
        /// </summary>
        public bool RemoveMisOrderMapping(PartInfoViewModel PartInfo, Autodesk.Revit.DB.ElementId selectedMapId)
        {
            bool ret = true;
            Dictionary<PartInfoViewModel, List<Autodesk.Revit.DB.ElementId>> misOrderedMappedIds = new Dictionary<PartInfoViewModel, List<Autodesk.Revit.DB.ElementId>>();
            if (IsMisorderLineGroupByInlinePart(PartInfo, out misOrderedMappedIds))
            {
                string strTitle = RevitModelingHost.Resources.ResourceMain.MappingConflict;
                string strMainInstruction =  RevitModelingHost.Resources.ResourceMain.WrongOrderInstruction + "\n" + RevitModelingHost.Resources.ResourceMain.WhatToDo;
                string strLinkMain = RevitModelingHost.Resources.ResourceMain.WrongOrderMain1;
                string strLinkSupporting = RevitModelingHost.Resources.ResourceMain.WrongOrderSupporting1;
                string strLinkMain2 = RevitModelingHost.Resources.ResourceMain.WrongOrderMain2;
                string strLinkSupporting2 = RevitModelingHost.Resources.ResourceMain.WrongOrderSupporting2;
                TaskDialogResult result = invokeCustomizedWarningTaskDialog(strTitle, strMainInstruction, strLinkMain,
                    strLinkSupporting, strLinkMain2, strLinkSupporting2, true);

                if (result == TaskDialogResult.CommandLink1)
                {
                    PnIdRevitMappingTable revitMappingTable = m_instanceMappingData.getData();
                    List<PartInfoViewModel> allRows = getAllPartRowsByRowInLine(PartInfo, true);
                    foreach (var misOrderedMappedId in misOrderedMappedIds)
                    {
                        // Groups that do not contain the selected element are unmapped entirely,
                        // in the same way as in RemoveAllMisOrderMapping.
                        if (!misOrderedMappedId.Value.Contains(selectedMapId))
                        {
                            foreach (Autodesk.Revit.DB.ElementId misOrderedMappedId2 in misOrderedMappedId.Value)
                            {
                                PnIdRevitMappingRow revitMappingRow = m_instanceMappingData.GetMappingRowByRevitInstanceId(misOrderedMappedId2);
                                if (revitMappingRow == null || revitMappingRow.ElementIds.Count < 1)
                                    continue;
                                clearPartsStatus(m_doc, revitMappingRow.ElementIds);

                                revitMappingRow.ElementIds.Clear();
                                if (revitMappingRow.ElementIds.Count < 1 && !revitMappingRow.IsIgnored)
                                {
                                    if (revitMappingTable != null)
                                        revitMappingTable.RemoveRowByPnIdKey(revitMappingRow.PnIDKey);
                                }
                            }
                        }
                        else
                        {
                            List<PartInfoViewModel> rows = new List<PartInfoViewModel>();
                            bool isBeginPart = false;
                            // Collects the non-pipe, non-empty rows from whichever of the group's
                            // pipe row or PartInfo comes first, up to the other one. Example: for
                            // [valve1, pipeA, valve2, pipeB, tee] with key pipeA and PartInfo tee,
                            // collection starts at pipeA, adds valve2 and stops at tee.
                            foreach (var row in allRows)
                            {
                                if (row == misOrderedMappedId.Key || row == PartInfo)
                                {
                                    if (isBeginPart)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        isBeginPart = true;
                                    }
                                }
                                if (isBeginPart)
                                {
                                    PartRowType eRowType = row.RowType;
                                    if (eRowType != PartRowType.eOneLinePipePart
                                        && eRowType != PartRowType.eEmptyRow)
                                        rows.Add(row);
                                }
                            }
                            foreach (var row in rows)
                            {
                                // PartInfo itself keeps its mapping. Only the other collected rows
                                // between it and the pipe segment are unmapped.
                                if (row != PartInfo)
                                {
                                    PnIdRevitMappingRow revitMappingRow = m_instanceMappingData.getMappingRowByPartInfo(row);
                                    if (revitMappingRow == null || revitMappingRow.ElementIds.Count < 1)
                                        continue;
                                    clearPartsStatus(m_doc, revitMappingRow.ElementIds);

                                    revitMappingRow.ElementIds.Clear();
                                    if (revitMappingRow.ElementIds.Count < 1 && !revitMappingRow.IsIgnored)
                                    {
                                        if (revitMappingTable != null)
                                            revitMappingTable.RemoveRowByPnIdKey(revitMappingRow.PnIDKey);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }
       
        /// <summary>
        /// Shows a dialog with two command links and returns which one was chosen. It returns None
        /// without showing anything when the title or the main instruction is null. The dialog is
        /// disposed when the method returns.
        /// </summary>
        public static TaskDialogResult invokeCustomizedWarningTaskDialog(string strTitle, string strMainInstruction, string strCommandLink1Main, string strCommandLink1Supporting, string strCommandLink2Main, string strCommandLink2Supporting, bool bShowWarningIcon = false)
        {
            if (strTitle == null || strMainInstruction == null)
                return TaskDialogResult.None;
            using (TaskDialog taskDialog = new TaskDialog(strTitle))
            {
                // Turning off the automatic prefix shows the title exactly as given.
                taskDialog.TitleAutoPrefix = false;
                taskDialog.MainInstruction = strMainInstruction;
                if(bShowWarningIcon)
                    taskDialog.MainIcon = TaskDialogIcon.TaskDialogIconWarning;
                taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, strCommandLink1Main, strCommandLink1Supporting);
                taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink2, strCommandLink2Main, strCommandLink2Supporting);
                TaskDialogResult result = taskDialog.Show();
                return result;
            }
        }

        /// <summary>
        /// Shows a warning-icon dialog with the given common buttons. It returns None without
        /// showing anything when the title, the instruction or the content is null.
        /// </summary>
        public static TaskDialogResult invokeWarningTaskDialog(string strTitle, string strMainInstruction, string strMainContent, TaskDialogCommonButtons buttons)
        {
            if (strTitle == null || strMainInstruction == null || strMainContent == null)
                return TaskDialogResult.None;
            using (TaskDialog taskDialog = new TaskDialog(strTitle))
            {
                taskDialog.TitleAutoPrefix = false;
                taskDialog.CommonButtons = buttons;
                taskDialog.MainIcon = TaskDialogIcon.TaskDialogIconWarning;
                taskDialog.MainInstruction = strMainInstruction;
                taskDialog.MainContent = strMainContent;
                TaskDialogResult result = taskDialog.Show();
                return result;
            }
        }

        /// <summary>
        /// clear mapping status for each part row.
        /// </summary>
        /// <param name="ids"></param>
        public void clearPartsStatus(Autodesk.Revit.DB.Document doc ,ICollection<Autodesk.Revit.DB.ElementId> ids)
        {
            // Accessories and mechanical equipment go through the neighbour-aware
            // clearPartsStatus, which also clears adjacent pipe rows. Pipes and fittings clear
            // only the status of their own mapped parts. Elements of other categories, or with no
            // category, are left alone.
            foreach (var id in ids)
            {
                Element elem = doc.GetElement(id);
                if (elem != null && elem.Category != null)
                {
                    if ((BuiltInCategory)elem.Category.BuiltInCategory == BuiltInCategory.OST_PipeAccessory
                        || (BuiltInCategory)elem.Category.BuiltInCategory == BuiltInCategory.OST_MechanicalEquipment)
                    {
                        var partInfos = m_instanceMappingData.getMappedPartsByElementId(id);
                        foreach (var partInfo in partInfos)
                        {
                            clearPartsStatus(partInfo);
                        }
                    }
                    else if ((BuiltInCategory)elem.Category.BuiltInCategory == BuiltInCategory.OST_PipeCurves
                        || (BuiltInCategory)elem.Category.BuiltInCategory == BuiltInCategory.OST_PipeFitting)
                    {
                        var partInfos = m_instanceMappingData.getMappedPartsByElementId(id);
                        foreach (var partInfo in partInfos)
                        {
                            if (partInfo != null)
                                partInfo.clearMappingStatus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clear mapping status by pnidkey
        /// </summary>
        public void clearPartsStatusByPnidKey(PnIDKey pnidKey)
        {
            // The context is looked up by the document's hash code. A key carrying a part id
            // clears every start and end row that uses that part id. A key with only a line id
            // clears every part in that line group. A key with neither does nothing.
            PnIdModelerContext context = PnIdModelerContext.getPnIDModelerContext(m_doc.GetHashCode());
            if (context == null)
                return;
            if (pnidKey.PartId != null)
            {
                var startParts = context.getStartPart(pnidKey.PartId);
                foreach (var start in startParts)
                {
                    if (start != null)
                        clearPartsStatus(start);
                }
                var endParts = context.getEndPart(pnidKey.PartId);
                foreach (var end in endParts)
                {
                    if (end != null)
                        clearPartsStatus(end);
                }
            }
            else if (pnidKey.LineId != null)
            {
                var allParts = context.getAllPartsByLineGroup(pnidKey, true);
                foreach (var part in allParts)
                {
                    if (part != null)
                        part.clearMappingStatus();
                }
            }
        }

        public void clearPartsStatusByDataStorage(Autodesk.Revit.DB.Document doc, ICollection<Autodesk.Revit.DB.ElementId> datastorageIds)
        {
            // Each given storage id is matched against all instance mapping storages by linear
            // scan. The first matching key is used, and storage ids with no match are ignored.
            var allstorageids = RevitModelingHost.RevitHelpers.PnIDDataStorageUtils.getAllIntanceMappingDataStorages(doc);
            foreach (var storageId in datastorageIds)
            {
                foreach (KeyValuePair<PnIDKey, Autodesk.Revit.DB.ElementId> kv in allstorageids)
			    {
                    if (kv.Value == storageId)
                    {
                        clearPartsStatusByPnidKey(kv.Key);
                        break;
                    }
                }
            }
            
        }

        /// <summary>
        /// clear mapping status for one part row.
        /// </summary>
        /// <param name="partInfo"></param>
        public void clearPartsStatus(PartInfoViewModel partInfo)
        {
            // Clears the part, then finds its position in the branch list by PartId and walks
            // outward both ways. For a pipe row, it clears every other row with the same part row
            // id across the whole list. For other rows, it clears adjacent pipe rows and stops at
            // the first non-pipe row on each side. Example: clearing the valve in [start, pipeA,
            // valve, pipeA, end] clears both pipeA rows and stops at start and end.
            if (partInfo != null)
            {
                PnIdModelerContext context = PnIdModelerContext.getPnIDModelerContext(m_doc.GetHashCode());
                if (context == null)
                    return;
                bool bOpenConnectorCheck = (partInfo.RowType == PartRowType.eOneLinePipePart);
                partInfo.clearMappingStatus();
                int index = -1;
                List<PartInfoViewModel> allInlineRows = getAllPartRowsByRowInLine(partInfo);
                foreach (var partRow in allInlineRows)
                {
                    index++;
                    if (partRow != null && partRow.PartId == partInfo.PartId)
                        break;
                }
                int nPreIndex = index - 1;
                int nNextindex = index + 1;
                while (nPreIndex > -1)
                {
                    if (allInlineRows[nPreIndex] != null)
                    {
                        // Pipe parts appear once per segment, so every segment of the same pipe
                        // must lose its status together. For this reason the pipe case never stops
                        // early.
                        if (bOpenConnectorCheck)
                        {
                            if (allInlineRows[nPreIndex].PartRow.Id == partInfo.PartRow.Id)
                                allInlineRows[nPreIndex].clearMappingStatus();
                        }
                        else
                        {
                            if (allInlineRows[nPreIndex].RowType == PartRowType.eOneLinePipePart)
                                allInlineRows[nPreIndex].clearMappingStatus();
                            else
                                break;
                        }
                    }

                    nPreIndex--;
                }

                while (nNextindex < allInlineRows.Count)
                {
                    if (allInlineRows[nNextindex] != null)
                    {
                        if (bOpenConnectorCheck)
                        {
                            if (allInlineRows[nNextindex].PartRow.Id == partInfo.PartRow.Id)
                                allInlineRows[nNextindex].clearMappingStatus();
                        }
                        else
                        {
                            if (allInlineRows[nNextindex].RowType == PartRowType.eOneLinePipePart)
                                allInlineRows[nNextindex].clearMappingStatus();
                            else
                                break;
                        }
                    }
                    nNextindex++;
                }
            }
        }

    }
}
