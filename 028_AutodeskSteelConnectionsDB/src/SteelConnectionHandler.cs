using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Autodesk.Revit.DB.Structure;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.SteelConnectionsDB.Materials;
using System.Linq;


namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// base class for Advance Steel connection
    /// </summary>
    public abstract class SteelConnectionHandler
    {
        /// <summary>
        /// the revit document the connection belongs to
        /// </summary>
        protected Document _doc;

        #region Properties
        /// <summary>
        /// the guid for advance steel connection
        /// </summary>
        public Guid ConnectionGuid {get;set;}
        /// <summary>
        /// the structural connection's code check status
        /// </summary>
        public UserAutoConstructionObject.NodeStatus CheckStatus { get; set; }
        /// <summary>
        /// <see cref="StructuralConnectionHandler"/>
        /// </summary>
        public StructuralConnectionHandler Connection { get; set; }



        #endregion
        /// <summary>
        /// constructor for base connection handler. it will build the attachment document etc.
        /// </summary>
        protected SteelConnectionHandler() 
        { 
            // A default handler has no document, an empty guid, no connection and status kUse.
            ConnectionGuid = Guid.Empty; Connection = null;
            CheckStatus = UserAutoConstructionObject.NodeStatus.kUse;
           
        }
        /// <summary>
        /// constructor for base connection handler. it will build the attachment document etc.
        /// </summary>
        /// <param name="document">revit active document <see cref="Document"/></param>
        /// <param name="guid">connection's guid</param>
        /// <param name="connection">structural connection handler<see cref="StructuralConnectionHandler"/></param>
        protected SteelConnectionHandler(Document document, Guid guid, StructuralConnectionHandler connection) 
        { 
            _doc = document; this.ConnectionGuid = guid; this.Connection = connection;
            // connection must not be null. If no map entry matches the stored code check status,
            // FirstOrDefault gives the default (zero) NodeStatus.
            this.CheckStatus = CodeCheckUtils.CalculationStatusMap.FirstOrDefault(x => (int)x.Value == SteelModelUtilities.GetASCodeCheckStatus(document,
                connection.Id)).Key;
        }
        /// <summary>
        /// send request from revit-->AS. One request include one source(connectionDialogType) and when it finish will 
        /// have an response which will be serilized in the defined class
        /// </summary>
        /// <param name="reqType">request name</param>
        /// <param name="changeInfo">request information</param>
        internal abstract void MakeRequest(RequestId reqType,ChangeInfo_BasicChange changeInfo);
        /// <summary>
        /// in the derived connection the command will be redirectd to each connection's UI
        /// </summary>
        /// <returns></returns>
        protected abstract bool ShowConnectionPages();
        /// <summary>
        /// release resource for materials
        /// </summary>
        protected void FreeResources()
        {
            // Clears the being-edited marker, then destroys the material repository built by
            // DisplayConnectionPages.
            var attach = SteelModelManager.Instance.GetAttachments(_doc);
            if (attach != null)
                attach.ConnectionBeingEditedNow = Guid.Empty;
            MaterialRepositoryContext.Instance.DistroyRepository();
        }
        /// <summary>
        /// display connection's UI
        /// </summary>
        public void DisplayConnectionPages()
        {
            var attach = SteelModelManager.Instance.GetAttachments(_doc);
            try
            {
                // IsCreatingPages stays true while the pages are shown and is reset by the using
                // block, also on failure.
                using (new SteelConnectionPagesScope())
                {
                    MaterialRepositoryContext.Instance.BuildRepository();
                    // When the pages report true, the repository is kept and the connection is
                    // marked as being edited until FreeResources. Otherwise the repository is
                    // destroyed at once.
                    if (ShowConnectionPages())
                    {
                        if (attach != null)
                            attach.ConnectionBeingEditedNow = ConnectionGuid;

                    }
                    else MaterialRepositoryContext.Instance.DistroyRepository();
                }
            }
            catch (Exception)
            {
                // An exception from the pages is swallowed; only the being-edited marker is
                // cleared, and the repository is left as it is.
                if (attach != null)
                    attach.ConnectionBeingEditedNow = System.Guid.Empty;
            }
        }
        /// <summary>
        /// update revit connection's parameters
        /// </summary>
        /// <param name="doc">active document <see cref="Document"/></param>
        /// <param name="changeInfo">parameter's information</param>
        internal void UpdateParameters(Document doc, ChangeInfo_BasicChange changeInfo)
        {
            var asdoc = SteelModelManager.Instance.GetAttachments(doc);
            if (asdoc != null)
            {
                //the id might not work the first time check by Guid
                ElementId rvtId = asdoc.RevitLink.GetRevitId(changeInfo.TargetSteelElementIds.FirstOrDefault());
                // Only the first target id is used. When its guid has no Revit element, the handle
                // is read instead. A sub-element resolves to its parent's Revit id, while a
                // top-level element keeps InvalidElementId.
                if (rvtId == ElementId.InvalidElementId)
                {
                    var hnd = asdoc.RevitLink.GetExtHandle(changeInfo.TargetSteelElementIds.FirstOrDefault());
                    if (!string.IsNullOrWhiteSpace(hnd))
                    {
                        // The steel object is read by handle inside a fabrication transaction,
                        // which is committed once the guid is known.
                        using (var tr = new FabricationTransaction(doc,true, "get AS element info"))
                        {
                            var asobj = Autodesk.AdvanceSteel.CADAccess.FilerObject.GetFilerObjectByHandle(hnd);
                            System.Guid assocId = System.Guid.Empty;
                            bool is_sub = SteelModelUtilities.IsSubelement(asobj, out assocId);
                            if (is_sub)
                                rvtId = asdoc.RevitLink.GetRevitId(assocId); //use basic element's guid
                            //else is top level
                            tr.Commit();
                        }
                    }
                }

                Element elem = doc.GetElement(rvtId);
                var structuralConnectionHandler = elem as StructuralConnectionHandler;
                // Any element that is not a structural connection ends the update here, before
                // joint changes are forwarded.
                if (structuralConnectionHandler == null) return;
                var changeJoinDlgChange = changeInfo as ChangeInfo_JointDialogChange;

                IFiler joiner = null;
                if(changeJoinDlgChange != null)
                {
                    joiner = changeJoinDlgChange.JointFiler;
                }
                if (joiner != null)
                {
                    var memoryFiler = joiner as MemoryFiler;
                    if (memoryFiler != null)
                    {
                        // Only a MemoryFiler forwards changes. They are cleared after being sent
                        // so a later update does not send them again.
                        Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().ConnectionUpdateRequested(doc, elem.Id.ToString(), memoryFiler.GetChanges());
                        memoryFiler.ClearChanges();
                    }
                }

                // Both change types are flagged and the dialog change is registered in one
                // transaction.
                SteelModelUtilities.StartAndCommit(doc, CodeCheckUtils.IdlingTransactionName_UpdateParameters, () =>
                {
                    SteelElementProperties steelElementProperties = SteelElementProperties.GetSteelElementProperties(structuralConnectionHandler);
                    if (steelElementProperties != null)
                    {
                        steelElementProperties.SetChanged(SteelElementRegenChangeType.kDesignBehavior);
                        steelElementProperties.SetChanged(SteelElementRegenChangeType.kPhysicalDescription);
                    }

                    ChangesFromRvt.RegisterOrApplyJointDlgChange(doc, changeInfo);

                    return true;
                });
            }
        }
    }
    /// <summary>
    /// scoped UI, when you call DisplayConnectionPages the the getter of static variable will return true
    /// </summary>
    public class SteelConnectionPagesScope : IDisposable
    {
        /// <summary>
        /// Whether the connection pages are being created
        /// </summary>
        public static bool IsCreatingPages { get; private set; }
        /// <summary>
        /// Constructor to a scoped instance
        /// </summary>
        public SteelConnectionPagesScope()
        {
            // The flag is one static bool, not a count: disposing or finalizing any scope sets it
            // false even while another scope is open.
            IsCreatingPages = true;
        }
        /// <summary>
        /// Dispose suppresses finalization, so the finalizer clears the flag only for a scope that
        /// was never disposed.
        /// </summary>
        ~SteelConnectionPagesScope()
        {
            Dispose();
        }
        /// <summary>
        /// Dispose the variable
        /// </summary>
        public void Dispose()
        {
            IsCreatingPages = false;
            GC.SuppressFinalize(this);
        }
    }
}
