/*
 * Abstract base for connection factories that plugs into the framework's IREXExtension2 callbacks.
 * Connection work is left abstract: creating, reading, executing, removing, data exchange and
 * selection. The remaining callbacks default to no-ops or permissive results such as true, null or
 * unchanged text. ThisData and ThisMainExtension re-read and cast the extension objects at every
 * access.
 */
using Autodesk.REX.Framework;
using System;
using REX.API.Steel;

namespace REX.Common.Steel.Connections
{
    public abstract class REXConnectionBaseFactory<T_Data, T_Extension> : REXExtensionObject, IREXExtension2
    {
        #region basic

        public T_Data ThisData
        {
            // Casts GetData() through object, and throws InvalidCastException if the data object
            // is not T_Data.
            get { return (T_Data) (object) ThisExtension.GetData(); }
        }

        public T_Extension ThisMainExtension
        {
            get { return (T_Extension) (object) ThisExtension; }
        }

        #endregion
        #region abstract

        public abstract void OnCreate();
        public abstract void OnRun();
        public abstract object GetConnectionData();
        public abstract bool SetConnectionData(object data);
        public abstract void SetApplication(object app);
        public abstract void SetSelection(object[] selection, bool elements);
        public abstract object Execute();
        public abstract bool CreateConnectionOnSelection();
        public abstract bool ReadConnectionFromSelection();
        public abstract object[] GetConnectionElements();
        public abstract void Reset();
        public abstract void RemoveConnection();

        #endregion

        public REXConnectionBaseFactory(REXExtension Ext)
            : base(Ext)
        {
        }

        #region virtual

        public virtual void OnSetDialogs()
        {
        }

        public virtual object Query(string query, params object[] args)
        {
            return null;
        }

        public virtual void OnCreateDialogs()
        {
        }

        public virtual void OnCreateLayout()
        {
        }

        /// <summary>
        /// Sets implemented to false so the caller can tell the default ran, and reports true.
        /// </summary>
        public virtual bool OnClear(out bool implemented)
        {
            implemented = false;
            return true;
        }

        public virtual void OnSetData()
        {
        }

        /// <summary>
        /// UNKNOWN unless a subclass names its joint code.
        /// </summary>
        public virtual JointCodeNumber GetCodeNumber()
        {
            return JointCodeNumber.UNKNOWN;
        }

        public virtual void LocateDialog(bool save)
        {
        }

        /// <summary>
        /// The database hooks do nothing here; the Revit factory forwards them to its Revit data.
        /// </summary>
        public virtual void LoadDB(EContentType type, string dbName)
        {
        }
        public virtual void LoadDB()
        {
        }
        public virtual void ClearDB(EContentType type)
        {
        }

        /// <summary>
        /// True only for the exact, case-sensitive run context string APIInterface; the Revit
        /// factory's OnCreate uses it to skip reading the document.
        /// </summary>
        protected bool IsAPIContext()
        {
            if (ThisExtension.ExtensionContext.Control.RunContext == "APIInterface") return true;
            return false;
        }

        #endregion

        #region default

        public virtual bool OnCanActivateLayout(REXLayoutItem LItem)
        {
            return true;
        }

        /// <summary>
        /// Empty name by default.
        /// </summary>
        public virtual string OnGetExtensionName(REXExtensionNameContext nameContext)
        {
            return "";
        }

        public virtual void OnRegionalSettingsChanged()
        {
        }

        public virtual void OnActivateLayout(REXLayoutItem LItem, bool Activate)
        {
        }

        /// <summary>
        /// Closing, running and data load or save are allowed unless a subclass refuses them.
        /// </summary>
        public virtual bool OnCanClose(REXCanCloseType Type)
        {
            return true;
        }

        public virtual bool OnCanClose()
        {
            return true;
        }

        public virtual bool OnCanRun()
        {
            return true;
        }

        public virtual void OnClose()
        {
        }

        public virtual object OnCommand(ref REXCommand CommandStruct)
        {
            return null;
        }

        public virtual bool OnDataLoad()
        {
            return true;
        }

        public virtual void OnDataLoaded(bool Result)
        {
        }

        public virtual bool OnDataSave()
        {
            return true;
        }

        public virtual void OnDataSaved(bool Result)
        {
        }

        public virtual void OnErrorSelected(REXErrorsEventArgs e)
        {
        }

        public virtual object OnEvent(ref REXEvent EventStruct)
        {
            return null;
        }

        /// <summary>
        /// Returns the key itself, so text lookups fall back to the name they were asked for.
        /// </summary>
        public virtual string OnGetText(string Name)
        {
            return Name;
        }

        public virtual bool OnInitialize()
        {
            return true;
        }

        public virtual bool OnLoadTemplate()
        {
            return true;
        }

        public virtual void OnPreferencesChanged()
        {
        }

        public virtual bool OnSaveTemplate()
        {
            return true;
        }

        public virtual void OnShowResults()
        {
        }

        public virtual void OnUpdateDialogs()
        {
        }

        #endregion
    }
}
