/*
 * Base class for an extension's product logic that implements IREXExtension with overridable hooks
 * for creation, running, dialogs, layout, data and template load and save, commands, events and
 * closing. Void hooks do nothing. The boolean checks and the load and save hooks return true.
 * Text, command and event hooks return an empty string or null. A subclass overrides only the
 * hooks it needs.
 */
using System;
using System.Windows;
using Autodesk.REX.Framework;

namespace REX.Common
{
    public class REXExtensionProduct : REXExtensionObject, IREXExtension
    {
        public REXExtensionProduct(REXExtension extension) : base(extension) { }

        public virtual void OnCreate()
        {
        }

        public virtual void OnRun()
        {
        }

        /// <summary>
        /// The default sets Implemented to false and also returns false, marking that no clearing
        /// logic exists.
        /// </summary>
        public virtual bool OnClear(out bool Implemented)
        {
            Implemented = false;
            return false;
        }

        public virtual bool OnInitialize()
        {
            return true;
        }

        public virtual void OnCreateDialogs()
        {
        }

        public virtual void OnCreateLayout()
        {
        }

        public virtual void OnSetDialogs()
        {
        }

        public virtual void OnSetData()
        {
        }

        public virtual void OnShowResults()
        {
        }

        public virtual void OnActivateLayout(REXLayoutItem LItem, bool Activate)
        {
        }

        public virtual void OnErrorSelected(REXErrorsEventArgs e)
        {
        }

        public virtual bool OnCanRun()
        {
            return true;
        }

        public virtual bool OnCanClose()
        {
            return true;
        }

        /// <summary>
        /// Overload taking the close reason; by default it returns true for every REXCanCloseType,
        /// like the parameterless one.
        /// </summary>
        public virtual bool OnCanClose(REXCanCloseType Type)
        {
            return true;
        }

        public virtual void OnClose()
        {
        }

        public virtual void OnPreferencesChanged()
        {
        }

        public virtual string OnGetText(string Name)
        {
            return "";
        }

        public virtual object OnCommand(ref REXCommand CommandStruct)
        {
            return null;
        }

        public virtual object OnEvent(ref REXEvent EventStruct)
        {
            return null;
        }

        public virtual void OnUpdateDialogs()
        {
        }

        public virtual bool OnDataLoad()
        {
            return true;
        }

        /// <summary>
        /// OnDataLoaded and OnDataSaved take a bool Result and ignore it by default.
        /// </summary>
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

        public virtual bool OnLoadTemplate()
        {
            return true;
        }

        public virtual bool OnSaveTemplate()
        {
            return true;
        }
    }
}
