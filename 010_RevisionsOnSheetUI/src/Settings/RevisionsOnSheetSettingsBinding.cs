/*
 * Holds, for the settings dialog, which revisions appear on a fixed set of selected sheets, and
 * writes the user's changes back to the document. The constructor first records the document and
 * sheets and sends the sheet count to analytics. It then builds a snapshot per sheet, covering
 * revision ids added manually and revision ids brought in by clouds on that sheet. From these it
 * makes one RevisionWrapper per revision in the document, carrying a tri-state value: false when
 * the revision is on no selected sheet, true when it is on all of them, and null when it is on
 * some. The dialog edits IsRevisionOnSheet, and SaveChanges compares each value with its state at
 * open. Inside one transaction it then rewrites every selected sheet's additional-revision list,
 * leaving alone revisions that clouds hold on that sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;

using Autodesk.Revit.DB;

namespace RevisionsOnSheetUI.Settings
{
    // A data object to carry info in the RevisionWrapper class.
    public class RevisionWrapper : INotifyPropertyChanged
    {
        /// <summary>
        /// A null value means the revision is on some but not all selected sheets.
        /// </summary>
        private bool? m_isRevisionOnSheet;

        public ElementId Id { get; set; }
        public string Name { get; set; }
        public string Date { get; set; }
        public int SequenceNumber { get; set; }
        /// <summary>
        /// True when at least one selected sheet has a cloud for this revision.
        /// </summary>
        public bool CloudsForceIndeterminate { get; set; }

        /// <summary>
        /// False when clouds put the revision on every selected sheet; with zero selected sheets, 0
        /// == 0 also makes this false.
        /// </summary>
        public bool CanManuallyAddRevision { get; set; }

        public List<ElementId> SheetIdsWithClouds { get; set;}

        public List<ElementId> SheetIdsWithManuallyAddedRevs { get; set;}
        /// <summary>
        /// Snapshot taken at open; SaveChanges acts only on revisions whose current value differs
        /// from it.
        /// </summary>
        public bool? WasRevisionOnSheetAtDialogOpen { get; set; }

        public bool? IsRevisionOnSheet
        {
            get => m_isRevisionOnSheet;
            set
            {
                // Notifies only on a real change, so setting the same value raises no event.
                if (value != m_isRevisionOnSheet)
                {
                    m_isRevisionOnSheet = value;
                    NotifyPropertyChanged("IsRevisionOnSheet");
                }
            }
        }
        /// <summary>
        /// Returns Name, so any text rendering of a wrapper shows the revision name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    /// <summary>
    /// Per-sheet snapshot built once when the binding is constructed and not refreshed afterwards.
    /// </summary>
    public class SheetData
    {
        public ElementId Id { get; set; }
        public HashSet<ElementId> ManuallyAddedRevisionIds { get; set; }
        public HashSet<ElementId> CloudAddedRevisionIds { get; set; }
    }
    public class RevisionsOnSheetSettingsBinding : INotifyPropertyChanged
    {
        private List<RevisionWrapper> m_revisions;
        private IDictionary<ElementId, SheetData> m_sheetIdToSheetData;

        /// <summary>
        /// Static field, so constructing a second binding replaces the document that every instance
        /// uses.
        /// </summary>
        private static Document m_doc;
        private List<ViewSheet> m_selectedSheets;
        public event PropertyChangedEventHandler PropertyChanged;

        public RevisionsOnSheetSettingsBinding(Document revitDoc, List<ViewSheet> selectedSheets)
        {
            m_doc = revitDoc;
            m_selectedSheets = selectedSheets;

            Dictionary<string, string> attributes = new Dictionary<string, string>();
            attributes.Add("Rvt.Attr.NumberOfSheetsSelected", m_selectedSheets.Count().ToString());
            // Analytics is sent before the list is built, so the sheet count is recorded even if
            // building the list throws.
            RevisionsOnSheetUIAnalytics.Instance.collectADPData(attributes);

            BuildRevisionsList();
        }

        private IList<ViewSheet> GetSelectedSheets()
        {
            // Just return whatever sheets were selected when this dialog was opened.
            return m_selectedSheets;
        }

        /// <summary>
        /// Returns an empty set for a null sheet. Elements that are not RevisionCloud are skipped,
        /// and the set keeps one entry even when several clouds share a revision.
        /// </summary>
        private HashSet<ElementId> GetCloudAddedRevisionIds(ViewSheet sheet)
        {
            HashSet<ElementId> cloudAddedRevIds = new HashSet<ElementId>();
            if (sheet == null)
            {
                return cloudAddedRevIds;
            }

            foreach (ElementId id in sheet.GetAllRevisionCloudIds())
            {
                RevisionCloud cloud = m_doc.GetElement(id) as RevisionCloud;
                if (cloud != null)
                {
                    cloudAddedRevIds.Add(cloud.RevisionId);
                }
            }
            return cloudAddedRevIds;
        }

        private void BuildRevisionsList()
        {
            // Null sheets are skipped, and a sheet id seen twice overwrites its earlier entry, so
            // every later count is per distinct sheet.
            m_sheetIdToSheetData = new Dictionary<ElementId, SheetData>();
            foreach (ViewSheet sheet in this.GetSelectedSheets())
            {
                if (sheet != null)
                {
                    m_sheetIdToSheetData[sheet.Id] = new SheetData()
                    {
                        Id = sheet.Id,
                        ManuallyAddedRevisionIds = sheet.GetAdditionalRevisionIds().ToHashSet(),
                        CloudAddedRevisionIds = this.GetCloudAddedRevisionIds(sheet)
                    };
                }
            }

            List<RevisionWrapper> revisionList = new List<RevisionWrapper>();
            // Wrappers follow the order returned by GetAllRevisionIds, and ids that do not resolve
            // to a Revision are skipped.
            foreach (ElementId id in Revision.GetAllRevisionIds(m_doc))
            {
                Revision revision = m_doc.GetElement(id) as Revision;
                if (revision != null)
                {
                    List<ElementId> sheetIdsWithManualRevision = new List<ElementId>();
                    List<ElementId> sheetIdsWithCloudRevision = new List<ElementId>();
                    foreach (KeyValuePair<ElementId, SheetData> item in m_sheetIdToSheetData)
                    {
                        if (item.Value != null)
                        {
                            if (item.Value.ManuallyAddedRevisionIds.Contains(id))
                            {
                                sheetIdsWithManualRevision.Add(item.Key);
                            }
                            if (item.Value.CloudAddedRevisionIds.Contains(id))
                            {
                                sheetIdsWithCloudRevision.Add(item.Key);
                            }
                        }
                    }

                    // Example: with 3 sheets and clouds for the revision on 2 of them, 2 != 3
                    // gives false.
                    bool revIdOnAllSheetsViaCloud = sheetIdsWithCloudRevision.Count == m_sheetIdToSheetData.Keys.Count;
                    // Union counts a sheet once when it has the revision both manually and by
                    // cloud. Example: manual on A, clouds on A and B, with A, B and C selected,
                    // gives {A,B} = 2, which is neither 0 nor 3, so the state stays null.
                    int numSheetsWithRevIdByEitherMeans = sheetIdsWithManualRevision.Union(sheetIdsWithCloudRevision).Count();

                    // First, calc intermediate state.
                    bool? isRevisionOnSheet = null;
                    // This branch is tested first, so an empty selection marks every revision
                    // false.
                    if (numSheetsWithRevIdByEitherMeans == 0)
                    {
                        isRevisionOnSheet = false;
                    }
                    else if (m_sheetIdToSheetData.Count() == numSheetsWithRevIdByEitherMeans)
                    {
                        isRevisionOnSheet = true;
                    }

                    RevisionWrapper revWrapper = new RevisionWrapper
                    {
                        Id = revision.Id,
                        Name = revision.Name,
                        Date = revision.RevisionDate,
                        SequenceNumber = revision.SequenceNumber,
                        CloudsForceIndeterminate = 0 < sheetIdsWithCloudRevision.Count,
                        CanManuallyAddRevision = !revIdOnAllSheetsViaCloud,
                        SheetIdsWithClouds = sheetIdsWithCloudRevision,
                        SheetIdsWithManuallyAddedRevs = sheetIdsWithManualRevision,
                        IsRevisionOnSheet = isRevisionOnSheet,
                        WasRevisionOnSheetAtDialogOpen = isRevisionOnSheet
                    };

                    revisionList.Add(revWrapper);
                }
            }

            m_revisions = revisionList;
        }

        /// <summary>
        /// Notifies only when a different list reference is assigned; edits to the wrappers raise
        /// their own events.
        /// </summary>
        public List<RevisionWrapper> Revisions
        {
            get => m_revisions;
            set
            {
                if (value != m_revisions)
                {
                    m_revisions = value;
                    NotifyPropertyChanged("Revisions");
                }
            }
        }

        /// <summary>
        /// Turns changed checkbox states into revision ids to add to and remove from every selected
        /// sheet, then applies them per sheet in a single transaction.
        /// </summary>
        public void SaveChanges()
        {
            // Gather IDs to add and remove per sheet.
            Dictionary<ElementId, List<ElementId>> sheetIdToDontTouchRevIdList = new Dictionary<ElementId, List<ElementId>>();
            List<ElementId> revIdsForAllSheets_ToAdd = new List<ElementId>();
            List<ElementId> revIdsForAllSheets_ToRemove = new List<ElementId>();
            foreach (RevisionWrapper item in Revisions)
            {
                // The comparison is on nullable bools, so a change between null and true or false
                // also counts.
                if (item.IsRevisionOnSheet != item.WasRevisionOnSheetAtDialogOpen)
                {
                    // Track any sheets that have this guy by virtue of Clouds: must not remove revision ids from a sheet's additional remove list even if we want it removed.
                    // because the clouds come back.
                    if (0 < item.SheetIdsWithClouds.Count)
                    {
                        // Records the revision as untouched for each sheet where a cloud holds it;
                        // that sheet later drops the id from both its add and remove lists.
                        foreach (ElementId sheetId in item.SheetIdsWithClouds)
                        {
                            // found another revId backed by cloud
                            if (sheetIdToDontTouchRevIdList.ContainsKey(sheetId))
                            {
                                sheetIdToDontTouchRevIdList[sheetId].Add(item.Id);
                            }
                            else
                            {
                                sheetIdToDontTouchRevIdList[sheetId] = new List<ElementId> { item.Id };
                            }
                        }
                    }
                    // Changing to null removes only if the revision was true at open. From false
                    // to null, nothing is added or removed.
                    if (item.IsRevisionOnSheet == null)
                    {
                        // no-op, unless the rev was originally checked, then we want to uncheck it, otherwise its indeterminate and we can ignore
                        if (item.WasRevisionOnSheetAtDialogOpen == true)
                        {
                            revIdsForAllSheets_ToRemove.Add(item.Id);
                        }
                    }
                    else
                    {
                        if (item.IsRevisionOnSheet == true)
                        {
                            revIdsForAllSheets_ToAdd.Add(item.Id);
                        }
                        else if (item.IsRevisionOnSheet == false)
                        {
                            revIdsForAllSheets_ToRemove.Add(item.Id);
                        }
                    }
                }
            }

            // Returns before opening any transaction when nothing is to be added or removed.
            if (revIdsForAllSheets_ToAdd.Count == 0 && revIdsForAllSheets_ToRemove.Count == 0)
            {
                // nothing to do, get out
                return;
            }

            // Start Transaction.
            using (Transaction revisionsInSheetTransacion = new Transaction(m_doc, RevisionsOnSheetUI.Properties.Resources.StringRevisionsOnSheetSettings))
            {
                // Start Transaction
                revisionsInSheetTransacion.Start();

                // Each sheet starts from copies of the shared lists, so filtering for one sheet
                // does not affect the others.
                foreach( ViewSheet sheet in this.GetSelectedSheets() )
                {
                    if( sheet != null )
                    {
                        // Preparation for adding or removing IDs per sheet.
                        List<ElementId> revIds_ToAdd = new List<ElementId>(revIdsForAllSheets_ToAdd);
                        List<ElementId> revIds_ToRemove = new List<ElementId>(revIdsForAllSheets_ToRemove);

                        if(sheetIdToDontTouchRevIdList.ContainsKey( sheet.Id ))
                        {
                            // Both lists are filtered against this sheet's cloud-backed ids, so
                            // those ids are neither added nor removed here.
                            revIds_ToAdd.RemoveAll( item => sheetIdToDontTouchRevIdList[sheet.Id].Contains(item));
                            revIds_ToRemove.RemoveAll(item => sheetIdToDontTouchRevIdList[sheet.Id].Contains(item));
                        }

                        // Add & Remove logic.
                        List<ElementId> revIds_Final = sheet.GetAdditionalRevisionIds().ToList();
                        // Existing ids not marked for removal are kept in their current order, and
                        // the ids to add are appended after them.
                        revIds_Final.RemoveAll(item => revIds_ToRemove.Contains(item));
                        revIds_Final.AddRange(revIds_ToAdd);

                        // Set for sheet.
                        sheet.SetAdditionalRevisionIds(revIds_Final);
                    }
                }

                // Commit Transaction.
                revisionsInSheetTransacion.Commit();
            }
        }

        protected void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
