/*
 * Generic extension base that routes steel connection operations to a factory chosen for the host
 * application, and holds the connection data. The current context is resolved from the host
 * product type and cached. Factories are built lazily through the abstract InitFactory(context)
 * and kept in a dictionary, one per context. Every ISteelConnection member forwards to
 * CurrentFactory, so a context the subclass can build a factory for must be in effect before those
 * calls. ConnectionExtensionAPI wraps an extension, forwards each call to it, and is what GetAPI
 * hands out.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.REX.Framework;

using REX.API;
using REX.API.Steel;
using REX.Common.Steel.Connections;

namespace REX.Common.Steel.Connections
{
    /// <summary>
    /// Klasa rozszerzajaca operacje na wezle
    /// </summary>
    public abstract class ConnectionExtension<T_Data, T_Extension> : REXExtension, ISteelConnection
    {

        /// <summary>
        /// Working connection data. It is created in OnInitialize and replaced by InitData whenever
        /// SetContext or Reset runs.
        /// </summary>
        protected T_Data _Data;
        protected T_Data _DataBufor;

        /// <summary>
        /// Cache of factories keyed by context, filled on first request by GetFactory.
        /// </summary>
        protected Dictionary<ESteelConnectionContext, REXConnectionBaseFactory<T_Data, T_Extension>> Factories = new Dictionary<ESteelConnectionContext, REXConnectionBaseFactory<T_Data, T_Extension>>();

        /// <summary>
        /// Unknown means not resolved yet. GetCurrentContext fills it from the host product on
        /// first use, and SetContext overwrites it.
        /// </summary>
        protected ESteelConnectionContext CurrentContext = ESteelConnectionContext.Unknown;

        #region FACTORIES

        protected REXConnectionBaseFactory<T_Data, T_Extension> Factory_ASD { get { return GetFactory(ESteelConnectionContext.SteelDesign); } }
        protected REXConnectionBaseFactory<T_Data, T_Extension> Factory_Revit { get { return GetFactory(ESteelConnectionContext.Revit); } }
        protected REXConnectionBaseFactory<T_Data, T_Extension> Factory_Robot { get { return GetFactory(ESteelConnectionContext.Robot); } }

        /// <summary>
        /// Metoda inicjujaca fabryke na podstawie aplikacji
        /// </summary>
        public abstract REXConnectionBaseFactory<T_Data, T_Extension> InitFactory(ESteelConnectionContext context);

        /// <summary>
        /// Resolves the context and its factory on every access. It is null when InitFactory
        /// returns null for that context, and the forwarding members below then throw.
        /// </summary>
        public REXConnectionBaseFactory<T_Data, T_Extension> CurrentFactory { get { return GetFactory(GetCurrentContext()); } }

        #endregion

        #region DATA

        /// <summary>
        /// Metoda tworzaca puste dane - do nadpisania w podklasie
        /// </summary>
        public abstract T_Data CreateEmptyData();


        public T_Data ThisData
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public T_Data ThisDataBufor
        {
            get { return _DataBufor; }
            set { _DataBufor = value; }
        }

        #endregion

        public ConnectionExtension(REXApplication App)
            : base(App)
        {
        }

        public override bool OnInitialize()
        {
            base.OnInitialize();
            _Data = CreateEmptyData();
            return true;
        }

        public override object Command(ref Autodesk.REX.Framework.REXCommand CommandStruct)
        {
            return base.Command(ref CommandStruct);
        }

        protected REXConnectionBaseFactory<T_Data, T_Extension> GetFactory(ESteelConnectionContext context)
        {
            // A cached factory is returned without calling InitFactory again.
            if (Factories.ContainsKey(context))
                return Factories[context];

            //inicjalizacja fabryki
            var f = InitFactory(context);
            // A null factory is not cached, so a later request for the same context calls
            // InitFactory again.
            if (f != null)
            {
                Factories.Add(context, f);
                return f;
            }
            return null;
        }

        public ESteelConnectionContext GetCurrentContext()
        {
            // Resolved only once. If the product type matches none of the three cases, the context
            // stays Unknown and is looked up again on the next call.
            if (CurrentContext == ESteelConnectionContext.Unknown)
            {
                //poszukiwanie odpowiedniego producta

                switch (base.ThisApplication.Context2.Product.Type)
                {
                    case REXInterfaceType.Robot:
                        CurrentContext = ESteelConnectionContext.Robot;
                        break;
                    case REXInterfaceType.Revit:
                        CurrentContext = ESteelConnectionContext.Revit;
                        break;
                    case REXInterfaceType.SteelDesign:
                        CurrentContext = ESteelConnectionContext.SteelDesign;
                        break;
                }
            }
            return CurrentContext;
        }

        /// <summary>
        /// Ustawienie bieżącej fabryki
        /// </summary>
        protected void InitFactory()
        {
            GetFactory(GetCurrentContext());
        }

        /// <summary>
        /// Inicjacja podstawowych parametrów tworzących z wezła
        /// </summary>
        protected void InitData(bool setDefaults)
        {
            _Data = CreateEmptyData();
            // SetDefaults runs only when the data derives from REXData and setDefaults is true.
            // Other data stays as CreateEmptyData made it.
            REXData rd = _Data as REXData;
            if (rd != null && setDefaults)
                rd.SetDefaults();
        }

        public JointCodeNumber CodeNumber
        {
            get
            {
                // Reads the code from the factory of the current context.
                return CurrentFactory.GetCodeNumber();
            }
        }

        public override object GetAPI()
        {
            return new ConnectionExtensionAPI<T_Data, T_Extension>(this);
        }

        public override REXData GetData()
        {
            // The cast goes through object so the generic T_Data can be converted to REXData. It
            // throws InvalidCastException when the data is not a REXData.
            return (REXData)(object)_Data;
        }

        public override void OnRun()
        {
            base.OnRun();
        }

        #region ISteelConnection

        public object Execute()
        {
            return CurrentFactory.Execute();
        }

        public bool CreateConnectionOnSelection()
        {
            return CurrentFactory.CreateConnectionOnSelection();
        }

        public object[] GetConnectionElements()
        {
            return CurrentFactory.GetConnectionElements();
        }

        public object GetConnectionData()
        {
            return CurrentFactory.GetConnectionData();
        }

        public bool ReadConnectionFromSelection()
        {
            return CurrentFactory.ReadConnectionFromSelection();
        }

        public void SetApplication(object app)
        {
            CurrentFactory.SetApplication(app);
        }

        public void SetContext(ESteelConnectionContext context)
        {
            // Order matters. The context is set first so that InitFactory builds the matching
            // factory, then the data is recreated with defaults before the factory loads its
            // database.
            CurrentContext = context;
            InitFactory();
            InitData(true);
            CurrentFactory.LoadDB();
        }

        public void SetConnectionData(object data)
        {
            CurrentFactory.SetConnectionData(data);
        }

        public void SetSelection(object[] selection, bool elements)
        {
            CurrentFactory.SetSelection(selection, elements);
        }

        public void Reset()
        {
            // Resets the factory, then recreates data with defaults and reloads the database,
            // following the same steps as SetContext after the factory is chosen.
            CurrentFactory.Reset();
            InitData(true);
            CurrentFactory.LoadDB();
        }

        public void RemoveConnection()
        {
            CurrentFactory.RemoveConnection();
        }

        #endregion

        #region CONTENT
        private IContentConverter contentConverter;
        public IContentConverter ContentConverter { get { return contentConverter; } }

        /// <summary>
        /// Only stores the converter; nothing in this class passes it on.
        /// </summary>
        public void SetContentConverter(IContentConverter converter)
        {
            contentConverter = converter;
        }

        public void LoadDB(EContentType type, string dbName)
        {
            CurrentFactory.LoadDB(type, dbName);
        }

        public void ClearDB(EContentType type)
        {
            CurrentFactory.ClearDB(type);
        }

        private string SelectedLayout = "";
        #endregion

    }

    #region EXTENSION API

    /// <summary>
    /// Thin forwarder returned by GetAPI. Callers reach the extension only through ISteelConnection
    /// members, and each call goes straight to the wrapped extension.
    /// </summary>
    public class ConnectionExtensionAPI<T_Data, T_Extension> : ISteelConnection
    {
        ConnectionExtension<T_Data, T_Extension> Ext;

        public ConnectionExtensionAPI(ConnectionExtension<T_Data, T_Extension> ext)
        {
            Ext = ext;
        }

        public bool CreateConnectionOnSelection()
        {
            return Ext.CreateConnectionOnSelection();
        }

        public object Execute()
        {
            return Ext.Execute();
        }

        public object GetConnectionData()
        {
            return Ext.GetConnectionData();
        }

        public object[] GetConnectionElements()
        {
            return Ext.GetConnectionElements();
        }

        public bool ReadConnectionFromSelection()
        {
            return Ext.ReadConnectionFromSelection();
        }

        public void SetApplication(object app)
        {
            Ext.SetApplication(app);
        }

        public void SetConnectionData(object data)
        {
            Ext.SetConnectionData(data);
        }

        public void SetContext(ESteelConnectionContext context)
        {
            Ext.SetContext(context);
        }

        public void SetSelection(object[] selection, bool elements)
        {
            Ext.SetSelection(selection, elements);
        }

        public void Reset()
        {
            Ext.Reset();
        }

        public void RemoveConnection()
        {
            Ext.RemoveConnection();
        }

        #region CONTENT
        public void SetContentConverter(IContentConverter converter)
        {
            Ext.SetContentConverter(converter);
        }

        public void LoadDB(EContentType type, string dbName)
        {
            Ext.LoadDB(type, dbName);
        }

        public void ClearDB(EContentType type)
        {
            Ext.ClearDB(type);
        }
        #endregion

    }
    #endregion
}
