/*
 * Turns the members of a Revit structural connection handler into an Advance Steel user-defined
 * connection template and instance, and later restores that template from a temp-folder DWG file.
 * CreateASUserConnTemplateFromRvtSCH resolves the Revit references to Advance Steel object ids
 * through extension handles. CreateUserDefinedTemplate then clones the drivers, drivens and
 * removed objects into a fresh database and builds the template there.
 * GetTemplateConnectionBinaryData saves that database and reads back its bytes and hash. The
 * template file is named after a Guid. SaveUserConnectionTemplateDb and
 * CreateASUserConnTemplateInstanceFromRvtSCH rebuild it from the handler type's stored data, or
 * reopen it, keyed by that Guid. Several helpers switch the current CAD database, and each one
 * restores the previous database before it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ARDB = Autodesk.Revit.DB;
using ASDB = Autodesk.AdvanceSteel.CADLink.Database;
using ASGeometry = Autodesk.AdvanceSteel.Geometry;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using Autodesk.SteelConnectionsDB.Utils;
using Debug = System.Diagnostics.Debug;
using Autodesk.Revit.DB.Steel;
using System.IO;
using RevitAPISteel = Autodesk.Revit.DB.Steel;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Stateless holder of static helpers; all shared state lives in the Advance Steel and Revit
    /// documents passed in or in the template files on disk.
    /// </summary>
    class CustomConnectionUtils
    {
        /// <summary>
        /// Returns true only when a template was built and, if createInstance is set, an instance
        /// was also created and attached to rvtSCH. rejectedDrivenMembersPos receives indexes into
        /// the resolved driven id list, not into createdObjects. That list skips references that
        /// have no extension handle, so the two indexes can differ.
        /// </summary>
        public static bool CreateASUserConnTemplateFromRvtSCH(ARDB.Document doc, ARDB.Structure.StructuralConnectionHandler rvtSCH, 
            List<ARDB.Reference> createdObjects, List<ARDB.Reference> removedObjects, SteelAttDocument att, bool createInstance,
            out CustomTemplateInfo templInfo, out IList<int> rejectedDrivenMembersPos)
        {
            bool result = false;
            templInfo = null;
            rejectedDrivenMembersPos = new List<int>();

            // Both out parameters are assigned before this early return, so callers always get a
            // non-null rejected list.
            if (doc == null || rvtSCH == null || att == null)
                return false;

            ARDB.ElementId etypeid = rvtSCH.GetTypeId();
            ARDB.Structure.StructuralConnectionHandlerType type = doc.GetElement(etypeid) as ARDB.Structure.StructuralConnectionHandlerType;
            if (type == null)
                return false;

            string typeFamilyName = type.FamilyName;

            // Drivers come from the handler's own input members, while drivens and removed objects
            // come from the caller's lists; references without an extension handle are silently
            // dropped by the resolver.
            IList<ARDB.Reference> references = SteelConnectionUtil.GetInputMemberInfos(rvtSCH);
            List<ASDB.ObjectId> driversIds = GetASObjectIdsFromMemberInfos(references, att).ToList();
            List<ASDB.ObjectId> drivensIds = GetASObjectIdsFromMemberInfos(createdObjects, att).ToList();
            List<ASDB.ObjectId> removedIds = GetASObjectIdsFromMemberInfos(removedObjects, att).ToList();

            CustomConnectionInput ci;
            // FilterDrivers fails as soon as any driver is not a Beam, and it records one beam end
            // per beam in the same order as the beams.
            bool validInput = FilterDrivers(driversIds, rvtSCH.GetOrigin().ToPoint(), out ci);
            ci._drivens = drivensIds;
            ci._removedObjs = removedIds;

            OpenDatabase templOpenDb = null;
            // A template needs at least one driven and one beam. More than three beams give an
            // unknown situation in AnalyzeCustomConnectionInputObjects.
            if (validInput && ci._drivens.Count > 0 && ci._beams.Count > 0)
            {
                List<ObjectId> rejectedDrivens = null;
                templOpenDb = CreateUserDefinedTemplate(typeFamilyName, ci, att, out rejectedDrivens);
                if (templOpenDb != null)
                {
                    // Saves the template database to a new Guid-named temp file and fills
                    // templInfo with its bytes and hash; templInfo itself is created even when
                    // that read fails.
                    GetTemplateConnectionBinaryData(templOpenDb, att, type, out templInfo);
                    if (templInfo != null)
                        result = true;

                    // The clone step has remapped ci._drivens to template-database ids, and the
                    // rejected ids use the same mapping. The lookup therefore matches them by
                    // position, since the remap keeps the list order.
                    foreach (ASDB.ObjectId rejectedId in rejectedDrivens)
                    {
                        int pos = ci._drivens.IndexOf(rejectedId);
                        if (pos > -1)
                            rejectedDrivenMembersPos.Add(pos);
                    }
                }

            }

            if (result)
            {
                // The instance is built in the current model from the original, unmapped
                // driversIds, paired with the beam ends found for them; the template database
                // supplies only the template.
                if (createInstance && templOpenDb != null)
                {
                    UserDefinedConnectionInstance udConni = null;
                    udConni = UserDefinedConnectionInstance.CreateFrom(templOpenDb, typeFamilyName, driversIds, ci._beamEnds);
                    if (null != udConni)
                    {
                        // Links the new Advance Steel connection to the Revit handler by its
                        // unique id, and the overall result now depends on this attachment
                        // succeeding.
                        result = RevitAPISteel.SteelElementProperties.AddToElement(rvtSCH, udConni.GetUniqueId(), false);
                    }
                    else
                        result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Create a user defined connection instance (distinct from template, i.e. has an actual asUid) from an existind user defined
        /// template, which is supposed to be not known to the current Advance Steel.
        /// </summary>
        /// <param name="doc">Revit document containing the rvtSCH (and created connection)</param>
        /// <param name="att">Advance Steel document attached to the Revit document</param>
        /// <returns>True if successfully loaded and created the connection instance; otherwise returns false.</returns>
        public static bool CreateASUserConnTemplateInstanceFromRvtSCH(ARDB.Document doc, ARDB.ElementId rvtSCHId, SteelAttDocument att, System.Guid asUid,
            List<Tuple<System.Guid, Autodesk.AdvanceSteel.Geometry.Point3d>> jointInputInformation, Autodesk.AdvanceSteel.Geometry.Point3d rvtSCHOrigin,
            string templateName, string templateDWGFullFilePath)
        {
            bool result = false;

            if (att == null)
                return result;

            // Although unlikely, clear all warnings before creation as there can be warnings in revit document already from before.
            // on instance creation / loading from template
            try
            {
                // Clearing and flushing first means any warning left afterwards comes from this
                // load, and a failure posts exactly one ConnectionFailedWarning below.
                RvtExtWarnings.ClearWarnings(doc, rvtSCHId);
                RvtExtWarnings.FlushWarnings(doc, rvtSCHId);

                List<Guid> revitIds = new List<Guid>();
                foreach (Tuple<Guid, Autodesk.AdvanceSteel.Geometry.Point3d> jInputInfo in jointInputInformation)
                {
                    revitIds.Add(jInputInfo.Item1);
                }

                // Only the Guid half of each tuple is used, and Guids without an extension handle
                // are skipped; if none resolve, nothing is loaded and the failure warning is
                // posted.
                List<ObjectId> objIds = GetASObjectIdsFromRevitIds(revitIds, att);                
                // Now just go and load the template to the database and create the joint instance
                if (objIds.Count > 0)
                {
                    Document templDoc = null;
                    // Opens the template DWG into a separate database; null when the file is
                    // missing or cannot be opened.
                    OpenDatabase templOpenDb = CreateUserConnectionTemplateDbFromFile(templateDWGFullFilePath, out templDoc);
                    if (templOpenDb != null)
                    {
                        CustomConnectionInput ci;
                        bool valid = FilterDrivers(objIds, rvtSCHOrigin, out ci);
                        if (valid)
                        {
                            // Beam ends are chosen again from rvtSCHOrigin, so a restored instance
                            // picks its ends the same way as one created from the handler
                            // directly.
                            UserDefinedConnectionInstance udConni = UserDefinedConnectionInstance.CreateFrom(templOpenDb, templateName, objIds, ci._beamEnds);
                            if (null != udConni)
                            {
                                // An empty asUid leaves the newly generated unique id in place;
                                // otherwise the instance takes the id already stored on the Revit
                                // side.
                                if (asUid != Guid.Empty)
                                    udConni.SetUniqueId(asUid);
                                result = true;
                            }
                        }
                        
                        // The template database is torn down in three steps whether or not the
                        // instance was created: close input, destroy, then release.
                        templOpenDb.CADDatabase.CloseInput(true);
                        DocumentManager.DestroyDatabase(templOpenDb.CADDatabase);
                        templOpenDb.CADDatabase.ReleaseDatabase();
                        templOpenDb = null;
                    }
                    else
                        SCAssert.Assert(false, "Can't create user defined connection template instance!");
                }
            }
            catch (Exception e)
            {
                SCAssert.Assert(false, e);
                result = false;
            }

            // Any failure path, including an exception or no resolved members, ends here and
            // leaves a warning on the handler element.
            if (!result)
            {
                RvtExtWarnings.PostWarning(doc, rvtSCHId, RvtExtWarnings.ConnectionFailedWarning);
            }

            return result;
        }

        /// <summary>
        /// Returns the Type family name referenced by the supplied Structural Connection Handler.
        /// </summary>
        public static string GetSCHTypeFamilyName(ARDB.Document doc, ARDB.ElementId rvtSCHId)
        {
            // Returns an empty string when the id is not a structural connection handler or its
            // type cannot be resolved.
            string result = "";
            ARDB.Structure.StructuralConnectionHandler rvtSCH = doc.GetElement(rvtSCHId) as ARDB.Structure.StructuralConnectionHandler;
            if (rvtSCH != null)
            {
                ARDB.ElementId etypeid = rvtSCH.GetTypeId();
                ARDB.Structure.StructuralConnectionHandlerType type = doc.GetElement(etypeid) as ARDB.Structure.StructuralConnectionHandlerType;
                if (type != null)
                    result = type.FamilyName;
            }

            return result;
        }
        
        /// <summary>
        /// Returns false at once if any member lacking steel properties is itself a connection
        /// handler. Otherwise it assigns fabrication data to every member that lacks it, and fails
        /// if any of them fails. An empty list returns true.
        /// </summary>
        public static bool CheckFabricationData(ARDB.Document doc, IList<ARDB.Reference> members)
        {
            bool success = true;
            List<ARDB.Element> missingFabricationDataElements = new List<ARDB.Element>();

            foreach (ARDB.Reference memberInfo in members)
            {
                // Null references and invalid element ids are skipped rather than treated as
                // failures.
                if ((memberInfo != null) && (memberInfo.ElementId != ARDB.ElementId.InvalidElementId))
                {
                    ARDB.Steel.SteelElementProperties steelProps = ARDB.Steel.SteelElementProperties.GetSteelElementProperties(doc.GetElement(memberInfo.ElementId));

                    //Not already has fab data assigned?
                    if (steelProps == null)
                    {
                        ARDB.Element element = doc.GetElement(memberInfo.ElementId);

                        // ignore non supported connection handlers
                        if (element is ARDB.Structure.StructuralConnectionHandler)
                        {
                            // Hitting a handler stops the scan, so no fabrication data is added
                            // for any member.
                            success = false;
                            break; // stop because all SCH are invalid
                        }
                        
                        missingFabricationDataElements.Add(element);
                    }
                }
            }

            // AddFabricationData is called once for the whole batch; a null result counts as
            // success.
            if (success && missingFabricationDataElements.Count() > 0)
            {
                IList<ARDB.ElementId> failedIds = FabricationDataHelper.AddFabricationData(doc, 
                    missingFabricationDataElements, false, false);
                if (failedIds != null && failedIds.Count > 0)
                    success = false;
            }

            return success;
        }        

        #region User defined template

        // Create a user defined connection template from the supplied template drivers and drivens.
        // Parameters
        // name: template name for the new connection 
        // ci : user defined connection input containing the objects
        // eat : Advance Steel document attachments
        // Returns : Advance Steel database containing newly created template
        private static OpenDatabase CreateUserDefinedTemplate(string name, CustomConnectionInput ci, SteelAttDocument eat, out List<ObjectId> createdObjsRejected)
        {
            // Clone order is beams first, then drivens, then removed objects; the clone step
            // remaps ci in place, so after it every id in ci refers to the template database.
            List<ObjectId> templDriversDrivens = new List<ObjectId>();
            createdObjsRejected = new List<ObjectId>();
            int situation;
            List<ObjectId> input = null;
            AnalyzeCustomConnectionInputObjects(ci, out input, out situation);

            templDriversDrivens.AddRange(input);
            // When situation is -1 the input list is empty and drivens are not added, so nothing
            // is cloned.
            if (situation > -1)
            {
                templDriversDrivens.AddRange(ci._drivens);
                templDriversDrivens.AddRange(ci._removedObjs);
            }

            OpenDatabase templOpenDb = null;

            // The clone step makes the template database current, and the finally block below
            // switches back to the database that was current on entry.
            using (Document currdoc = DocumentManager.GetCurrentDocument())
            {
                OpenDatabase currOpenDb = currdoc.CurrentDatabase;
                Document templDoc = null;
                try
                {
                    // Clone the joint source objects (drivers and drivens) to a new database (used to create the template)
                    // since that clone will be the only connection this template will be related to. Also that template will be
                    // saved in a separate file by itself.
                    // We follow this way because if there are two SCH connections to the same drivers and the user wants to create a user
                    // defined one, the template should have only one connection so SCH that initiate the command should be the one that
                    // has its construction elements become the part of this template and the other one will not be changed (so will keep its AS connection).

                    bool success = false;
                    UserDefinedConnection udc = null;
                    // Besides returning the new database, this call rewrites ci._beams and
                    // ci._drivens to their clones and deletes unwanted connection instances and
                    // removed objects in the clone.
                    templOpenDb = CloneCustomConnectionObjectsToNewDb(templDriversDrivens, ci, out templDoc);
                    using (DocumentAccess docAccess = new DocumentAccess(templDoc, false))
                    {
                        // The situation codes are 0 for one beam, 2 for two and 3 for three. Only
                        // the one-beam template takes a beam end, and only the first one.
                        switch (situation)
                        {
                            // there is only one beam driver in input list
                            case 0:
                                Beam insbeam = null;
                                // ci._beams now holds template-database ids, so this opens the
                                // cloned beam inside the DocumentAccess on templDoc.
                                FilerObject fo =  DatabaseManager.Open(ci._beams[0]);
                                if (null != fo && fo is Beam)
                                    insbeam = fo as Beam;

                                if (insbeam != null)
                                    udc = UserDefinedConnection.CreateTemplate(templOpenDb, name, insbeam, ci._beamEnds[0], ci._drivens);
                                else
                                    SCAssert.Assert(false, "Invalid input beam");
                                break;

                            // there are two beam drivers in input list
                            case 2:
                                Beam insbeam1 = null;
                                FilerObject fo1 = DatabaseManager.Open(ci._beams[0]);
                                if (null != fo1 && fo1 is Beam)
                                    insbeam1 = fo1 as Beam;

                                Beam insbeam2 = null;
                                FilerObject fo2 = DatabaseManager.Open(ci._beams[1]);
                                if (null != fo2 && fo2 is Beam)
                                    insbeam2 = fo2 as Beam;

                                // Both cloned beams must open as Beam; otherwise no template is
                                // created and the database is torn down below.
                                if (insbeam1 != null && insbeam2 != null)
                                    udc = UserDefinedConnection.CreateTemplate(templOpenDb, name, insbeam1, insbeam2, ci._drivens);
                                else
                                    SCAssert.Assert(false, "Invalid input beam(s)");
                                break;

                            // there are three beam drivers in input list
                            case 3:
                                Beam insbeam3 = null;
                                FilerObject fo3 = DatabaseManager.Open(ci._beams[0]);
                                if (null != fo3 && fo3 is Beam)
                                    insbeam3 = fo3 as Beam;

                                Beam insbeam4 = null;
                                FilerObject fo4 = DatabaseManager.Open(ci._beams[1]);
                                if (null != fo4 && fo4 is Beam)
                                    insbeam4 = fo4 as Beam;

                                Beam insbeam5 = null;
                                FilerObject fo5 = DatabaseManager.Open(ci._beams[2]);
                                if (null != fo5 && fo5 is Beam)
                                    insbeam5 = fo5 as Beam;

                                // The three-beam template is built the same way, in the beam order
                                // FilterDrivers recorded.
                                if (insbeam3 != null && insbeam4 != null && insbeam5 != null)
                                    udc = UserDefinedConnection.CreateTemplate(templOpenDb, name, insbeam3, insbeam4, insbeam5, ci._drivens);
                                else
                                    SCAssert.Assert(false, "Invalid input beam(s)");
                                break;
                        }

                        if (null != udc)
                        {
                            success = true;
                            // The template may keep fewer drivens than were offered. Example: five
                            // drivens offered and four kept gives one rejected id, the one missing
                            // from udc.Drivens.
                            if (udc.Drivens.Count() != ci._drivens.Count())
                            {
                                createdObjsRejected = ci._drivens.Where(x => { return !udc.Drivens.Contains(x); }).ToList();
                            }
                        }
                        
                        docAccess.Commit();
                    }

                    // A template database without a connection is closed, destroyed and released,
                    // and null is returned so the caller skips saving it.
                    if (!success)
                    {
                        templOpenDb.CADDatabase.CloseInput(true);
                        DocumentManager.DestroyDatabase(templOpenDb.CADDatabase);
                        templOpenDb.CADDatabase.ReleaseDatabase();
                        templOpenDb = null;
                    }
                }
                catch (Exception e)
                {
                    SCAssert.Assert(false, "Cannot create template", e);
                }
                finally
                {
                    // The comparison is by reference against the OpenDatabase captured on entry,
                    // so the previous database is restored even after an exception.
                    if (currdoc.CurrentDatabase != currOpenDb)
                    {
                        SteelDwgServices.Instance.Enabler.SetCurrentDatabase(currOpenDb.CADDatabase);
                    }
                }
            }

            return templOpenDb;
        }

        /// <summary>
        /// Makes sure the custom template of the connection is available as a file on disk,
        /// re-saving it if needed.
        /// </summary>
        /// <returns>filename (full path)</returns>
        public static string SaveUserConnectionTemplateDb(ARDB.Document doc, ARDB.ElementId rvtSCHId)
        {
            // The path is returned even when saving or restoring fails. It stays empty when the
            // handler, its type, the attachments, the template uid or the data hash cannot be
            // found.
            string templFile = "";
            ARDB.Structure.StructuralConnectionHandler rvtSCH = doc.GetElement(rvtSCHId) as ARDB.Structure.StructuralConnectionHandler;
            if (rvtSCH != null)
            {
                ARDB.ElementId etypeid = rvtSCH.GetTypeId();
                ARDB.Structure.StructuralConnectionHandlerType type = doc.GetElement(etypeid) as ARDB.Structure.StructuralConnectionHandlerType;
                if (type != null)
                {
                    SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);
                    if (att != null)
                    {
                        OpenDatabase templOpenDb = null;
                        Document templDoc = null;

                        Guid uidAS = Guid.Empty;

                        // The template uid names the file and the data hash verifies its contents;
                        // an empty value for either stops the method.
                        if (type.GetCustomConnectionTemplateUniqueId(ref uidAS) && uidAS != Guid.Empty)
                        {
                            Guid templDataHash = Guid.Empty;
                            if (type.GetCustomConnectionTemplateDataHash(ref templDataHash) && templDataHash != Guid.Empty)
                            {
                                // Example: a uid string U maps to U.dwg in the user's temp folder,
                                // the same name GetTemplateConnectionBinaryData used when saving.
                                templFile = GetUserConnectionTemplateFileName(uidAS.ToString());
                                templOpenDb = FindTemplateOpenDb(templFile, out templDoc);

                                // An already-open template database is preferred; it is written to
                                // disk only if the file is missing.
                                if (templOpenDb != null)
                                {
                                    if (!File.Exists(templFile))
                                    {
                                        bool saveSuccess = templOpenDb.CADDatabase.SaveAs(templFile);
                                        if (!saveSuccess)
                                        {
                                            string msg = string.Format("Cannot save template file {0} !", templFile);
                                            SCAssert.Assert(false, msg);
                                        }
                                    }

                                    // check template hash with template hash 
                                    Guid fileHash = SteelModelUtilities.GetLocalFileHash(templFile);
                                    // A hash mismatch means the file does not hold the stored
                                    // template. cleanupDbAndFile drops the uid, closes the
                                    // database and deletes the file, so the block below rebuilds
                                    // it from the type's data.
                                    bool isEqualHash = templDataHash == fileHash;
                                    if (!isEqualHash)
                                    {                                       
                                        CustomConnectionUtils.cleanupDbAndFile(att, uidAS);
                                        templOpenDb = null;
                                    }
                                }

                                // Reached when no template database is open or the open one was
                                // just discarded.
                                if (templOpenDb == null)
                                {
                                    bool existTmpl = false;
                                   
                                    // check if there is any template file with path templFile
                                    if (File.Exists(templFile))
                                    {
                                        // A file whose hash matches is reused as is; a mismatching
                                        // one is deleted so it can be restored.
                                        Guid fileHash = SteelModelUtilities.GetLocalFileHash(templFile);
                                        bool isEqualHash = templDataHash == fileHash;
                                        if (!isEqualHash)
                                        {
                                            // wrong template file name -> remove and recreate new one
                                            try
                                            {
                                                File.Delete(templFile);
                                            }
                                            catch (Exception e)
                                            {
                                                SCAssert.Assert(false, "Cannot delete old template file", e);
                                            }
                                        }
                                        else
                                            existTmpl = true;
                                    }

                                    bool saved = true;
                                    if (!existTmpl)
                                    {
                                        // Sizes the native buffer from the type's stored template
                                        // data; a size of zero or less skips the restore and
                                        // leaves saved true.
                                        int maxTemplDataSize = type.GetCustomConnectionTemplateDataSize();
                                        if (maxTemplDataSize > 0)
                                        {
                                            using (MarshalBufferManager templbfm = new MarshalBufferManager(maxTemplDataSize))
                                            {
                                                type.GetCustomConnectionTemplateData(templbfm.Buffer, templbfm.BufferSize);
                                                // Writes the stored template bytes to templFile,
                                                // checked against the stored hash.
                                                saved = SteelModelUtilities.RestoreModelFromData(templbfm.GetBytes(), templDataHash, templFile);
                                            }
                                        }
                                    }
                                    if (!saved)
                                        SCAssert.Assert(false, "Error saving template to file");
                                }
                            } 
                        }
                    }
                }
            }

            return templFile;
        }
        #endregion

        #region Instance helpers
        /// <summary>
        /// Searches every open document's databases for one whose DWG file name equals filename
        /// exactly, by ordinal string equality; returns the first match and its document, or null.
        /// </summary>
        private static OpenDatabase FindTemplateOpenDb(string filename, out Document templDoc)
        {
            OpenDatabase templDB = null;
            templDoc = null;

            List<Document> alldocs = DocumentManager.GetAllDocuments();
            foreach (Document doc in alldocs)
            {
                if (doc != null)
                {
                    List<OpenDatabase> dbs = doc.Databases.ToList();
                    foreach (OpenDatabase odb in dbs)
                    {
                        // Databases with no file name never match, even when filename is empty.
                        string dbdwgname = odb.CADDatabase.FileName;
                        if (dbdwgname == filename && !string.IsNullOrEmpty(dbdwgname))
                        {
                            templDB = odb;
                            templDoc = doc;
                            break;
                        }
                    }
                }

                if (templDB != null)
                    break;
            }

            return templDB;
        }

        // Opens the template file in a new Advance Steel database and returns it
        private static OpenDatabase CreateUserConnectionTemplateDbFromFile(string filename, out Document templDoc)
        {
            OpenDatabase templDB = null;
            templDoc = null;

            // A missing file returns null without touching the current database.
            if (System.IO.File.Exists(filename))
            {
                using (Document currdoc = DocumentManager.GetCurrentDocument())
                {
                    OpenDatabase currOpenDb = currdoc.CurrentDatabase;
                    // The template database is opened from the existing file rather than created
                    // as a new drawing.
                    Database db = Database.CreateDatabase(false, true);
                    if (db != null && db.Open(filename))
                    {
                        // The database is made current briefly so the document manager reports the
                        // document that owns it, and that document gives the OpenDatabase wrapper.
                        SteelDwgServices.Instance.Enabler.SetCurrentDatabase(db);
                        templDoc = DocumentManager.GetCurrentDocument();
                        if (templDoc != null)
                        {
                            templDoc.CurrentCADDatabase = db;
                            templDB = templDoc.CurrentDatabase;
                        }
                        // Restored inside the success branch, so the current database is the same
                        // on return whether or not the file opened.
                        SteelDwgServices.Instance.Enabler.SetCurrentDatabase(currOpenDb.CADDatabase);
                    }
                }
            }

            return templDB;
        }

        /// <summary>
        /// Creates an empty database and leaves it current. The caller must restore the previous
        /// current database, as CreateUserDefinedTemplate does in its finally block.
        /// </summary>
        private static bool CreateNewUserConnectionTemplateDb(out OpenDatabase templDB, out Document templDoc)
        {
            bool result = false;
            templDB = null;

            Autodesk.AdvanceSteel.CADLink.Database.Database database = Database.CreateDatabase(true, true);

            //make it active database for next operations
            SteelDwgServices.Instance.Enabler.SetCurrentDatabase(database);

            // The document is read after the switch so that it is the one holding the new
            // database.
            templDoc = DocumentManager.GetCurrentDocument();
            if (database != null && templDoc != null)
            {
                templDoc.CurrentCADDatabase = database;
                templDB = templDoc.CurrentDatabase;
                if (templDB != null)
                    result = true;
            }

            return result;
        }

        /// <summary>
        /// Example: name "T1" gives Path.Combine(temp path, "T1.dwg"); the same uid always yields
        /// the same path.
        /// </summary>
        private static string GetUserConnectionTemplateFileName(string name)
        {
            string templPath = string.Empty;
            name += ".dwg";
            templPath = Path.Combine(Path.GetTempPath(), name);

            return templPath;
        }

        /// <summary>
        /// Fills connInput with each driver's id and a beam end, index-aligned. It returns false
        /// and stops at the first driver that does not open as a Beam, leaving connInput partly
        /// filled.
        /// </summary>
        private static bool FilterDrivers(List<ASDB.ObjectId> driversIds, Autodesk.AdvanceSteel.Geometry.Point3d rvtSCHOrigin, out CustomConnectionInput connInput)
        {
            bool result = true;
            connInput = new CustomConnectionInput();
            foreach (ASDB.ObjectId driverId in driversIds)
            {
                Beam beam = DatabaseManager.Open(driverId) as Beam;
                if (beam != null)
                {
                    connInput._beams.Add(driverId);
                    // With no origin the beam end stays kEnd.
                    Beam.eEnd edge = Beam.eEnd.kEnd;

                    if (rvtSCHOrigin != null)
                    {
                        // The Revit origin is scaled to millimetres before it is compared with
                        // beam points.
                        Autodesk.AdvanceSteel.Geometry.Point3d originConv = rvtSCHOrigin.ScaleToMM();

                        // determine the end of the beam that belongs to origin's systemline
                        Autodesk.AdvanceSteel.Geometry.Point3d ptBSPS = beam.GetPointAtStart();
                        Autodesk.AdvanceSteel.Geometry.Point3d ptBE = beam.GetPointAtEnd();
                        Autodesk.AdvanceSteel.Geometry.Point3d closestBeamPoint = beam.GetClosestPointToSystemline(originConv);
                        // distFromStart < distFromEnd means the closest point lies nearer the
                        // start point.
                        double distFromStart = ptBSPS.DistanceTo(closestBeamPoint);
                        double distFromEnd = ptBE.DistanceTo(closestBeamPoint);

                        // Both distances are measured from the projection of the origin onto the
                        // beam's system line. Example: a 4000 mm beam with the projection at 2000
                        // mm gives equal distances within 0.0001, so the start end is used.
                        if (HelperMethods.ISEQUAL(distFromStart, distFromEnd, 0.0001))
                            // When the origin point is exctly between the two ends, the closest part is ambiguous. 
                            // In this case, use the start part as in previous version.
                            edge = Beam.eEnd.kStart;
                        else if (distFromStart < distFromEnd)
                        {
                            edge = Beam.eEnd.kEnd; // the closest one is the end
                        }
                        else
                            edge = Beam.eEnd.kEnd; // the closest one is the end
                    }
                    // Exactly one end is added per accepted beam, keeping _beamEnds index-aligned
                    // with _beams.
                    connInput._beamEnds.Add(edge);
                }
                else
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Maps Revit-side Guids to Advance Steel object ids through the link's extension handles;
        /// Guids with a blank handle are skipped, so the result can be shorter than the input.
        /// </summary>
        private static List<ASDB.ObjectId> GetASObjectIdsFromRevitIds(ICollection<Guid> jointInputObjectsIds, SteelAttDocument att)
        {
            List<ASDB.ObjectId> asIds = new List<ASDB.ObjectId>();
            RvtExtLink extLink = att.RevitLink;

            foreach (Guid inputID in jointInputObjectsIds)
            {
                //Extension handle
                string extHandle = extLink.GetExtHandle(inputID);

                if (!string.IsNullOrWhiteSpace(extHandle))
                {
                    // Each handle is resolved in the attached Advance Steel database.
                    ASDB.ObjectId id2 = att.Db.getObjectIdFromHandle(extHandle);
                    asIds.Add(id2);
                }
            }

            return asIds;
        }

        /// <summary>
        /// Converts list of revit references into AS object ids (MemberInfo is an AS support for revit references with AS layer)
        /// </summary>
        /// <param name="members">List of objects to be converted</param>
        /// <param name="att">Advance Steel document attachments</param>
        /// <returns>The AS object ids that were found. Can be partial (some objects were not found).</returns>
        public static ICollection<ObjectId> GetASObjectIdsFromMemberInfos(IList<ARDB.Reference> members, SteelAttDocument att)
        {
            // Missing attachments or a missing Revit link give an empty list rather than an error.
            List<ObjectId> inputDriverIds = new List<ObjectId>();
            
            // wasn't saved at all
            if (att == null || att.RevitLink == null)
                return inputDriverIds;

            RvtExtLink extLink = att.RevitLink;

            //Find all members and their extensionhandles
            foreach (ARDB.Reference memberInfo in members)
            {
                if (memberInfo != null)
                {
                    string extHandle = "";
                    // A fabrication Guid is preferred; only elements without one fall back to a
                    // lookup by Revit element id.
                    Guid fabGuid = ARDB.Steel.SteelElementProperties.GetFabricationUniqueID(att.RvtDoc, memberInfo);
                    if (fabGuid == Guid.Empty)
                    {
                        //Old fashion: Extension handle related to element id
                        extHandle = extLink.GetExtHandle(memberInfo.ElementId);                        
                    }
                    else
                    {
                        //New: Find extension handle with fabrication id
                        extHandle = extLink.GetExtHandle(fabGuid);
                    }

                    // References whose handle is blank are dropped, so the output order follows
                    // the input order minus the gaps.
                    if(!string.IsNullOrWhiteSpace(extHandle))
                    {
                        ObjectId asId = att.Db.getObjectIdFromHandle(extHandle);
                        inputDriverIds.Add(asId);
                    }
                }
            }

            return inputDriverIds;
        }

        /// <summary>
        /// Translates an Advance Steel id from the source database to its clone's id through the
        /// wblock IdMapping; an id that was not cloned yields kNull.
        /// </summary>
        private static ObjectId GetMappedId(ObjectId filerId, Autodesk.AutoCAD.DatabaseServices.IdMapping mapping)
        {
            ObjectId res = ObjectId.kNull;
            // Both id types wrap the same native pointer, so the conversion goes through AsOldId
            // and OldIdPtr.
            Autodesk.AutoCAD.DatabaseServices.ObjectId source = new Autodesk.AutoCAD.DatabaseServices.ObjectId(filerId.AsOldId());
            if (mapping.Contains(source))
            {
                res = new ObjectId(mapping[source].Value.OldIdPtr);
            }
            return res;
        }

        /// <summary>
        /// Collects the AutoCAD representation entity of each Advance Steel object, because the
        /// wblock clone works on AutoCAD ids. Objects that fail to open or have no representation
        /// are left out.
        /// </summary>
        private static Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection GetAcadReprIds(ICollection<ObjectId> filerIds)
        {
            Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection recIds = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
            foreach (ObjectId filerId in filerIds)
            {
                FilerObject filerObj = FilerObject.GetFilerObject(filerId);
                SCAssert.Assert(filerObj != null, "Cannot open the AS filer object !");
                if (filerObj != null)
                {
                    ObjectId reprId = DatabaseManager.GetReprId(filerObj);
                    if (!reprId.IsNull())
                    {
                        Autodesk.AutoCAD.DatabaseServices.ObjectId acRecId = new Autodesk.AutoCAD.DatabaseServices.ObjectId(reprId.AsOldId());
                        recIds.Add(acRecId);
                    }
                }
            }
            return recIds;
        }

        /// <summary>
        /// Always replaces templInfo with a new instance. Its binary data and hash stay unset when
        /// the save or the read fails, while _uid is set as soon as the inputs are non-null.
        /// </summary>
        private static void GetTemplateConnectionBinaryData(OpenDatabase templOpenDb, SteelAttDocument eat,
            ARDB.Structure.StructuralConnectionHandlerType rvtSCHType, out CustomTemplateInfo templInfo)
        {
            templInfo = new CustomTemplateInfo();
            if (templOpenDb == null || eat == null || rvtSCHType == null)
                return;

            // generate new uid here on the connection template...
            // this should take care of a low but a theoretical possibility that template name got the exact hash
            // as template that got currently deleted during the transaction scope (no save, close operation).
            templInfo._uid = Guid.NewGuid();

            // The file name comes from the fresh uid, so each template gets its own temp file.
            string templFile = GetUserConnectionTemplateFileName(templInfo._uid.ToString());
            if (!string.IsNullOrEmpty(templFile))               
            {
                bool saveSuccess = templOpenDb.CADDatabase.SaveAs(templFile);
                if (!saveSuccess)
                {
                    string msg = string.Format("Cannot save template file {0} !", templFile);
                    SCAssert.Assert(false, msg);
                }

                Guid hashAs = Guid.Empty;
                byte[] modelData = null;
                // Reads back the saved file's bytes and the hash later compared in
                // SaveUserConnectionTemplateDb.
                if (SteelModelUtilities.GetModelDataFromFile(templFile, out modelData, out hashAs))
                {
                    templInfo._binaryData = modelData;
                    templInfo._hash = hashAs;
                }
            }
        }

        /// <summary>
        /// Maps beam count to a situation code: 3 beams give 3, 2 give 2, 1 gives 0, and any other
        /// count gives -1 with an empty input list and a failed assertion.
        /// </summary>
        private static void AnalyzeCustomConnectionInputObjects(CustomConnectionInput ci, out List<ObjectId> input, out int situation)
        {
            situation = -1;
            input = new List<ObjectId>();
            if (ci._beams.Count == 3)
            {
                input.Add(ci._beams[0]);
                input.Add(ci._beams[1]);
                input.Add(ci._beams[2]);
                situation = 3;  // 3 beams
            }
            else if (ci._beams.Count == 2)
            {
                input.Add(ci._beams[0]);
                input.Add(ci._beams[1]);
                situation = 2;  // 2 beams
            }
            else if (ci._beams.Count == 1)
            {
                input.Add(ci._beams[0]);
                situation = 0;  // 1 beams
            }
            // The assertion catches the -1 case; callers still receive the empty list.
            SCAssert.Assert(situation > -1 && situation < 4, "Invalid custom connection input object situation!");
        }

        /// <summary>
        /// Clones the given objects into a new database that becomes current. It then rewrites
        /// ci._beams and ci._drivens to the clone ids, deletes cloned connection instances that are
        /// not drivens, and deletes the clones of ci._removedObjs.
        /// </summary>
        private static OpenDatabase CloneCustomConnectionObjectsToNewDb(List<ObjectId> filerIds, CustomConnectionInput ci, out Document templDoc)
        {
            OpenDatabase templOpenDb = null;
            templDoc = null;
            if (filerIds.Count() < 1)
                return null;

            // The source database is read from the first representation id, so every cloned object
            // is taken to come from that database.
            Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection acadIds = GetAcadReprIds(filerIds);
            System.Collections.IEnumerator iter = acadIds.GetEnumerator();
            iter.MoveNext();
            Autodesk.AutoCAD.DatabaseServices.ObjectId ocur = (Autodesk.AutoCAD.DatabaseServices.ObjectId)iter.Current;
            Autodesk.AutoCAD.DatabaseServices.Database srcDB = ocur.Database;
            if (acadIds.Count > 0)
            {
                // This makes the new database current, so the transaction below runs on the
                // working database after the switch.
                CreateNewUserConnectionTemplateDb(out templOpenDb, out templDoc);
                
                if (templOpenDb != null && templDoc != null)
                {
                    //Copying using wblock feature
                    Autodesk.AutoCAD.DatabaseServices.IdMapping mapping = null;
                    try
                    {
                        // The model-space record is only read here to get the owner id for the
                        // clone.
                        using (Autodesk.AutoCAD.DatabaseServices.Transaction trans =
                            Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                        {
                            Autodesk.AutoCAD.DatabaseServices.BlockTable bt =
                                trans.GetObject(
                                    Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.BlockTableId,
                                    Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable;

                            Autodesk.AutoCAD.DatabaseServices.BlockTableRecord btr = trans.GetObject(
                                bt[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace],
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;

                            mapping = new Autodesk.AutoCAD.DatabaseServices.IdMapping();
                            // Replace lets incoming duplicate symbol-table records overwrite
                            // existing ones, and the mapping records each source id with its clone
                            // id for the remapping below.
                            srcDB.WblockCloneObjects(
                                acadIds,
                                btr.ObjectId,
                                mapping,
                                Autodesk.AutoCAD.DatabaseServices.DuplicateRecordCloning.Replace,
                                false
                                );

                            trans.Commit();
                        }
                    }
                    catch (Exception e)
                    {
                        SCAssert.Assert(false, e);
                    }

                    // A null mapping means the clone did not run, and the remapping below depends
                    // on it.
                    SCAssert.Assert(null != mapping, "Failed to create mapping when copying objects between databases.");

                    // erase not needed constructed objects ...
                    try
                    {
                        // now we can open the doc/db - remap all input objects of the command with matching object from the cloned result :-) (mapping)
                        using (DocumentAccess doca = new DocumentAccess(templDoc, false))
                        {
                            // ok - we need to update the destination list with new object ids :-)...
                            for (int i = 0; i < ci._beams.Count; i++)
                            {
                                // Beams are remapped in place so that CreateUserDefinedTemplate
                                // opens the cloned beams, not the originals.
                                ci._beams[i] = GetMappedId(ci._beams[i], mapping);
                            }
                            // A driven that was not cloned becomes kNull in the list.
                            ci._drivens = ci._drivens.Select(x => { return GetMappedId(x, mapping); }).ToList();

                            // delete all UserDefinedConnectionInstances that are not drivens - otherwise the UDC from template won't work
                            ClassTypeFilter classFilter = new ClassTypeFilter();
                            // Only part connection instances are listed, and of those only
                            // UserDefinedConnectionInstance objects are deleted.
                            classFilter.AppendAcceptedClass(FilerObject.eObjectType.kPartConnectionInstanceObject);
                            ASDB.ObjectId[] aPartConnectionInstances;
                            DatabaseManager.GetModelObjectIds(out aPartConnectionInstances, classFilter);
                            foreach (ASDB.ObjectId instId in aPartConnectionInstances)
                            {
                                if (!ci._drivens.Contains(instId))
                                {
                                    FilerObject instfo = DatabaseManager.Open(instId);
                                    if (instfo != null)
                                    {
                                        if (instfo is UserDefinedConnectionInstance)
                                        {
                                            UserDefinedConnectionInstance userc = instfo as UserDefinedConnectionInstance;
                                            // Turning this off before deletion keeps the
                                            // instance's driven objects in the template; the flag
                                            // is set back afterwards on the deleted object.
                                            userc.ShouldDeleteDrivenWhenDeleteJoint = false;

                                            userc.DelFromDb();

                                            userc.ShouldDeleteDrivenWhenDeleteJoint = true;
                                        }
                                    }
                                    else
                                        SCAssert.Assert(instfo != null, "Cannot open filer object !");
                                }
                            }
                            
                            // The removed-object clones are deleted from the template, and
                            // ci._removedObjs itself keeps its source-database ids.
                            List<ASDB.ObjectId> removedObjs = ci._removedObjs.Select(x => { return GetMappedId(x, mapping); }).ToList();
                            foreach (ASDB.ObjectId removed in removedObjs)
                            {
                                FilerObject rfo = DatabaseManager.Open(removed);
                                if (rfo != null)
                                {
                                    rfo.DelFromDb();
                                }
                            }
                            doca.Commit();										
                        }
                    }
                    catch (Exception e)
                    {
                        SCAssert.Assert(false, e);
                    }
                }
            }
            return templOpenDb;
        }

        /// <summary>
        /// Forgets a template uid and closes its open database. The temp file is deleted only when
        /// an open database was found, and a failed delete is reported, not thrown.
        /// </summary>
        internal static void cleanupDbAndFile(SteelAttDocument att, Guid templUniqueId)
        {
            // The uid is removed from the attachments even when no database or file is found.
            att.CustomConnectionTemplateUids.Remove(templUniqueId);
            string templFile = GetUserConnectionTemplateFileName(templUniqueId.ToString());
            Document templDoc = null;
            var templOpenDb = FindTemplateOpenDb(templFile, out templDoc);
            // Teardown order matches the other call sites: close input, destroy, then release.
            if (templOpenDb != null)
            {
                templOpenDb.CADDatabase.CloseInput(true);
                DocumentManager.DestroyDatabase(templOpenDb.CADDatabase);
                templOpenDb.CADDatabase.ReleaseDatabase();
                templOpenDb = null;

                if (File.Exists(templFile))
                {
                    // wrong template file name -> remove and recreate new one
                    try
                    {
                        File.Delete(templFile);
                    }
                    catch (Exception e)
                    {
                        SCAssert.Assert(false, "Cannot delete old template file!", e);
                    }
                }
            }
        }

        #endregion

        #region InteropWin64 helpers

        /// <summary>
        /// Runs a CustomTemplateCreationVisitor over every resolved object from components and
        /// returns whether it found valid dependencies. It returns true without checking when doc,
        /// att or rvtConn is null.
        /// </summary>
        internal static bool CheckComponentsForExternalDependencies(
            ARDB.Document doc, SteelAttDocument att, ARDB.Structure.StructuralConnectionHandler rvtConn, 
            IList<ARDB.Reference> inputObjs, IList<ARDB.Reference> components, IList<ARDB.Reference> removedIds)
        {
            bool result = true;
            if (doc != null && att != null && rvtConn != null )
            {
                // All lookups and visits happen inside a fabrication-only transaction, which is
                // committed only when the connection lookup succeeded.
                using (FabricationOnlyTransaction tr = new FabricationOnlyTransaction(doc, true, true, true))
                {
                    ExtObjectId evtConnExtID = rvtConn.GetExtObjectId(doc);
                    ASDB.ObjectId connectionID = ASDB.ObjectId.kNull;
                    // Without an external id the check still runs, with a null connection id.
                    if (evtConnExtID != null)
                    {
                        // Get connection
                        FilerObject obj = SteelModelManager.Instance.GetASObject(doc, evtConnExtID);
                        if (null != obj)
                        {
                            connectionID = obj.GetObjectId();
                        }
                        else
                        {
                            // A linked connection that cannot be found as an Advance Steel object
                            // fails the check and skips the visitor.
                            result = false;
                        }
                    }

                    if (result)
                    {
                        // components become the visitor's driver list and inputObjs its output
                        // list; the visitor is given them in that role.
                        List<ASDB.ObjectId> driversIds = GetASObjectIdsFromMemberInfos(components, att).ToList();
                        List<ASDB.ObjectId> outputIds = GetASObjectIdsFromMemberInfos(inputObjs, att).ToList();
                        List<ASDB.ObjectId> removedIds2 = GetASObjectIdsFromMemberInfos(removedIds, att).ToList();

                        // One visitor instance is shared across all objects, so
                        // HasValidDependecies reflects every visit together.
                        CustomTemplateCreationVisitor templCreationVisitor = new CustomTemplateCreationVisitor(connectionID, outputIds, driversIds, removedIds2);

                        foreach (ASDB.ObjectId driverId in driversIds)
                        {
                            FilerObject obj = DatabaseManager.Open(driverId);
                            if (obj != null)
                            {
                                obj.Accept(templCreationVisitor);
                            }
                        }

                        // The visitor's verdict replaces the earlier true result.
                        result = templCreationVisitor.HasValidDependecies;

                        tr.Commit();
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
