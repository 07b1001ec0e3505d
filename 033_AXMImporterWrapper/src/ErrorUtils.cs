using System;
using System.Collections.Generic;
using System.Collections;
using WSMDotNetWrapper;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using TaskDialogResult = Autodesk.Revit.UI.TaskDialogResult;

namespace AXMImporterWrapper
{
    /// <summary>
    /// Static error store shared by the whole import: errors are grouped per (history, instance,
    /// object) key, and each key holds three parallel lists (messages, details, customer messages)
    /// where one index refers to the same error in all three.
    /// </summary>
    public class ErrorUtils
    {
        #region Revit Error Reporting variables
        // Map<Triplet<HistoryID, InstanceID, ObjectID>, ErrorMessage>
        static Dictionary<Tuple<UInt64, UInt64, UInt64>, ArrayList> s_errorMap;

        // Map<Triplet<HistoryID, InstanceID, ObjectID>, data details>
        static Dictionary<Tuple<UInt64, UInt64, UInt64>, ArrayList> s_errorMapDetails;

        // Map<Triplet<HistoryID, InstanceID, ObjectID>, customer facing message that ships with the error>
        static Dictionary<Tuple<UInt64, UInt64, UInt64>, ArrayList> s_errorMapCustomerMsgs;

        // is the error map initialized?
        static bool s_errorMapInitialized;

        // History ID of the object that is currently being imported
        static UInt64 s_currentHistoryID;

        // Instance ID of the object that is currently being imported
        static UInt64 s_currentInstanceID;

        // Object ID of the object that is currently being imported
        static UInt64 s_currentObjectID;

        // is the current history ID initialized to the current object or should it be overwritten by a history ID passed in
        // (1) currentHistoryID = 0
        // (2) class created
        // (3) s_currentHistoryIDinitialized = false
        // (4) createRevitObject(historyAssignedInHere, objectID)
        // (5) call logError() many times
        // (6) historyAssignedInHere=currentHistoryID; currentHistoryID=0; s_currentHistoryIDinitialized = false
        // (7) exit class
        static bool s_currentHistoryIDinitialized;

        // is the current instance ID initialized to the current object or should it be overwritten by an instance ID passed in
        // same as default properties above
        static bool s_currentInstanceIDinitialized;

        // is the current object ID initialized to the current object or should it be overwritten by an object ID passed in
        // same as default properties above
        static bool s_currentObjectIDinitialized;

        // failure identification parameters 
        private static FailureDefinitionId s_fid_err;
        private static FailureDefinition s_fd_err;

        // the application in Revit
        private static Application s_app;
        #endregion Revit Error Reporting variables

        #region Launch Revit Error Report
        // create failure definitions for the custom failures
        public static void initializeFailureDefinition()
        {
            // The same GUID must be used when failures are posted, since collectWarnings builds
            // every FailureMessage from s_fid_err.
            s_fid_err = new FailureDefinitionId(
                new Guid("1EC23546-B908-4AD1-BCA6-E09C141FF7A3"));  // a failure id
            // create default failure definition and add resolutions
            s_fd_err = FailureDefinition.CreateFailureDefinition(
                        s_fid_err,
                        FailureSeverity.Warning,
                        "%1!s!"  //the %#! stuff is revit's internal api's way of allowing a string parameter in the error message
                    );
        }

        // initialize the error reporting
        public static void initializeErrorReporting(Application app)
        {
            s_app = app;
            s_errorMap = new Dictionary<Tuple<UInt64, UInt64, UInt64>, ArrayList>();
            s_errorMapDetails = new Dictionary<Tuple<UInt64, UInt64, UInt64>, ArrayList>();
            s_errorMapCustomerMsgs = new Dictionary<Tuple<UInt64, UInt64, UInt64>, ArrayList>();
            s_errorMapInitialized = true;
        }

        /// <summary>
        /// Throws if initializeErrorReporting has not run yet, because the customer message map is
        /// still null.
        /// </summary>
        public static bool hasCustomerMsg()
        {
            return (s_errorMapCustomerMsgs.Count > 0);
        }

        // gather all warnings from the s_errorMap and put them in a
        // FailureMessage that is a member of doc
        // assumptions: s_errorMap is populated with failures
        //              doc is where the document failures are being posted to
        //              the current thread contains a transaction on doc
        //              the transaction on doc has the correct failure processor attached
        private static void collectWarnings(Document doc)
        {
            // Iterates s_errorMap keys but reads s_errorMapCustomerMsgs, which works because
            // addError always writes both maps under the same key.
            foreach (Tuple<UInt64, UInt64, UInt64> key in s_errorMap.Keys)
            {
                ArrayList customerMsgs = s_errorMapCustomerMsgs[key];
                // One warning is posted per distinct message per object, so a repeated error on
                // the same object is shown once.
                foreach (string customerMsg in customerMsgs)
                {
                    FailureMessage terseFailureMessage = new FailureMessage(s_fid_err); 
                    terseFailureMessage.SetMessageString(customerMsg);
                    doc.PostFailure(terseFailureMessage); 
                }
            }
        }


        // Gather all warnings from the s_errorMap and post it out to the doc for user notifications;
        public static void postWarnings(Document doc)
        {
            // Returning early avoids opening an empty transaction when nothing was logged;
            // s_errorMap must already be initialized or this throws.
            if (s_errorMap.Count == 0)
            {
                return;
            }

            // Warnings can only be posted inside an open transaction, so this opens its own
            // transaction and must not be called while another transaction on doc is open.
            using (Transaction errorReportTran = new Transaction(doc))
            {
                FailureHandlingOptions failOpt = errorReportTran.GetFailureHandlingOptions();
                //for some reason, revit 2013 posts warnings that are unrelated to self-intersections which
                //MUST BE MODAL - we dont know what these are because the error messages are useful.
                failOpt.SetForcedModalHandling(false);
                // now post the failures
                try
                {
                    errorReportTran.Start(AXMImporterResources.TransactionAXMImportErrors);
                    collectWarnings(doc);
                    errorReportTran.Commit(failOpt);
                }
                catch (Exception ex)
                {
                    // Any failure while posting is only journaled, so a problem with the warnings
                    // never turns into an import failure.
                    errorReportTran.RollBack(failOpt);
                    //fail silently
                    ErrorUtils.logException(ex);
                }
            }
        }

        /// <summary>
        /// For callers that already hold an open transaction on doc, posting directly into it
        /// instead of opening a new one.
        /// </summary>
        public static void postWarningsInTransaction(Document doc)
        {
            if (s_errorMap.Count == 0)
            {
                return;
            }

            try
            {
                collectWarnings(doc);
            }
            catch (Exception ex)
            {
                //fail silently
                ErrorUtils.logException(ex);
            }
        }

        /// <summary>
        /// MainContent may be null, in which case only the instruction is shown.
        /// </summary>
        public static void showErrorDialog(string instruction, String content = null)
        {
            //prompt a dialog with a helpful message to the user.
            TaskDialog axmImportFailureDialog = new TaskDialog(AXMImporterResources.ImportFormItTitle);
            axmImportFailureDialog.MainInstruction = instruction;
            axmImportFailureDialog.MainContent = content;
            axmImportFailureDialog.TitleAutoPrefix= false;
            axmImportFailureDialog.Show();
        }
        #endregion Launch Revit Error Reporting

        #region History IDs
        // reset original IDs to invalid so that error report goes to s_currentHistoryID
        // the failure reporting system uses an s_currentHistoryID, if the current history ID is not specified, then
        // the wrapper will report errors to the current history, however sometimes it is necessary to report
        // errors from a global history/instance/object (like objects in the global history should be automatically
        // placed in the original layer), so we must be able to toggle between a current history, and a global one

        public static void resetOriginalIDs()
        {
            // The flags are what logError checks; the IDs are also set to invalid so stale values
            // from the previous object never leak.
            s_currentHistoryIDinitialized = false;
            s_currentInstanceIDinitialized = false;
            s_currentObjectIDinitialized = false;

            s_currentHistoryID = APIWSMConstants.APIINVALID_ID;
            s_currentInstanceID = APIWSMConstants.APIINVALID_ID;
            s_currentObjectID = APIWSMConstants.APIINVALID_ID;
        }


        /// <summary>
        /// Only valid IDs override what later logError calls pass in; an invalid argument leaves
        /// that ID free to come from the caller.
        /// </summary>
        public static void setOriginalIDs(UInt64 historyID, UInt64 instanceID, UInt64 objectID)
        {
            resetOriginalIDs();
            
            if (objectID != APIWSMConstants.APIINVALID_ID)
            {
                s_currentObjectIDinitialized = true;
                s_currentObjectID = objectID;
            }

            if (historyID != APIWSMConstants.APIINVALID_ID)
            {
                s_currentHistoryIDinitialized = true;
                s_currentHistoryID = historyID;
            }

            if (instanceID != APIWSMConstants.APIINVALID_ID)
            {
                s_currentInstanceIDinitialized = true;
                s_currentInstanceID = instanceID;
            }
        }
        #endregion History IDs

        public static void log(string message)
        {
            if (s_app != null)
                s_app.WriteJournalComment("FormItConverter: " + message, true);
        }

        public static void logException(Exception ex)
        {
            log("Exception in " + ex.TargetSite.Name + ": " + ex.Message);
        }

        #region Error Reporting
        public static void logError(Exception ex, String customerMessage)
        {
            logError("Exception in " + ex.TargetSite.Name + ": " + ex.Message, customerMessage, APIWSMConstants.APIINVALID_ID, APIWSMConstants.APIINVALID_ID, APIWSMConstants.APIINVALID_ID);
        }

        public static void logError(String errorMessage, String customerMessage)
        {
            logError(errorMessage, customerMessage, APIWSMConstants.APIINVALID_ID, APIWSMConstants.APIINVALID_ID, APIWSMConstants.APIINVALID_ID);
        }

        public static void logError(String errorMessage, String customerMessage, UInt64 historyID)
        {
            logError(errorMessage, customerMessage, historyID, APIWSMConstants.APIINVALID_ID, APIWSMConstants.APIINVALID_ID);
        }

        public static void logError(String errorMessage, String customerMessage, UInt64 historyID, UInt64 instanceID, UInt64 objectID)
        {
            logError(errorMessage, customerMessage, historyID, instanceID, objectID, APIWSMConstants.APIINVALID_ID, APIWSMConstants.APIINVALID_ID, APIWSMConstants.APIINVALID_ID, APIWSMConstants.APIINVALID_ID);
        }

        /// <summary>
        /// IDs set by setOriginalIDs take priority over the IDs passed in, so every error raised
        /// while one object is imported lands under that object's key.
        /// </summary>
        public static void logError(String errorMessage, String customerMessage, UInt64 historyID, UInt64 instanceID, UInt64 objectID, UInt64 faceID, UInt64 coedgeID, UInt64 edgeID, UInt64 loopID)
        {            
            // set original IDs if they are initialized, else use passed in IDs
            if (s_currentHistoryIDinitialized == true)
                historyID       = s_currentHistoryID;

            if (s_currentInstanceIDinitialized == true)
                instanceID      = s_currentInstanceID;

            if (s_currentObjectIDinitialized == true)
                objectID        = s_currentObjectID;
                                                         
            // The journal gets every call, even duplicates that addError merges.
            log("(" + logID(historyID, instanceID, objectID, faceID, coedgeID, edgeID, loopID) + "): " + errorMessage);

            addError(errorMessage, customerMessage, historyID, instanceID, objectID, faceID, coedgeID, edgeID, loopID);
        }

        // Reference: http://msdn.microsoft.com/en-us/library/xfhwa508.aspx
        // Adds a new entry  which consists of Key (Triplet<History Id, Instance Id, Object Id> )
        // and Value (a pair <error message, data details>) to the dictionary,
        // if the key is not already in the dictionary.
        // Else replace the value with more details (append)
        private static void addError(String message, String customerMessage, UInt64 historyID, UInt64 instanceID, UInt64 objectID, UInt64 faceID, UInt64 coedgeID, UInt64 edgeID, UInt64 loopID)
        {
            #region Validate error message map and details
            // if the error map has not been initialized, initialize it
            if (s_errorMapInitialized == false)
            {
                // Lazy initialization for errors logged before any import entry point set up the
                // maps; s_app may still be null here.
                initializeErrorReporting(s_app);
            }
            #endregion Validate error message map and details

            #region Get Message and Details IDs
            Tuple<UInt64, UInt64, UInt64> key = new Tuple<UInt64, UInt64, UInt64>(historyID, instanceID, objectID);
            bool keyExists = s_errorMap.ContainsKey(key);

            // get current messages and details
            ArrayList messages 
                = (keyExists == true) 
                        ? s_errorMap[key]
                        : new ArrayList();

            ArrayList details 
                = (keyExists == true) 
                        ? s_errorMapDetails[key] 
                        : new ArrayList();

            ArrayList customerMsgs
                = (keyExists == true)
                        ? s_errorMapCustomerMsgs[key]
                        : new ArrayList();

            // get new messages and details
            string newMessage = "* " + message;
            
            // Messages are matched after the "* " prefix is added, so identical text on the same
            // key is merged into one entry.
            int idx = messages.IndexOf(newMessage);

            string newDetails = "";

            if (idx < 0)
            {
                messages.Add(newMessage);
                details.Add(newDetails);
                customerMsgs.Add(customerMessage);
                // idx now points to the new entry, which is the last one in all three parallel
                // lists.
                idx = details.Count - 1;
            }
            else
            {
                newDetails = details[idx].ToString();
                // For a duplicate message the first customer message is kept and the new one is
                // discarded.
                customerMessage = customerMsgs[idx].ToString();
            }
            #endregion Get Current Message and Details

            #region Update Message and Details IDs
            if (keyExists == true)
            {
                // The remove and re-add replaces the same list instance, so the entry stays the
                // same but is written again.
                s_errorMap.Remove(key);
            }
            s_errorMap.Add(key, messages);

            string newdetail = "";
            // A topology detail is recorded only when at least one sub-ID is valid. Example: face
            // 5 and edge 9 give "(5,,9,)", in the order face, loop, edge, coedge.
            if (faceID != APIWSMConstants.APIINVALID_ID || edgeID != APIWSMConstants.APIINVALID_ID || coedgeID != APIWSMConstants.APIINVALID_ID || loopID != APIWSMConstants.APIINVALID_ID)
            {
                newdetail = "("
                            + ((faceID == APIWSMConstants.APIINVALID_ID) ? "" : faceID.ToString()) + ","
                            + ((loopID == APIWSMConstants.APIINVALID_ID) ? "" : loopID.ToString()) + ","
                            + ((edgeID == APIWSMConstants.APIINVALID_ID) ? "" : edgeID.ToString()) + ","
                            + ((coedgeID == APIWSMConstants.APIINVALID_ID) ? "" : coedgeID.ToString()) + ")" + "";
            }
            // Each detail tuple is appended only once per message, on its own line.
            if (newdetail.Length > 0 && (newDetails.IndexOf(newdetail) < 0))
            {
                newDetails += "\n" + newdetail;
            }
            if (keyExists == true)
            {
                s_errorMapDetails.Remove(key);
                s_errorMapCustomerMsgs.Remove(key);
            }
            details[idx] = newDetails;
            s_errorMapDetails.Add(key, details);
            customerMsgs[idx] = customerMessage;
            s_errorMapCustomerMsgs.Add(key, customerMsgs);
            #endregion Update Message and Details IDs
        }
        #endregion Error Reporting

        /// <summary>
        /// The object name falls back to "&lt;unknown&gt;" only if the WSM call does not write to
        /// the out parameter.
        /// </summary>
        private static string logID(UInt64 historyID, UInt64 instanceID, UInt64 objectID, UInt64 faceID, UInt64 coedgeID, UInt64 edgeID, UInt64 loopID)
        {
            string name = "<unknown>";
            WSMAPI.APIGetObjectNameReadOnly(historyID, objectID, out name);
            string idString = " ObjectName=" + name +
                                " HistoryId=" + ((historyID         == APIWSMConstants.APIINVALID_ID) ? "" : historyID.ToString()) +
                                " InstanceId=" + ((instanceID       == APIWSMConstants.APIINVALID_ID) ? "" : instanceID.ToString()) +
                                " ObjectId=" + ((objectID           == APIWSMConstants.APIINVALID_ID) ? "" : objectID.ToString()) +
                                " FaceId=" + ((faceID               == APIWSMConstants.APIINVALID_ID) ? "" : faceID.ToString()) +
                                " CoedgeId=" + ((coedgeID           == APIWSMConstants.APIINVALID_ID) ? "" : coedgeID.ToString()) +
                                " EdgeId=" + ((edgeID               == APIWSMConstants.APIINVALID_ID) ? "" : edgeID.ToString()) +
                                " LoopId=" + ((loopID               == APIWSMConstants.APIINVALID_ID) ? "" : loopID.ToString());
            return idString;
        }
    }
}
