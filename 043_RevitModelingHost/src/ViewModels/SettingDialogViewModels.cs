/*
 * Builds the settings dialog's view models and moves PnID settings between Revit documents.
 * SettingsDialogViewModel owns three pages (piping systems, object mapping, property mapping). It
 * fills them from the document's stored data when constructed and writes them back through
 * PnIDDataStorageUtils in saveSettingsData. Static helpers turn the stored dictionaries, some of
 * which hold JSON lists, into observable collections. A transfer builds one dialog view model per
 * document, copies the source's data into the target's view model, and saves it in a single
 * transaction on the target. It runs either directly through TransferSetttingsViewModel.Transfer
 * or later inside Revit through TransferPnIDSettingsEventHandler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.ComponentModel;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using PnIDModeler.ViewModels;
using Newtonsoft.Json;
using RevitModelingHost.RevitHelpers;
using PnIDModeler.Models;
 
namespace RevitModelingHost.ViewModels
{
    /// <summary>
    /// View model for the whole dialog. It is also a SettingsViewModel, so it can raise
    /// PropertyChanged for CurrentPage and DialogResult.
    /// </summary>
    public class SettingsDialogViewModel : SettingsViewModel
    {
        /// <summary>
        /// The document the settings were read from. transferSettingsData uses it as the source and
        /// does nothing while it is null.
        /// </summary>
        Document m_doc = null;
        private PipingSystemsViewModel _PipingSystemsVM;
        private ObjectMappingViewModel _ObjectMappingVM;
        private PropertyMappingViewModel _PropertyMappingVM;

        public ObjectMappingViewModel ObjectMappingVM
        {
            get 
            { 
                return _ObjectMappingVM; 
            }
            set 
            { 
                _ObjectMappingVM = value; 
            }
        }

        public PropertyMappingViewModel PropertyMappingVM
        {
            get
            {
                return _PropertyMappingVM;
            }
            set
            {
                _PropertyMappingVM = value;
            }
        }

        public PipingSystemsViewModel PipingSystemsVM { get { return _PipingSystemsVM; } }

        /// <summary>
        /// Order matters: UpdateContentScreen selects pages by index 0, 1 and 2. These match the
        /// order in which the constructor adds the pages and the values of SettingsMappingType.
        /// </summary>
        private readonly ObservableCollection<SettingsViewModel> _Pages;
        public ObservableCollection<SettingsViewModel> Pages
        {
            get { return _Pages; }
        }

        public enum SettingsMappingType
        {
            eInvalid = -1,
            ePipingSystems = 0,
            eObjectMapping = 1,
            ePropertyMapping = 2
        }

        private SettingsViewModel _CurrentPage;
        public SettingsViewModel CurrentPage
        {
            get
            {
                return _CurrentPage;
            }
            set
            {
                _CurrentPage = value;
                RaisePropertyChanged("CurrentPage");
            }
        }

        /// <summary>
        /// Nullable so a result can be left unset; every set raises PropertyChanged.
        /// </summary>
        private Nullable<bool> _DialogResult;
        public Nullable<bool> DialogResult
        {
            get
            {
                return _DialogResult;
            }

            set
            {
                _DialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }

        /// <summary>
        /// Family documents are skipped, so their pages keep whatever the constructor put there.
        /// Project documents are read in the order systems, objects, properties.
        /// </summary>
        public void readSettingsData(Document doc)
        {
            if (doc == null)
            {
                return;
            }

            if (doc.IsFamilyDocument == true)
            {
                return;
            }

            readSystemData(doc);
            readObjectMappingData(doc);
            readPropertyMappingData(doc);
        }

        /// <summary>
        /// When bStartTransaction is false, the caller must already have an open transaction on
        /// doc, as both transfer paths do, because the writes below modify the document.
        /// </summary>
        public void saveSettingsData(Document doc, bool bStartTransaction = true)
        {
            if (doc == null)
            {
                return;
            }

            if (doc.IsFamilyDocument == true)
            {
                return;
            }

            Transaction trans = null;
            if (bStartTransaction)
            {
                trans = new Transaction(doc, RevitModelingHost.Resources.ResourceMain.SaveSettings);
            }

            try
            {
                if (bStartTransaction)
                {
                    trans.Start();
                }

                saveSystemData(doc);
                // Written in the order systems, objects, properties. When this method owns the
                // transaction, a throw from any of them rolls back the earlier writes.
                saveObjectMappingData(doc);
                savePropertyMappingData(doc);

                if (bStartTransaction)
                {
                    trans.Commit();
                }
            }
            catch (Exception exception)
            {
                var test = exception.ToString();
                // Only a transaction this method started is rolled back. The exception is then
                // rethrown so the caller still sees the failure; with bStartTransaction false, the
                // caller's transaction is left for the caller to handle.
                if (trans != null && trans.HasStarted())
                {
                    trans.RollBack();
                }
                throw;
            }
        }

        /// <summary>
        /// Copies this model's settings, read from m_doc, into the target's view model passed by
        /// ref; the caller saves toSettingsVM afterward. Object mappings, systems and property
        /// mappings are transferred in that order, and then the transfer is reported through
        /// collectADPData.
        /// </summary>
        public void transferSettingsData(Document toDoc, ref SettingsDialogViewModel toSettingsVM)
        {
            if (m_doc == null || toDoc == null)
            {
                return;
            }

            _ObjectMappingVM.TransferObjectMappingData(m_doc, toDoc, ref toSettingsVM);
            _PipingSystemsVM.Transfer(m_doc, toDoc, ref toSettingsVM);
            _PropertyMappingVM.Transfer(m_doc, toDoc, ref toSettingsVM);

            Dictionary<string, string> initADPData = new Dictionary<string, string>();
            initADPData.Add(PnIDWaypoint.att_transferProjectStandard, "Transfer PnID settings");
            PnIDWaypoint.Instance.collectADPData(initADPData);
        }

        public void readSystemData(Document doc)
        {
            if (doc == null)
            {
                return;
            }

            // Any exception while reading system data is swallowed, leaving the piping systems
            // page as it was.
            try
            {
                IDictionary<ElementId, string> systemMappingData = PnIDDataStorageUtils.GetSystemMappingData(doc);
                _PipingSystemsVM.InitializeFromSystemMappingData(systemMappingData);
            }
            catch (Exception)
            {
            }
        }

        public void saveSystemData(Document doc)
        {
            if (doc == null)
            {
                return;
            }

            PnIDDataStorageUtils.SetSystemMappingData(doc, _PipingSystemsVM.getSystemMappingData());
        }

        public void readObjectMappingData(Document doc)
        {
            if (doc == null)
            {
                return;
            }
            // Each of the three mapping types is stored separately and loaded into its own tab of
            // the object mapping view model.
            IDictionary<ElementId, string> resultPipeData
                = PnIDDataStorageUtils.GetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.ePipe);
            _ObjectMappingVM.InitializeFromObjectMappingData(TabbedObjectMappingViewModel.MappingType.ePipe, resultPipeData);

            IDictionary<ElementId, string> resultPipeAccessoryData
                = PnIDDataStorageUtils.GetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.ePipeAccessory);
            _ObjectMappingVM.InitializeFromObjectMappingData(TabbedObjectMappingViewModel.MappingType.ePipeAccessory, resultPipeAccessoryData);

            IDictionary<ElementId, string> resultEquipmentData
                = PnIDDataStorageUtils.GetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.eMechanical);
            _ObjectMappingVM.InitializeFromObjectMappingData(TabbedObjectMappingViewModel.MappingType.eMechanical, resultEquipmentData);
        }

        /// <summary>
        /// Keeps only entries with a valid element id and a non-empty name; each one becomes a
        /// SystemMapping with false as its last argument.
        /// </summary>
        public static ObservableCollection<SystemMapping> getSystemMappingData(Document doc)
        {
            IDictionary<ElementId, string> resultData = PnIDDataStorageUtils.GetSystemMappingData(doc);

            ObservableCollection<SystemMapping> systemMappingDatas = new ObservableCollection<SystemMapping>();
            foreach (KeyValuePair<ElementId, string> data in resultData)
            {
                if(data.Key != ElementId.InvalidElementId && !string.IsNullOrEmpty(data.Value))
                {
                    SystemMapping newSystemMapping = new SystemMapping(data.Value, data.Key, false);
                    systemMappingDatas.Add(newSystemMapping);
                }
            }
            return systemMappingDatas;
        }

        public static ObservableCollection<ObjectMapping> getObjectMappingData(
                Document doc,
                TabbedObjectMappingViewModel.MappingType eMappingType
            )
        {
            IDictionary<ElementId, string> resultData
                = PnIDDataStorageUtils.GetObjectMappingData(doc, eMappingType);
            ObservableCollection<ObjectMapping> objectMappingDatas = new ObservableCollection<ObjectMapping>();            
            foreach (KeyValuePair<ElementId, string> data in resultData)
            {
                if (data.Key != ElementId.InvalidElementId && !string.IsNullOrEmpty(data.Value))
                {
                    // Each stored value is a JSON array, so one family id can yield several
                    // ObjectMapping rows. For example, a value holding two objects adds two rows
                    // with the same key; null array items are skipped.
                    List<ObjectMappingPnIdInfo> pnIdInfos = JsonConvert.DeserializeObject<List<ObjectMappingPnIdInfo>>(data.Value);
                    foreach (ObjectMappingPnIdInfo info in pnIdInfos)
                    {
                        if (info != null)
                        {
                            var newObjectMapping = new ObjectMapping(data.Key, info, eMappingType, false);
                            objectMappingDatas.Add(newObjectMapping);

                        }
                    }
                }
            }
            return objectMappingDatas;
        }

        public static ObservableCollection<PropertyMapping> getPropertyMappingData(Document doc)
        {
            IDictionary<int, string> resultData
                = PnIDDataStorageUtils.GetPropertyMappingData(doc);
            ObservableCollection<PropertyMapping> results = new ObservableCollection<PropertyMapping>();
            // A null or empty dictionary returns an empty collection, not null.
            if (resultData == null || resultData.Count < 1)
            {
                return results;
            }
            foreach (KeyValuePair<int, string> data in resultData)
            {
                if (!string.IsNullOrEmpty(data.Value))
                {
                    List<PropertyMappingForJson> properties = JsonConvert.DeserializeObject<List<PropertyMappingForJson>>(data.Value);
                    foreach (PropertyMappingForJson singleProperty in properties)
                    {
                        // The integer key is cast to MappingType, so stored keys are expected to
                        // be that enum's numeric values.
                        var newOne = new PropertyMapping((TabbedObjectMappingViewModel.MappingType)data.Key, singleProperty.PnIDPropertyName,singleProperty.SharedParamGUID);
                        results.Add(newOne);
                    }

                }
            }
            return results;
        }

        /// <summary>
        /// Writes all three mapping types, then reports a summary. Every row with a valid family id
        /// and a non-empty class name adds one "family name,display name" string, and the whole
        /// list is sent as a JSON array.
        /// </summary>
        public void saveObjectMappingData(Document doc)
        {
            if (doc == null)
            {
                return;
            }

            PnIDDataStorageUtils.SetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.ePipe,
                _ObjectMappingVM.getObjectMappingData(TabbedObjectMappingViewModel.MappingType.ePipe));

            PnIDDataStorageUtils.SetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.ePipeAccessory,
                 _ObjectMappingVM.getObjectMappingData(TabbedObjectMappingViewModel.MappingType.ePipeAccessory));

            PnIDDataStorageUtils.SetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.eMechanical,
                _ObjectMappingVM.getObjectMappingData(TabbedObjectMappingViewModel.MappingType.eMechanical));

            List<string> allJsonClassMappings = new List<string>();
            foreach (var singleObjMap in _ObjectMappingVM.PipeOMVM.CurrentObjectMapping)
            {
                if (singleObjMap.RevitFamilyID != ElementId.InvalidElementId &&
                    !string.IsNullOrEmpty(singleObjMap.PnIDClassName))
                {
                    allJsonClassMappings.Add(singleObjMap.RevitFamilyName + "," + singleObjMap.PnIDDisplayName);
                }
            }

            foreach (var singleObjMap in _ObjectMappingVM.PipeAccessoryOMVM.CurrentObjectMapping)
            {
                if (singleObjMap.RevitFamilyID != ElementId.InvalidElementId &&
                    !string.IsNullOrEmpty(singleObjMap.PnIDClassName))
                {
                    allJsonClassMappings.Add(singleObjMap.RevitFamilyName + "," + singleObjMap.PnIDDisplayName);
                }
            }
            foreach (var singleObjMap in _ObjectMappingVM.EquipmentOMVM.CurrentObjectMapping)
            {
                if (singleObjMap.RevitFamilyID != ElementId.InvalidElementId &&
                    !string.IsNullOrEmpty(singleObjMap.PnIDClassName))
                {
                    allJsonClassMappings.Add(singleObjMap.RevitFamilyName + "," + singleObjMap.PnIDDisplayName);
                }
            }


            Dictionary<string, string> initADPData = new Dictionary<string, string>();
            initADPData.Add(PnIDWaypoint.att_objectMappingSetting, JsonConvert.SerializeObject(allJsonClassMappings));
            PnIDWaypoint.Instance.collectADPData(initADPData);

        }

        public void readPropertyMappingData(Document doc)
        {
            if (doc == null)
            {
                return;
            }
            try
            {
                IDictionary<int, string> resultData = PnIDDataStorageUtils.GetPropertyMappingData(doc);
                // Nothing is loaded when no property mappings are stored; exceptions during
                // loading are swallowed, as in readSystemData.
                if(resultData==null||resultData.Count<1)
                {
                    return;
                }
                foreach (KeyValuePair<int, string> item in resultData)
                {
                    // Each key is passed along with its raw stored string; parsing is left to the
                    // property mapping view model.
                    _PropertyMappingVM.InitializeFromPropertyMappingData(item.Key, item.Value);
                }
            }
            catch (Exception)
            {
                
            }
        }
        public void savePropertyMappingData(Document doc)
        {
            if (doc == null)
            {
                return;
            }
            PnIDDataStorageUtils.SetPropertyMappingData(doc, _PropertyMappingVM.getPropertyMappingData());
        }

        private ICommand _TabSelectionChangedCommand = null;
        public ICommand TabSelectionChangedCommand { get { return _TabSelectionChangedCommand; } set { _TabSelectionChangedCommand = value; } }

        public Action CloseAction { get; set; }

        /// <summary>
        /// Pages are created before any read so that readSettingsData has somewhere to put the
        /// data. The static list updates run even when doc is null, but stored settings are read
        /// only for a non-null doc.
        /// </summary>
        public SettingsDialogViewModel(Document doc)
        {
            m_doc = doc;

            _Pages = new ObservableCollection<SettingsViewModel>();

            _PipingSystemsVM = new PipingSystemsViewModel();
            _Pages.Add(_PipingSystemsVM);
            _ObjectMappingVM = new ObjectMappingViewModel();
            _Pages.Add(_ObjectMappingVM);
            _PropertyMappingVM = new PropertyMappingViewModel();
            _Pages.Add(_PropertyMappingVM);

            // The dialog opens on the piping systems page.
            CurrentPage = _Pages[0];

            PipingSystemsViewModel.UpdateSystemMappingList(m_doc);
            ObjectMappingViewModel.UpdateObjectMappingList(m_doc, TabbedObjectMappingViewModel.MappingType.ePipe);
            ObjectMappingViewModel.UpdateObjectMappingList(m_doc, TabbedObjectMappingViewModel.MappingType.ePipeAccessory);
            ObjectMappingViewModel.UpdateObjectMappingList(m_doc, TabbedObjectMappingViewModel.MappingType.eMechanical);

            if (m_doc != null)
            {
                readSettingsData(m_doc);
            }
        }

        /// <summary>
        /// Returns false after reporting a server connection error when selecting the first page
        /// throws AggregateException; other exceptions propagate.
        /// </summary>
        public bool initalize()
        {
            try
            {
                UpdateContentScreen(SettingsMappingType.ePipingSystems);
            }
            catch (AggregateException)
            {
                PnIDModeler.ClientApp.HostApp.ReportError(
                    RevitModelingHost.Resources.ResourceMain.ErrorHappendOnConnectingServer_Instruction,
                    RevitModelingHost.Resources.ResourceMain.ErrorHappendOnConnectingServer_Content);
                return false;
            }
            return true;
        }

        public void UpdateContentScreen(SettingsMappingType eSettingsMappingType)
        {
            // eInvalid, or any value not listed, leaves CurrentPage unchanged.
            switch (eSettingsMappingType)
            {
                case SettingsMappingType.ePipingSystems:

                    CurrentPage = _Pages[0];
                    break;
                case SettingsMappingType.eObjectMapping:

                    CurrentPage = _Pages[1];
                    break;
                case SettingsMappingType.ePropertyMapping:

                    CurrentPage = _Pages[2];
                    break;
            }
        }

    }

    /// <summary>
    /// Shared base for every settings page and the dialog itself, supplying PropertyChanged.
    /// </summary>
    public class SettingsViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            // The delegate is copied to a local before the null check, so a subscriber removed in
            // between cannot lead to a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Supplies the titles of the other open documents that settings could be copied from.
    /// </summary>
    public class TransferSetttingsViewModel
    {
        private List<string> _RevitProjectNames;

        public List<string> RevitProjectNames
        {
            get
            {
                return _RevitProjectNames;
            }
            set
            {
                _RevitProjectNames = value;
            }
        }

        public TransferSetttingsViewModel(UIApplication uiApp)
        {
            // With no application, the list stays null instead of empty.
            if (uiApp == null)
            {
                return;
            }

            var names = new List<string>();
            foreach (Document doc in uiApp.Application.Documents)
            {
                // Documents are compared by title, so any document whose title equals the active
                // one's is also excluded, and untitled ones are skipped.
                if (doc != null && doc.Title != uiApp.ActiveUIDocument.Document.Title && !string.IsNullOrEmpty(doc.Title))
                {
                    names.Add(doc.Title);
                }
            }
            RevitProjectNames = names;
        }

        /// <summary>
        /// Copies settings from the open document titled fromDocName into currentDoc; nothing
        /// happens when only one document is open. The first title match is used. If none matches,
        /// fromDoc stays null, transferSettingsData returns at once, and toSettingsVM's current
        /// data is still saved inside the transaction.
        /// </summary>
        public static void Transfer(Document currentDoc, UIApplication uiApp, string fromDocName, ref SettingsDialogViewModel toSettingsVM)
        {
            if (currentDoc == null || uiApp == null || string.IsNullOrEmpty(fromDocName))
            {
                return;
            }

            if (uiApp.Application.Documents.Size > 1)
            {
                Document fromDoc = null;
                foreach (Document doc in uiApp.Application.Documents)
                {
                    if (doc.Title == fromDocName)
                    {
                        fromDoc = doc;
                        break;
                    }
                }

                SettingsDialogViewModel fromSettingsVM = new SettingsDialogViewModel(fromDoc);
                using (Transaction trans = new Transaction(currentDoc, RevitModelingHost.Resources.ResourceMain.TransferSettings))
                {
                    trans.Start();
                    fromSettingsVM.transferSettingsData(currentDoc, ref toSettingsVM);
                    // false because this method's transaction is already open, so both steps
                    // commit together.
                    toSettingsVM.saveSettingsData(currentDoc, false);
                    trans.Commit();
                }
            }
        }
    }

    /// <summary>
    /// Runs a settings transfer inside Revit's API context through one shared external event. Call
    /// create once to make the event, setDocuments before raising it, and destroy to dispose it.
    /// The documents stay stored between raises.
    /// </summary>
    class TransferPnIDSettingsEventHandler : IExternalEventHandler
    {
        public static ExternalEvent s_transferEvent;
        private static TransferPnIDSettingsEventHandler s_transferEventHandlerInstance = null;

        private Document m_fromDoc;
        private Document m_toDoc;

        /// <summary>
        /// Private, so Instance is the only way to get the handler.
        /// </summary>
        private TransferPnIDSettingsEventHandler(){}

        public static TransferPnIDSettingsEventHandler Instance
        {
            get
            {
                if (s_transferEventHandlerInstance == null)
                {
                    s_transferEventHandlerInstance = new TransferPnIDSettingsEventHandler();
                }
                return s_transferEventHandlerInstance;
            }
        }

        public static void create()
        {
            s_transferEvent = ExternalEvent.CreateJournalable(TransferPnIDSettingsEventHandler.Instance);
        }

        public static void destroy()
        {
            // Does nothing when create was never called.
            if (s_transferEvent != null) s_transferEvent.Dispose();
        }

        public void Execute(UIApplication app)
        {
            // Does nothing until setDocuments has supplied both documents.
            if (m_fromDoc == null || m_toDoc == null)
            {
                return;
            }

            // Both view models read their document's stored settings when constructed, before the
            // transaction starts.
            SettingsDialogViewModel toSettingsVM = new SettingsDialogViewModel(m_toDoc);
            SettingsDialogViewModel fromSettingsVM = new SettingsDialogViewModel(m_fromDoc);
            using (Transaction trans = new Transaction(m_toDoc, RevitModelingHost.Resources.ResourceMain.TransferSettings))
            {
                trans.Start();
                // Data storages on the target are set up inside the same transaction, before
                // anything is transferred into them.
                PnIDDataStorageUtils.SetupDataStoragesOnDocumentOpened(m_toDoc);
                fromSettingsVM.transferSettingsData(m_toDoc, ref toSettingsVM);
                toSettingsVM.saveSettingsData(m_toDoc, false);
                trans.Commit();
            }
        }

        /// <summary>
        /// Only stores the references; nothing is checked until Execute runs.
        /// </summary>
        public void setDocuments(Document fromDoc, Document toDoc)
        {
            m_fromDoc = fromDoc;
            m_toDoc = toDoc;
        }

        public string GetName()
        {
            return "TransferPnIDSettingsEventHandler";
        }
    }
}
