/*
 * Audits whether a Revit document and its attached steel fabrication model agree. Without
 * attachments it returns eNoFabricationFound, and while a steel task is in progress it returns eOk
 * without checking. Otherwise, inside a read-only fabrication transaction, it compares the number
 * of fabrication objects with the number of relevant Revit elements. If the counts match, it
 * checks that each fabrication object maps to a Revit element or subelement, asserting and setting
 * eNotOk on a mismatch. The elapsed time is written to the journal, and any exception turns the
 * result into eNotOk.
 */
namespace Autodesk.SteelConnectionsDB
{
    #region usings

    using System;
    using System.Diagnostics;
    using System.Linq;
    using Autodesk.AdvanceSteel.CADAccess;
    using Autodesk.AdvanceSteel.CADLink.Database;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Steel;
    using Autodesk.SteelConnectionsDB.Utils;

    #endregion


    /// <summary>
    /// Audit checker to be sure that Advance Steel is in a vaild state
    /// </summary>
    internal static class AuditHelper
    {
        /// <summary>
        /// Audit checker
        /// If something unexpected is detected we want to stop SC functioning!
        /// </summary>
        internal static eAuditCheckResult CheckCurrentModel(Document doc)
        {
            // Stays the result only when the document has no steel attachments.
            eAuditCheckResult retVal = eAuditCheckResult.eNoFabricationFound;
            try
            {
                SteelAttDocument steelAttDoc = SteelModelManager.Instance.GetAttachments(doc);
                if (null != steelAttDoc)
                {
                    retVal = eAuditCheckResult.eOk;
                    // A running task means the model may be in flux, so the audit is skipped and
                    // reported as eOk.
                    if (SteelModelUtilities.IsAnyTaskInProgress(doc, true))
                    {
                        return retVal;
                    }

                    Stopwatch stopWatch = null;
                    stopWatch = Stopwatch.StartNew();

                    // This only asserts; it does not change the returned result.
                    SCAssert.Assert(!Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().IsAnySteelTaskSecondaryData(doc), "Audit: Found SteelTaskSecondaryData in Revit model when there's no steel task in progress!");

                    RvtExtLink revitLinkInObj = steelAttDoc.RevitLink;
                    using (FabricationReadOnlyTransaction transaction = new FabricationReadOnlyTransaction(doc))
                    {
                        // 1. Check number of relevant elements
                        ClassTypeFilter relevantRevitElements = SteelDwgServices.GetFilterForRvtUserRelevantObjects();
                        // Both counts are taken with the same boolean flag, so the comparison
                        // below covers like for like.
                        ObjectId[] fabObjects = ElementSelection.GetASElements(doc, relevantRevitElements, true);
                        int fabObjectsCount = fabObjects.Count();
                        int numberOfRelevantRevitElements = ElementSelection.GetNumberOfRelevantRevitElements(doc, true);
                        // A count mismatch leaves retVal at eNotOk, which skips the per-object
                        // check below.
                        if (fabObjectsCount != numberOfRelevantRevitElements)
                        {
                            retVal = eAuditCheckResult.eNotOk;
                            SCAssert.Assert(false, "Audit: The relevant number of revit elements (" + numberOfRelevantRevitElements.ToString()+ ") differs from the number of objects (" + fabObjectsCount.ToString() + ") in dwg!");
                        }

                        // 2. Check if every fabrication object has a revit element counterpart OR a subelement counterpart
                        if (retVal == eAuditCheckResult.eOk)
                        {
                            foreach (ObjectId fabId in fabObjects)
                            {
                                // The failure flag is tested at the top of the loop, so iteration
                                // stops on the object after the first mismatch.
                                if (retVal == eAuditCheckResult.eNotOk)
                                {
                                    break;
                                }

                                // InvalidElementId means the handle is not linked to a top-level
                                // Revit element, so it is looked up as a subelement instead.
                                ElementId revitElemId = revitLinkInObj.GetRevitId(fabId.Handle);
                                if (ElementId.InvalidElementId != revitElemId)
                                {
                                    Element revitElemFromId = doc.GetElement(revitElemId);
                                    if (null == revitElemFromId)
                                    {
                                        retVal = eAuditCheckResult.eNotOk;
                                        SCAssert.Assert(false, "This AS object id doesn't have a RVT element counterpart!!!");
                                    }
                                }
                                else
                                {
                                    Subelement rvtSubelement = SteelModelUtilities.GetRvtSubelementFromASObjHandle(doc, fabId.Handle);
                                    if (null == rvtSubelement)
                                    {
                                        retVal = eAuditCheckResult.eNotOk;
                                        SCAssert.Assert(false, "This AS object id doesn't have a RVT subelement counterpart!!!");
                                    }
                                }
                            }
                        }
                    }

                    // Stopped after the transaction is disposed, so the measured time includes
                    // opening and closing it.
                    stopWatch.Stop();

                    // Logged whether the audit passed or failed, but skipped when an exception is
                    // thrown earlier.
                    ApplicationUtilities.WriteJournalComment(string.Format("Cyborg: Audit time: {0} milliseconds", stopWatch.ElapsedMilliseconds), true);
                }
            }
            catch (Exception ex)
            {
                // Covers exceptions from anywhere in the try block, including the attachment
                // lookup itself.
                retVal = eAuditCheckResult.eNotOk;
                SCAssert.Assert(false, ex);
            }
           
            return retVal;
        }
    }
}
