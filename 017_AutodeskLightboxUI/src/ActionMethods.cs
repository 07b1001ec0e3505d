/*
 * Reads a list of change records for elements linked from a reference, then either reports them or
 * applies them to the local Revit document. Every public action takes the same inputs: a local
 * project id, a reference id and the changes. Each one resolves the document through
 * RevitRepoStorageHelper and maps each change's ExternalId to a local element through the
 * associations repository, usually via GetLocalRevitElementId. The propagate actions other than
 * materials open one Revit transaction, apply every change inside it, and commit only if at least
 * one edit was pended. The private helpers below turn change entries into Revit bounding boxes,
 * parameter lists, names and ratios that those actions consume.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using LightboxCore;
using LightboxCore.Model;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using System.Windows;
using System.IO;
using Autodesk.LightboxDB;
using System.Linq;

namespace Autodesk.LightboxUI
{
    /// <summary>
    /// Each public action shares the signature (local project id, reference id, change list) and
    /// returns an ErrorCode. The class holds no fields, so each call resolves the document and
    /// repositories afresh.
    /// </summary>
    public class ActionMethods
    {
        /// <summary>
        /// The reference id is not read here; the message depends only on the document and the
        /// change list.
        /// </summary>
        public ErrorCode ShowMessageBox(
            string localProjId, 
            int nReferenceId, 
            List<ChangeInfo> changes)
        {
            // The document is passed on to GetChangesMessage, which builds the text from the
            // change list alone.
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);
            // GetChangesMessage returns "Nothing changed!" for a null or empty list, and otherwise
            // a header followed by one block per change.
            string changesMsg = GetChangesMessage(doc, changes);
            if (string.IsNullOrEmpty(changesMsg))
                changesMsg = "No changes for associated elements were detected !";
            MessageBox.Show(changesMsg);

            return ErrorCode.Success;
        }

        /// <summary>
        /// Writes the same text that ShowMessageBox displays to a .txt file named after the
        /// reference, then shows the path it wrote to.
        /// </summary>
        public ErrorCode ExportChangesToFile(
            string localProjId, 
            int nReferenceId, 
            List<ChangeInfo> changes)
        {
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);

            // The file goes in the folder of the saved document. An unsaved document has an empty
            // PathName, and a null document yields null here; both fall back to the process's
            // current directory.
            string strFileLocation = doc?.PathName;
            if (string.IsNullOrEmpty(strFileLocation))
                strFileLocation = Directory.GetCurrentDirectory();
            else
                strFileLocation = Path.GetDirectoryName(strFileLocation);

            string projectName = "";
            // The reference's project and lineage ids name the output file. If the repository or
            // the reference cannot be found, the name falls back to "unknown".
            var refRepo = Engine.GetReferencesRepository(localProjId);
            if (null != refRepo)
            {
                var reference = refRepo.FindById(nReferenceId);
                if (null != reference)
                {
                    // For example, project "P1" with lineage "L7" gives "P1 / L7", which
                    // GetFileNameFor turns into "P1 _ L7.txt" because '/' is not allowed in a file
                    // name.
                    projectName = reference.ProjectId + " / " + reference.LineageId;
                }
            }
            if (string.IsNullOrEmpty(projectName))
                projectName = "unknown";

            // Path.Combine joins the chosen folder and the sanitized file name, so a second export
            // for the same reference reuses the same path.
            string strOutputFile = Path.Combine(strFileLocation, GetFileNameFor(projectName));

            string changesMsg = GetChangesMessage(doc, changes);
            if (string.IsNullOrEmpty(changesMsg))
                changesMsg = "Nothing changed!";

            // Both branches leave the file holding only the new text. File.Create makes an empty
            // file, and its stream is disposed right away so the StreamWriter below can open the
            // same path. An existing file is opened with append set to false, which truncates it.
            if (!File.Exists(strOutputFile))
            {
                // Create a file to write to.
                using (File.Create(strOutputFile))
                { }
                // Write the file
                using (TextWriter tw = new StreamWriter(strOutputFile))
                {
                    tw.WriteLine(changesMsg);
                }
            }
            else
            {
                //Overwrite the file
                using (TextWriter tw = new StreamWriter(strOutputFile, false))
                {
                    tw.WriteLine(changesMsg);
                }
            }

            // The confirmation is shown after the writer has been disposed, so the file is flushed
            // and closed by the time the user sees the path.
            MessageBox.Show("Changes for associated elements were exported to " + strOutputFile);
            return ErrorCode.Success;
        }

        /// <summary>
        /// Sets the structural material of each associated element from the change's "Structural
        /// Material" entry. Unlike the other propagate methods, it commits one transaction per
        /// element. It returns Success only if at least one of those commits succeeded, and
        /// UnknownError otherwise, including when the document is missing or the list is null or
        /// empty.
        /// </summary>
        public ErrorCode PropagateMaterialChanges(string localProjId, int nReferenceId, List<ChangeInfo> changes)
        {
            // Starts as UnknownError and becomes Success only after a committed material change.
            var errCode = ErrorCode.UnknownError;
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);

            // With no document or no changes, no dialog is shown and UnknownError is returned.
            if (null != doc && changes != null && changes.Any())
            {
                bool bHasMatChanges = false;
                foreach (var change in changes)
                {
                    try
                    {
                        // The repository is fetched inside the try block for each change, so an
                        // exception from it is caught and logged like any other per-change
                        // failure.
                        var assocRepo = Engine.GetAssociationsRepository(localProjId);
                        if (null != assocRepo)
                        {
                            // Only the first association for this reference and external id is
                            // used; further matches are ignored.
                            var assoc = assocRepo.FindByExternalId(nReferenceId, change.ExternalId).FirstOrDefault();
                            if ((null != assoc) &&
                                !string.IsNullOrEmpty(assoc.LocalId))
                            {
                                ElementId localId;
                                // An unparsable id, or an id at or below InvalidElementId, skips
                                // the change without raising an error.
                                if (ElementId.TryParse(assoc.LocalId, out localId) && (localId > ElementId.InvalidElementId))
                                {
                                    var rvtElem = doc.GetElement(localId);
                                    if (null != rvtElem)
                                    {
                                        var propsToChange = change.PropertiesChanges;
                                        if (null != propsToChange)
                                        {
                                            string propName = "Structural Material";
                                            // Finds the dictionary key of the first entry whose
                                            // property name is "Structural Material". If there is
                                            // none, FirstOrDefault returns a default pair whose
                                            // Key is null, so the check below skips the change.
                                            string propKey = propsToChange.FirstOrDefault(x => x.Value.propName == propName).Key;     // Use this to know which one to look up!
                                            ChangeInfo.PropertyOldNewMap propVal;
                                            if (!string.IsNullOrEmpty(propKey) && propsToChange.TryGetValue(propKey, out propVal))
                                            {
                                                // Get old value => Material
                                                Material oldMaterial = Utils.GetMaterialByName(doc, propVal.oldValue);
                                                // Both the old and the new material names must
                                                // resolve to materials in this document. If either
                                                // lookup returns null, the element keeps its
                                                // material.
                                                if (null != oldMaterial)
                                                {
                                                    // Get new value => Material
                                                    Material newMaterial = Utils.GetMaterialByName(doc, propVal.newValue);
                                                    if (null != newMaterial)
                                                    {
                                                        // Now, set the new value
                                                        Parameter param = rvtElem.get_Parameter(BuiltInParameter.STRUCTURAL_MATERIAL_PARAM);
                                                        // Elements without a structural material parameter
                                                        // are skipped.
                                                        if (null != param)
                                                        {
                                                            // A separate transaction per element means an
                                                            // element whose commit fails does not undo materials
                                                            // already committed for earlier elements.
                                                            using (var trans = new Transaction(doc, "Propagate material changes"))
                                                            {
                                                                trans.Start();
                                                                param.Set(newMaterial.Id);
                                                                // Only a committed transaction counts as a
                                                                // propagated change; any other status leaves the
                                                                // flag as it was.
                                                                if (TransactionStatus.Committed == trans.Commit())
                                                                    bHasMatChanges = bHasMatChanges || true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception x)
                    {
                        // A failure on one change is posted as a debug warning with the exception
                        // message. The loop then continues with the next change, so one bad entry
                        // does not stop the rest.
                        Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(x.Message, "Jane Doe", "2021/07/26");
                    }
                }
                // One dialog reports the overall result after all changes have been tried.
                if (bHasMatChanges)
                {
                    errCode = ErrorCode.Success;
                    MessageBox.Show("Material changes were propagated!");
                }
                else
                    MessageBox.Show("No propagation of material changes");
            }

            return errCode;
        }

        /// <summary>
        /// Copies changed property values onto the matching writable parameters of each associated
        /// element, all inside one transaction. The change list must not be null, because it is
        /// enumerated directly once a document exists.
        /// </summary>
        public ErrorCode PropagateElementParameters(string localProjId, int referenceId, List<ChangeInfo> changes)
        {
            // The status starts at Success and nothing below assigns a different value, so the
            // method returns Success whether or not anything was committed.
            ErrorCode statusCode = ErrorCode.Success;

            bool bChangesPended = false;
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);
            if (null != doc)
            {
                // If nothing was pended, the transaction is never committed, and disposing it at
                // the end of the using block rolls it back.
                using (var transaction = new Transaction(doc, "Propagate element parameters."))
                {
                    transaction.Start();
                    foreach (ChangeInfo ci in changes)
                    {
                        // Returns InvalidElementId when the association is missing or its local id
                        // is unusable, which skips the change.
                        ElementId rvtElemId = GetLocalRevitElementId(localProjId, referenceId, ci);
                        if (ElementId.InvalidElementId != rvtElemId)
                        {
                            Element rvtElem = doc.GetElement(rvtElemId);
                            if (null != rvtElem)
                            {
                                // Pairs each changed property with the element's writable
                                // parameters whose group label equals the change's category. Each
                                // pair carries the new value and the parameter's storage type.
                                List<ParamData> paramsList = GetListOfParamsToChange(ci, rvtElem);
                                foreach (var param in paramsList)
                                    bChangesPended |= SetParameterValue(rvtElem, param);
                            }
                        }
                    }
                    // SetParameterValue reports true once the parameter exists, so one applied
                    // entry is enough to commit the whole batch.
                    if (bChangesPended)
                    {
                        var status = transaction.Commit();
                        if (TransactionStatus.Committed == status)
                            statusCode = ErrorCode.Success;
                    }
                }
            }

            return statusCode;
        }

        /// <summary>
        /// Moves each associated element by the shift between the centres of its old and new
        /// bounding boxes. The move is made only when CheckBoundingBoxOffset judges the box to be
        /// the same size and orientation. All moves share one transaction.
        /// </summary>
        public ErrorCode PropagatePositionOffset(string localProjId, int referenceId, List<ChangeInfo> changes)
        {
            ErrorCode statusCode = ErrorCode.Success;

            bool bChangesPended = false;
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);
            if (null != doc)
            {
                using (var transaction = new Transaction(doc, "Propagate position offset."))
                {
                    transaction.Start();
                    foreach (ChangeInfo ci in changes)
                    {
                        ElementId rvtElemId = GetLocalRevitElementId(localProjId, referenceId, ci);
                        if (ElementId.InvalidElementId != rvtElemId)
                        {

                            BoundingBoxXYZ origBBox, newBBox;
                            // Changes without geometry data produce no boxes and are skipped.
                            if (GetBBoxesFromChange(ci, out origBBox, out newBBox))
                            {
                                // Returns XYZ.Zero unless the two boxes pass the size and
                                // direction test, so resized elements are not moved.
                                XYZ offsetVect = CheckBoundingBoxOffset(origBBox, newBBox);
                                // A zero offset means either no translation or a box that failed
                                // the test. In both cases the element is left alone and nothing is
                                // pended.
                                if (offsetVect.GetLength() > 0.0)
                                {
                                    // MoveElement takes the element id directly, so the element is
                                    // not loaded here.
                                    ElementTransformUtils.MoveElement(doc, rvtElemId, offsetVect);
                                    bChangesPended = true;
                                }
                            }
                        }
                    }
                    // The transaction commits only if at least one element was moved.
                    if (bChangesPended)
                    {
                        var status = transaction.Commit();
                        if (TransactionStatus.Committed == status)
                            statusCode = ErrorCode.Success;
                    }
                }
            }

            return statusCode;
        }

        /// <summary>
        /// Writes the new values of "Identity Data" properties onto the element's writable
        /// parameters of that group, parsing each value by the parameter's storage type, all inside
        /// one transaction.
        /// </summary>
        public ErrorCode PropagateIdentity(string localProjId, int referenceId, List<ChangeInfo> changes)
        {
            ErrorCode statusCode = ErrorCode.Success;

            bool bChangesPended = false;
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);
            if (null != doc)
            {
                using (var transaction = new Transaction(doc, "Propagate identity parameters."))
                {
                    transaction.Start();
                    foreach (ChangeInfo ci in changes)
                    {
                        ElementId rvtElemId = GetLocalRevitElementId(localProjId, referenceId, ci);
                        if (ElementId.InvalidElementId != rvtElemId)
                        {
                            Element rvtElem = doc.GetElement(rvtElemId);
                            if (null != rvtElem)
                            {
                                // Maps property name to new value. When a name appears more than
                                // once in the change, the later entry wins.
                                Dictionary<string, string> paramsDict = GetListOfIdentityParamsToChange(ci);
                                foreach (KeyValuePair<string, string> kvpair in paramsDict)
                                {
                                    // GetParameters can return several parameters that share one
                                    // name, and each writable one in the right group is set.
                                    IList<Parameter> listOfParams = rvtElem.GetParameters(kvpair.Key);
                                    foreach (Parameter param in listOfParams)
                                    {
                                        if (!param.IsReadOnly)
                                        {
                                            // The group's display label is compared, not the group
                                            // id, so the match depends on the label text matching
                                            // "Identity Data" exactly.
                                            var groupIdName = LabelUtils.GetLabelFor(param.Definition.ParameterGroup);
                                            if (0 == string.Compare(groupIdName, "Identity Data"))
                                            {
                                                // Integer, ElementId and Double values are parsed
                                                // with Parse and no catch. Text that cannot be
                                                // parsed, such as "abc" for an integer, throws out
                                                // of the method, and the transaction is rolled back
                                                // on disposal.
                                                switch (param.StorageType)
                                                {
                                                    case StorageType.Integer:
                                                        param.Set(Int32.Parse(kvpair.Value));
                                                        break;
                                                    case StorageType.ElementId:
                                                        param.Set(ElementId.Parse(kvpair.Value));
                                                        break;
                                                    case StorageType.Double:
                                                        param.Set(Double.Parse(kvpair.Value));
                                                        break;
                                                    case StorageType.String:
                                                    default:
                                                        param.Set(kvpair.Value);
                                                        break;
                                                }

                                                // The flag is set after the switch, whether or not
                                                // Set actually changed the stored value.
                                                bChangesPended = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The transaction commits only when at least one identity parameter was set.
                    if (bChangesPended)
                    {
                        var status = transaction.Commit();
                        if (TransactionStatus.Committed == status)
                            statusCode = ErrorCode.Success;
                    }
                }
            }

            return statusCode;
        }

        /// <summary>
        /// Applies changed construction and demolition phase names to associated walls by looking
        /// up phases with those exact names in the document. Elements that are not walls are
        /// skipped.
        /// </summary>
        public ErrorCode PropagatePhases(string localProjId, int referenceId, List<ChangeInfo> changes)
        {
            ErrorCode statusCode = ErrorCode.Success;

            bool bChangesPended = false;
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);
            if (null != doc)
            {
                using (var transaction = new Transaction(doc, "Propagate phases."))
                {
                    transaction.Start();
                    foreach (ChangeInfo ci in changes)
                    {
                        ElementId rvtElemId = GetLocalRevitElementId(localProjId, referenceId, ci);
                        if (ElementId.InvalidElementId != rvtElemId)
                        {
                            var elem = doc.GetElement(rvtElemId);
                            // The as-cast yields null for any element that is not a Wall,
                            // including a missing element.
                            Wall wallElem = elem as Wall;
                            if (null != wallElem)
                            {
                                string phaseConstructed, phaseDemolished;
                                // Both names come back as empty strings when the change has no
                                // matching phase parameter.
                                GetConstructionPhasesChange(ci, wallElem, out phaseConstructed, out phaseDemolished);
                                if (!string.IsNullOrEmpty(phaseConstructed))
                                {
                                    // Takes the first phase whose name matches exactly, using a
                                    // case-sensitive comparison. If no phase has that name, the
                                    // created phase is left unchanged.
                                    Phase phaseVal =
                                        new FilteredElementCollector(doc).OfClass(typeof(Phase)).Cast<Phase>().FirstOrDefault(
                                            x => 0 == string.Compare(x.Name, phaseConstructed));
                                    if (null != phaseVal)
                                    {
                                        wallElem.CreatedPhaseId = phaseVal.Id;
                                        bChangesPended = true;
                                    }
                                    // The demolished phase is looked up only inside this block, so
                                    // it is applied only when a constructed-phase name is also
                                    // present in the change.
                                    phaseVal =
                                        new FilteredElementCollector(doc).OfClass(typeof(Phase)).Cast<Phase>().FirstOrDefault(
                                            x => 0 == string.Compare(x.Name, phaseDemolished));
                                    if (null != phaseVal)
                                    {
                                        wallElem.DemolishedPhaseId = phaseVal.Id;
                                        bChangesPended = true;
                                    }
                                }
                            }
                        }
                    }
                    if (bChangesPended)
                    {
                        var status = transaction.Commit();
                        if (TransactionStatus.Committed == status)
                            statusCode = ErrorCode.Success;
                    }
                }
            }

            return statusCode;
        }

        /// <summary>
        /// Replaces the type of each associated wall with the wall type whose name equals the
        /// change's new "Type Name" value.
        /// </summary>
        public ErrorCode PropagateWallType(string localProjId, int referenceId, List<ChangeInfo> changes)
        {
            ErrorCode statusCode = ErrorCode.Success;

            bool bChangesPended = false;
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);
            if (null != doc)
            {
                using (var transaction = new Transaction(doc, "Propagate type."))
                {
                    transaction.Start();
                    foreach (ChangeInfo ci in changes)
                    {
                        ElementId rvtElemId = GetLocalRevitElementId(localProjId, referenceId, ci);
                        if (ElementId.InvalidElementId != rvtElemId)
                        {
                            var elem = doc.GetElement(rvtElemId);
                            Wall wallElem = elem as Wall;
                            if (null != wallElem)
                            {
                                // Empty when the change has no "Identity Data"/"Type Name" entry.
                                // If there are several such entries, the last one wins.
                                string wallTypeName = GetTypeChange(ci);
                                if (!string.IsNullOrEmpty(wallTypeName))
                                {
                                    // Only WallType elements are searched, and the first exact,
                                    // case-sensitive name match is used.
                                    WallType wallType =
                                        new FilteredElementCollector(doc).OfClass(typeof(WallType)).Cast<WallType>().FirstOrDefault(
                                            x => 0 == string.Compare(x.Name, wallTypeName));
                                    if (null != wallType)
                                    {
                                        // Setting WallType swaps the wall's type in place, so the
                                        // wall keeps its element id.
                                        wallElem.WallType = wallType;
                                        bChangesPended = true;
                                    }
                                }
                            }
                        }
                    }
                    if (bChangesPended)
                    {
                        var status = transaction.Commit();
                        if (TransactionStatus.Committed == status)
                            statusCode = ErrorCode.Success;
                    }

                }
            }

            return statusCode;
        }

        /// <summary>
        /// Writes changed property values onto each associated wall's type rather than onto the
        /// wall instance. Every wall that uses that type therefore sees the new values.
        /// </summary>
        public ErrorCode PropagateWallTypeParameters(string localProjId, int referenceId, List<ChangeInfo> changes)
        {
            ErrorCode statusCode = ErrorCode.Success;

            bool bChangesPended = false;
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);
            if (null != doc)
            {
                using (var transaction = new Transaction(doc, "Propagate type parameters."))
                {
                    transaction.Start();
                    foreach (ChangeInfo ci in changes)
                    {
                        ElementId rvtElemId = GetLocalRevitElementId(localProjId, referenceId, ci);
                        if (ElementId.InvalidElementId != rvtElemId)
                        {
                            var elem = doc.GetElement(rvtElemId);
                            Wall wallElem = elem as Wall;
                            if (null != wallElem)
                            {
                                // The as-cast yields null if the type id does not resolve to an
                                // ElementType. GetListOfParamsToChange then returns an empty list,
                                // so no SetParameterValue call is made.
                                ElementType wallType = doc.GetElement(wallElem.GetTypeId()) as ElementType;
                                // The parameters are matched on the type element, so only type
                                // parameters whose group label equals the change's category are
                                // picked up.
                                List<ParamData> paramsList = GetListOfParamsToChange(ci, wallType);
                                foreach (var param in paramsList)
                                    bChangesPended |= SetParameterValue(wallType, param);
                            }
                        }
                    }
                    if (bChangesPended)
                    {
                        var status = transaction.Commit();
                        if (TransactionStatus.Committed == status)
                            statusCode = ErrorCode.Success;
                    }
                }
            }

            return statusCode;
        }

        /// <summary>
        /// Extends or shortens straight walls at each end by ratios derived from the change's old
        /// and new bounding boxes. The ratios are mapped onto the wall's own start and end points.
        /// </summary>
        public ErrorCode PropagateWallLengthChange(string localProjId, int referenceId, List<ChangeInfo> changes)
        {
            ErrorCode statusCode = ErrorCode.Success;

            bool bChangesPended = false;
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);
            if (null != doc)
            {
                using (var transaction = new Transaction(doc, "Propagate wall length changes."))
                {
                    transaction.Start();
                    foreach (ChangeInfo ci in changes)
                    {
                        ElementId rvtElemId = GetLocalRevitElementId(localProjId, referenceId, ci);
                        if (ElementId.InvalidElementId != rvtElemId)
                        {
                            var elem = doc.GetElement(rvtElemId);
                            Wall wallElem = elem as Wall;
                            double offsetStartRatio, offsetEndRatio;
                            // A wall is handled only when the change carries both geometry and a
                            // "Dimensions"/"Length" entry. Otherwise GetWallLengthChange returns
                            // false.
                            if (null != wallElem &&
                                GetWallLengthChange(ci, out offsetStartRatio, out offsetEndRatio))
                            {
                                LocationCurve curveLoc = wallElem.Location as LocationCurve;
                                // Only walls located by a straight line are handled; walls on arcs
                                // or other curves are skipped.
                                if ((null != curveLoc) && (curveLoc.Curve is Line))
                                {
                                    Line curveLine = curveLoc.Curve as Line;
                                    var ptA = curveLine.GetEndPoint(0);
                                    var ptB = curveLine.GetEndPoint(1);
                                    // The unit direction from start to end decides which plan axis
                                    // the wall mostly runs along. Its dot products with X and Y
                                    // give the X and Y components.
                                    var dir = (ptB - ptA).Normalize();
                                    double absX = dir.DotProduct(XYZ.BasisX);
                                    double absY = dir.DotProduct(XYZ.BasisY);
                                    // The ratios were measured along the axis where the box
                                    // changed most, from the low-coordinate side ("start") to the
                                    // high side ("end").
                                    if (Math.Abs(absX) > Math.Abs(absY))
                                    {
                                        // Curve Line collinear with "Ox"
                                        if (ptA.X > ptB.X)
                                        {
                                            // we have to swap these 2 factors
                                            var tmpVal = offsetEndRatio;
                                            // When the line runs toward decreasing X, its start
                                            // point sits on the high-X side of the box, so the two
                                            // ratios are swapped to follow the line's own ends.
                                            offsetEndRatio = offsetStartRatio;
                                            offsetStartRatio = tmpVal;
                                        }
                                    }
                                    else
                                    {
                                        // Curve Line collinear with "Oy"
                                        if (ptA.Y > ptB.Y)
                                        {
                                            // we have to swap these 2 factors
                                            var tmpVal = offsetEndRatio;
                                            offsetEndRatio = offsetStartRatio;
                                            offsetStartRatio = tmpVal;
                                        }
                                    }
                                    // Each end moves along the line direction by ratio times
                                    // current length. For example, a 10 ft wall with start ratio
                                    // 0.2 and end ratio 0.3 loses 2 ft back from its start and
                                    // gains 3 ft past its end, giving 15 ft. A negative ratio
                                    // shortens that end instead.
                                    ptA -= offsetStartRatio * curveLine.Length * curveLine.Direction;
                                    ptB += offsetEndRatio * curveLine.Length * curveLine.Direction;
                                    // A new bound line replaces the wall's location curve, which
                                    // reshapes the wall in the open transaction.
                                    Line updatedLine = Line.CreateBound(ptA, ptB);
                                    curveLoc.Curve = updatedLine;
                                    bChangesPended = true;
                                }
                            }
                        }
                    }
                    if (bChangesPended)
                    {
                        var status = transaction.Commit();
                        if (TransactionStatus.Committed == status)
                            statusCode = ErrorCode.Success;
                    }
                }
            }

            return statusCode;
        }

        /// <summary>
        /// Sets each associated wall's location line parameter from the display name in the change,
        /// such as "Core Centerline", mapping that text to a WallLocationLine value.
        /// </summary>
        public ErrorCode PropagateWallConstructionLine(string localProjId, int referenceId, List<ChangeInfo> changes)
        {
            ErrorCode statusCode = ErrorCode.Success;

            bool bChangesPended = false;
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);
            if (null != doc)
            {
                using (var transaction = new Transaction(doc, "Propagate wall constructin line location changes."))
                {
                    transaction.Start();
                    foreach (ChangeInfo ci in changes)
                    {
                        ElementId rvtElemId = GetLocalRevitElementId(localProjId, referenceId, ci);
                        if (ElementId.InvalidElementId != rvtElemId)
                        {
                            var elem = doc.GetElement(rvtElemId);
                            Wall wallElem = elem as Wall;
                            if (null != wallElem)
                            {
                                List<ParamData> paramsList = GetListOfParamsToChange(ci, wallElem);
                                // ParamData is a struct, so FirstOrDefault returns a default value
                                // with paramId 0 when nothing matches. The check on the next line
                                // therefore tells whether a match was found.
                                var paramData = paramsList.FirstOrDefault(x => (int)x.paramId == -1001122);
                                // The matched parameter is read from the wall by its built-in id,
                                // and its current integer value is the starting point.
                                if ((int)paramData.paramId == -1001122)
                                {
                                    Parameter refLineParam = wallElem.get_Parameter(paramData.paramId);
                                    if (null != refLineParam)
                                    {
                                        // The current value is kept when the change text matches
                                        // none of the cases below.
                                        WallLocationLine refLineVal = (WallLocationLine)refLineParam.AsInteger();
                                        // The cases compare exact, case-sensitive display strings;
                                        // any other text leaves the current value in place.
                                        switch (paramData.value)
                                        {
                                            case "Wall Centerline":
                                                refLineVal = WallLocationLine.WallCenterline;
                                                break;
                                            case "Core Centerline":
                                                refLineVal = WallLocationLine.CoreCenterline;
                                                break;
                                            case "Finish Face: Exterior":
                                                refLineVal = WallLocationLine.FinishFaceExterior;
                                                break;
                                            case "Finish Face: Interior":
                                                refLineVal = WallLocationLine.FinishFaceInterior;
                                                break;
                                            case "Core Face: Exterior":
                                                refLineVal = WallLocationLine.CoreExterior;
                                                break;
                                            case "Core Face: Interior":
                                                refLineVal = WallLocationLine.CoreInterior;
                                                break;
                                            default:
                                                break;
                                        }
                                        // The value is written and pended even when it equals the
                                        // current one, so a change with an unknown name still
                                        // commits the transaction.
                                        refLineParam.Set((int)refLineVal);
                                        bChangesPended = true;
                                    }
                                }
                            }
                        }
                    }
                    if (bChangesPended)
                    {
                        var status = transaction.Commit();
                        if (TransactionStatus.Committed == status)
                            statusCode = ErrorCode.Success;
                    }
                }
            }

            return statusCode;
        }

        /// <summary>
        /// Points each associated wall's level constraint parameters, selected by two fixed
        /// built-in ids, at the level named in the change.
        /// </summary>
        public ErrorCode PropagateWallLevelConstraints(string localProjId, int referenceId, List<ChangeInfo> changes)
        {
            ErrorCode statusCode = ErrorCode.Success;

            bool bChangesPended = false;
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);
            if (null != doc)
            {
                using (var transaction = new Transaction(doc, "Propagate wall level constraints changes."))
                {
                    transaction.Start();
                    foreach (ChangeInfo ci in changes)
                    {
                        ElementId rvtElemId = GetLocalRevitElementId(localProjId, referenceId, ci);
                        if (ElementId.InvalidElementId != rvtElemId)
                        {
                            var elem = doc.GetElement(rvtElemId);
                            Wall wallElem = elem as Wall;
                            if (null != wallElem)
                            {
                                // Only entries whose built-in id equals one of the two constants
                                // are kept. Other property changes in the same record are ignored
                                // here.
                                var levelConstraints = GetListOfParamsToChange(ci, wallElem).Where(
                                    x => (int)x.paramId == -1001107 ||
                                    (int)x.paramId == -1001103
                                    );
                                foreach (ParamData paramData in levelConstraints)
                                {
                                    Parameter levelParam = wallElem.get_Parameter(paramData.paramId);
                                    if (null != levelParam)
                                    {
                                        // Strips the "Up to level: " prefix from the display text,
                                        // so "Up to level: Level 2" becomes "Level 2" before the
                                        // lookup. Text without the prefix passes through
                                        // unchanged.
                                        string levelNameValue = paramData.value.Replace("Up to level: ", "");
                                        // Returns InvalidElementId when no level has that exact
                                        // name. In that case the parameter keeps its value and
                                        // nothing is pended.
                                        ElementId levelId = GetLevelId(doc, levelNameValue);
                                        if (levelId != ElementId.InvalidElementId)
                                        {
                                            levelParam.Set(levelId);
                                            bChangesPended = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (bChangesPended)
                    {
                        var status = transaction.Commit();
                        if (TransactionStatus.Committed == status)
                            statusCode = ErrorCode.Success;
                    }
                }
            }

            return statusCode;
        }

        #region Utilities
        /// <summary>
        /// One writable parameter matched to a changed property, with the text value to write and
        /// the storage type that decides how SetParameterValue converts it.
        /// </summary>
        struct ParamData
        {
            /// <summary>
            /// Id of the element that owns the parameter, either the instance or its type.
            /// </summary>
            public ElementId elemId;
            public string name;
            /// <summary>
            /// Stays at its default value when the parameter's definition is not an
            /// InternalDefinition.
            /// </summary>
            public BuiltInParameter paramId;
            /// <summary>
            /// New value as text, taken straight from the change.
            /// </summary>
            public string value;
            /// <summary>
            /// Copied from the parameter so SetParameterValue can pick a conversion without reading
            /// the parameter again.
            /// </summary>
            public StorageType storageType;
        }

        /// <summary>
        /// Builds the report text used for both the dialog and the file. A null or empty list gives
        /// "Nothing changed!". Otherwise the text is a header with the element count, followed by
        /// one block per change listing property old/new values and any bounding-box change.
        /// </summary>
        private string GetChangesMessage(Document doc, List<ChangeInfo> changes)
        {
            string strChangesMsg = string.Empty;
            if (changes != null && changes.Any())
            {
                string projectName = "";
                if (string.IsNullOrEmpty(projectName))
                    projectName = "unknown";
                
                // projectName is set to "unknown" just above, so the header always reads "Changes
                // for unknown".
                strChangesMsg = "Changes for " + projectName + " : \n";
                strChangesMsg = strChangesMsg + "ElementsModified : Total Number of Elements = " + changes.Count + "\n";
                strChangesMsg += "Elements : \n";
                string ciChanges = "";

                // Per-change text is gathered in its own string and appended to the header after
                // the loop.
                foreach (ChangeInfo ci in changes)
                {
                    ciChanges = ciChanges + "Id : " + ci.ExternalId + " \n";
                    // A deleted element gets a single line; its property and geometry changes are
                    // not listed.
                    if (ci.ChangeType == ChangeTypeEnum.ElementDeleted)
                    {
                        ciChanges += "Element deleted\n";
                    }
                    else
                    {
                        if (ci.PropertiesChanges != null)
                        {
                            ciChanges += "Changes : \n";
                            foreach (var propOldNew in ci.PropertiesChanges)
                            {
                                // Empty old or new values print as "[]", so an added property
                                // reads "[] => value".
                                string oVal = propOldNew.Value.oldValue;
                                if (string.IsNullOrEmpty(oVal))
                                    oVal = "[]";
                                string nVal = propOldNew.Value.newValue;
                                if (string.IsNullOrEmpty(nVal))
                                    nVal = "[]";

                                ciChanges = ciChanges + "PropertyCategory : " + propOldNew.Value.propCategory + " \n";
                                ciChanges = ciChanges + "PropertyName : " + propOldNew.Value.propName + " \n";
                                ciChanges = ciChanges + "PropertyValue : " + oVal + " => " + nVal + " \n";
                                ciChanges += "\n";
                            }
                        }

                        // GeomChange pairs the old box (Key) with the new box (Value), and they
                        // are printed as old => new.
                        if (ci.GeomChange.HasValue)
                        {
                            ciChanges += "Changes in geometry (bounding box):\n";
                            // Each box prints as (min,max) with two decimals per coordinate, for
                            // example ((0,0,0),(10,0.5,3)).
                            string oVal = string.Format(@"({0},{1})", FormatBBoxPoint(ci.GeomChange.Value.Key.Min), FormatBBoxPoint(ci.GeomChange.Value.Key.Max));
                            string nVal = string.Format(@"({0},{1})", FormatBBoxPoint(ci.GeomChange.Value.Value.Min), FormatBBoxPoint(ci.GeomChange.Value.Value.Max));

                            ciChanges = ciChanges + oVal + " => " + nVal + "\n";
                        }
                    }
                }

                strChangesMsg += ciChanges;
            }
            else
            {
                strChangesMsg = "Nothing changed!";
            }

            return strChangesMsg;
        }

        /// <summary>
        /// Replaces every character that is invalid in a file name with '_' and adds ".txt". For
        /// example, "P1 / L7" becomes "P1 _ L7.txt".
        /// </summary>
        string GetFileNameFor(string instDisplayName)
        {
            string strFileName = instDisplayName;
            // The invalid character set comes from the platform; on Windows it includes '/', '\\'
            // and ':'.
            char[] invalids = Path.GetInvalidFileNameChars();
            foreach (char c in invalids)
            {
                strFileName = strFileName.Replace(c.ToString(), "_");
            }
            // Add extension
            strFileName = strFileName + ".txt";
            return strFileName;
        }

        /// <summary>
        /// Formats a change-record point with at most two decimals and no trailing zeros, so 1.234
        /// prints as "1.23" and 2.0 as "2". The current culture decides the decimal separator.
        /// </summary>
        string FormatBBoxPoint(LightboxCore.Model.BoundingBox.Point pt)
        {
            return @"(" + pt.x.ToString("0.##") + "," + pt.y.ToString("0.##") + "," + pt.z.ToString("0.##") + ")";
        }

        /// <summary>
        /// Copies a change-record box into a new Revit BoundingBoxXYZ, using min and max only. The
        /// box has the default transform.
        /// </summary>
        BoundingBoxXYZ GetRevitBBoxFromChangeBBox(LightboxCore.Model.BoundingBox changeBBox)
        {
            BoundingBoxXYZ bbox = new BoundingBoxXYZ();
            bbox.Min = new XYZ(changeBBox.Min.x, changeBBox.Min.y, changeBBox.Min.z);
            bbox.Max = new XYZ(changeBBox.Max.x, changeBBox.Max.y, changeBBox.Max.z);

            return bbox;
        }

        /// <summary>
        /// Converts a change's old and new boxes for geometry comparison. Returns false with both
        /// outputs null when the change has no geometry data.
        /// </summary>
        bool GetBBoxesFromChange(ChangeInfo ci, out BoundingBoxXYZ origBBox, out BoundingBoxXYZ newBBox)
        {
            bool bHasChanges = false;
            // Both outputs must be assigned before returning, so they start as null for the
            // no-geometry case.
            origBBox = newBBox = null;
            if (ci.GeomChange.HasValue)
            {
                origBBox = GetRevitBBoxFromChangeBBox(ci.GeomChange.Value.Key);
                newBBox = GetRevitBBoxFromChangeBBox(ci.GeomChange.Value.Value);
            }
            // Both boxes are created together, so the result equals GeomChange.HasValue.
            bHasChanges = (null != origBBox && null != newBBox);
            return bHasChanges;
        }

        /// <summary>
        /// Returns the shift between the two box centres when the boxes look like a pure
        /// translation, and XYZ.Zero otherwise. The test uses the diagonal length and the diagonal
        /// direction.
        /// </summary>
        XYZ CheckBoundingBoxOffset(BoundingBoxXYZ origBBox, BoundingBoxXYZ newBBox)
        {
            XYZ offsetVector = XYZ.Zero;

            // get diagonals first
            var diagOrig = origBBox.Max - origBBox.Min;
            // The diagonal length stands in for the box size, so growth along any axis makes it
            // longer.
            double diagVal = diagOrig.GetLength();

            var diagNew = newBBox.Max - newBBox.Min;
            double diagNewVal = diagNew.GetLength();

            // The tolerance is in the document's internal length units.
            double epsDiff = 0.001;
            // Only growth of 0.001 or more fails this test. A new diagonal that is shorter, or
            // grows by less than that, goes on to the direction check.
            if (diagNewVal - diagVal < epsDiff)
            {
                // Let's see if both diagonals collinear; Cross them to get normal
                var normalVal = diagNew.CrossProduct(diagOrig);
                // A zero cross product means the two diagonals are parallel, which rules out a box
                // whose proportions changed.
                if (normalVal.IsZeroLength())
                {
                    // Get centers for each of both bounding boxes
                    var centerOrig = origBBox.Min + (origBBox.Max - origBBox.Min) / 2.0;
                    // Each centre is min plus half the diagonal.
                    var centerNew = newBBox.Min + (newBBox.Max - newBBox.Min) / 2.0;
                    // For example, an old box (0,0,0)-(2,2,2) and a new box (1,0,0)-(3,2,2) have
                    // centres (1,1,1) and (2,1,1), giving an offset of (1,0,0).
                    offsetVector = centerNew - centerOrig;
                }
            }

            return offsetVector;
        }

        /// <summary>
        /// Maps a change's external id to the local Revit element id through the first association
        /// for this reference. Returns InvalidElementId when the document, the repository or the
        /// association is missing, or when the stored id cannot be used.
        /// </summary>
        ElementId GetLocalRevitElementId(string localProjId, int nReferenceId, ChangeInfo ci)
        {
            ElementId resultEID = ElementId.InvalidElementId;
            // The document is fetched only to check that it exists; the id comes from the
            // repository.
            Document doc = RevitRepoStorageHelper.GetRevitDocument(localProjId);
            if (null != doc)
            {
                var assocRepo = Engine.GetAssociationsRepository(localProjId);
                if (null != assocRepo)
                {
                    // Only the first association is taken, so duplicates for one external id
                    // resolve to the earliest match the repository returns.
                    var assoc = assocRepo.FindByExternalId(nReferenceId, ci.ExternalId).FirstOrDefault();
                    if ((null != assoc) &&
                        !string.IsNullOrEmpty(assoc.LocalId))
                    {
                        // A failed parse, or a parsed value at or below InvalidElementId, is
                        // normalised to InvalidElementId so callers need only one check.
                        if (!ElementId.TryParse(assoc.LocalId, out resultEID) ||
                            (resultEID <= ElementId.InvalidElementId))
                            resultEID = ElementId.InvalidElementId;
                    }
                }
            }

            return resultEID;
        }

        /// <summary>
        /// Collects property name to new value for every change entry in the "Identity Data"
        /// category. The change's PropertiesChanges must not be null.
        /// </summary>
        Dictionary<string, string> GetListOfIdentityParamsToChange(ChangeInfo ci)
        {
            Dictionary<string, string> paramsDict = new Dictionary<string, string>();
            foreach (var propValue in ci.PropertiesChanges)
            {
                if (0 == string.Compare(propValue.Value.propCategory, "Identity Data"))
                {
                    // The indexer overwrites earlier entries, so the last value for a repeated
                    // name is kept.
                    paramsDict[propValue.Value.propName] = propValue.Value.newValue;
                }
            }

            return paramsDict;
        }

        /// <summary>
        /// Returns the new value of the "Identity Data"/"Type Name" entry, or an empty string when
        /// there is none.
        /// </summary>
        string GetTypeChange(ChangeInfo ci)
        {
            string typeChange = string.Empty;
            foreach (var propValue in ci.PropertiesChanges)
            {
                if (0 == string.Compare(propValue.Value.propCategory, "Identity Data") &&
                    0 == string.Compare(propValue.Value.propName, "Type Name"))
                {
                    // The loop does not stop at the first match, so the last matching entry is
                    // returned.
                    typeChange = propValue.Value.newValue;
                }
            }

            return typeChange;
        }

        /// <summary>
        /// For each changed property, finds the element's writable parameters with that name whose
        /// group label equals the change's category, and records them with the new value. A null
        /// element gives an empty list.
        /// </summary>
        List<ParamData> GetListOfParamsToChange(ChangeInfo ci, Element rvtElem)
        {
            List<ParamData> paramsList = new List<ParamData>();
            // PropagateWallTypeParameters can pass a null type, and returning early keeps that
            // case from reaching GetParameters.
            if (null == rvtElem)
                return paramsList;

            foreach (var propValue in ci.PropertiesChanges)
            {
                string propName = propValue.Value.propName;
                string propCatName = propValue.Value.propCategory;
                // Name lookup can return several parameters, and each one that passes the checks
                // adds its own entry.
                IList<Parameter> listOfParams = rvtElem.GetParameters(propName);
                foreach (Parameter param in listOfParams)
                {
                    if (!param.IsReadOnly)
                    {
                        // The category text in the change is compared with the parameter group's
                        // display label, for example "Dimensions", not with an id.
                        var groupIdName = LabelUtils.GetLabelFor(param.Definition.ParameterGroup);
                        if (0 == string.Compare(groupIdName, propCatName))
                        {
                            ParamData paramData = new ParamData();
                            paramData.elemId = param.Element.Id;
                            paramData.name = propName;
                            // Only built-in parameters get a real id. For shared or project
                            // parameters paramId stays at its default, and SetParameterValue later
                            // looks the parameter up by that id.
                            if (param.Definition is InternalDefinition)
                                paramData.paramId = (((InternalDefinition)param.Definition).BuiltInParameter);
                            // The value is the change's new value as text; conversion happens only
                            // when it is written.
                            paramData.value = propValue.Value.newValue;
                            paramData.storageType = param.StorageType;
                            paramsList.Add(paramData);
                        }
                    }
                }
            }

            return paramsList;
        }

        /// <summary>
        /// Writes one ParamData value onto the element's parameter with the same built-in id,
        /// converting the text by storage type. Returns true as soon as the parameter is found,
        /// even when nothing is written for its storage type.
        /// </summary>
        bool SetParameterValue(Element rvtElem, ParamData data)
        {
            bool bChangesPended = false;
            try
            {
                // The lookup is by built-in id, not by name, so entries whose paramId stayed at
                // its default depend on what that default id resolves to.
                Parameter param = rvtElem.get_Parameter(data.paramId);
                if (null != param)
                {
                    // The flag is set before the write, so a failed conversion below still returns
                    // true.
                    bChangesPended = true;
                    switch (data.storageType)
                    {
                        // ElementId values are not written here; the level and phase methods
                        // handle their own ids.
                        case StorageType.ElementId:
                            break;
                        case StorageType.Integer:
                            // Integer parameters accept only the exact texts "True" and "False",
                            // stored as 1 and 0. Any other text leaves the value unchanged.
                            if (0 == string.Compare(data.value, "True"))
                            {
                                param.Set(1);
                            }
                            else if (0 == string.Compare(data.value, "False"))
                            {
                                param.Set(0);
                            }
                            break;
                        case StorageType.Double:
                            // Double.Parse uses the current culture, so "3.5" may not parse where
                            // the decimal separator is a comma. The exception lands in the catch
                            // below.
                            param.Set(Double.Parse(data.value));
                            break;
                        case StorageType.String:
                            param.Set(data.value);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (System.Exception)
            {
                // The failure only raises a debug assertion. The caller is not told, and the flag
                // already reads true.
                Debug.Assert(false, "[SetParameterValue] : fails to set a value for parameter with BuiltInParameter::" + data.paramId.ToString());
            }

            return bChangesPended;
        }

        /// <summary>
        /// Returns the old and new text of the "Dimensions"/"Length" entry, or null when the change
        /// has none. If several entries match, the last one wins.
        /// </summary>
        Tuple<string, string> GetLengthParamChange(ChangeInfo ci)
        {
            Tuple<string, string> result = null;
            foreach (var propValue in ci.PropertiesChanges)
            {
                if (0 == string.Compare(propValue.Value.propCategory, "Dimensions") &&
                    0 == string.Compare(propValue.Value.propName, "Length"))
                {
                    // The tuple holds (old, new) in that order.
                    result = new Tuple<string, string>(propValue.Value.oldValue, propValue.Value.newValue);
                }
            }

            return result;
        }

        /// <summary>
        /// Derives how far each end of a wall moved, as fractions of its old extent, from the old
        /// and new bounding boxes. It does so only when the change has geometry and a Length entry,
        /// and returns false otherwise.
        /// </summary>
        bool GetWallLengthChange(ChangeInfo ci, out double offsetStartRatio, out double offsetEndRatio)
        {
            bool bHasChange = false;
            offsetStartRatio = offsetEndRatio = 0.0;
            if (ci.GeomChange.HasValue)
            {
                // The Length entry acts as a gate; the ratios themselves come from the bounding
                // boxes.
                var valuesPair = GetLengthParamChange(ci);
                if (null != valuesPair)
                {
                    var origBBox = GetRevitBBoxFromChangeBBox(ci.GeomChange.Value.Key);
                    var newBBox = GetRevitBBoxFromChangeBBox(ci.GeomChange.Value.Value);
                    // The change in box size per axis shows along which axis the wall grew or
                    // shrank.
                    var len = newBBox.Max - newBBox.Min - (origBBox.Max - origBBox.Min);
                    double absX = Math.Abs(len.X), absY = Math.Abs(len.Y);
                    // The axis with the larger size change is used, so a wall along X gets its
                    // ratios from the X extents. On a tie, Y is used.
                    if (absX > absY)
                    {
                        var orig = origBBox.Max.X - origBBox.Min.X;
                        // Start ratio is how far the low edge moved outward over the old extent.
                        // For example, an old X span of 0 to 10 and a new one of -2 to 13 gives (0
                        // - -2) / 10 = 0.2.
                        offsetStartRatio = ((origBBox.Min.X - newBBox.Min.X) / orig);
                        offsetEndRatio = (newBBox.Max.X - origBBox.Max.X) / orig;
                    }
                    else
                    {
                        var orig = origBBox.Max.Y - origBBox.Min.Y;
                        offsetStartRatio = ((origBBox.Min.Y - newBBox.Min.Y) / orig);
                        offsetEndRatio = (newBBox.Max.Y - origBBox.Max.Y) / orig;
                    }
                    bHasChange = true;
                }
            }

            return bHasChange;
        }

        /// <summary>
        /// Returns the id of the first level whose name matches exactly, or InvalidElementId when
        /// none does.
        /// </summary>
        ElementId GetLevelId(Document doc, string levelName)
        {
            ElementId resultID = ElementId.InvalidElementId;

            ICollection<Element> levels = new FilteredElementCollector(doc).OfClass(typeof(Level)).ToElements();
            // string.Compare here is case-sensitive and culture-aware, so "level 2" does not match
            // "Level 2".
            var levelsForName = levels.Where(x => (0 == string.Compare(x.Name, levelName)));
            var level = levelsForName.FirstOrDefault();
            if (null != level)
                resultID = level.Id;

            return resultID;
        }

        /// <summary>
        /// Extracts the new construction and demolition phase names from a change, using the
        /// element's writable parameters with two fixed built-in ids. Each name is an empty string
        /// when its parameter is not among the changes.
        /// </summary>
        void GetConstructionPhasesChange(ChangeInfo ci, Element rvtElem, out string constructed, out string demolished)
        {
            constructed = string.Empty;
            demolished = string.Empty;
            var listOfParams = GetListOfParamsToChange(ci, rvtElem);
            // ParamData is a struct, so FirstOrDefault returns a default with paramId 0 when
            // nothing matches, and the following comparison fails.
            var paramsForName = listOfParams.Where(x => ((int)x.paramId == -1012100));
            var paramData = paramsForName.FirstOrDefault();
            // Only the first matching entry supplies the constructed phase name.
            if ((int)paramData.paramId == -1012100)
                constructed = paramData.value;

            // The same lookup runs again for the second built-in id, which supplies the demolished
            // phase name.
            paramsForName = listOfParams.Where(x => ((int)x.paramId == -1012101));
            paramData = paramsForName.FirstOrDefault();
            if ((int)paramData.paramId == -1012101)
                demolished = paramData.value;
        }
        #endregion
    }
}
