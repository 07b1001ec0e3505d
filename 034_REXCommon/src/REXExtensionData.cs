// The common library's base of a module's data and results (REX.Common), missing from its sources:
// defaults, and the binary save/load the system object calls with the operation and data mode.
using System;
using System.IO;
using REX.Common.Revit.Storage;

namespace REX.Common
{
    /// <summary>
    /// Base of REXData and REXResults.
    /// </summary>
    public class REXExtensionData : REXExtensionObject
    {
        /// <summary>Whether the object holds input data or results.</summary>
        public enum DataType { Data, Results }

        /// <summary>Who the data is saved for: the module itself (its files, templates) or a host element.</summary>
        public enum DataMode { Extension, Host }

        protected DataType DataTypeVal;
        private DataMode ModeVal = DataMode.Extension;

        public REXExtensionData(REXExtension Ext) : base(Ext) { }

        public DataType Type { get { return DataTypeVal; } }

        /// <summary>The data mode of the save or load under way.</summary>
        public DataMode Mode
        {
            get { return ModeVal; }
            set { ModeVal = value; }
        }

        /// <summary>Sets the default values; called when the module is created.</summary>
        public virtual void SetDefaults() { }

        /// <summary>
        /// Fills the storage header the module keeps on a host element: its name, GUID, product, run context,
        /// save time (and creation time on the first save), data version.
        /// </summary>
        public virtual void SaveHeader(REXStorageExtensionHeader Header)
        {
            REXExtension Ext = ThisExtension;
            Header.Name = Ext.Context.Extension.Name;
            Header.Guid = Ext.ThisApplication.GetUniqueId().ToString();
            Header.InterfaceType = (int)Ext.Context.Product.Type;
            Header.StandardRunContext = (int)Ext.ExtensionContext.Control.StandardRunContext;
            Header.RunContext = Ext.ExtensionContext.Control.RunContext;
            Header.DateTimeSave = DateTime.Now.ToOADate();
            if (Header.DateTimeCreation == 0) Header.DateTimeCreation = Header.DateTimeSave;
        }

        /// <summary>Reads what the module needs from a loaded storage header; the base reads nothing.</summary>
        public virtual void LoadHeader(REXStorageExtensionHeader Header) { }

        /// <summary>Writes the object; the base writes nothing.</summary>
        public virtual bool OnSave(ref BinaryWriter Data, REXSystem.DataOperationType Operation, DataMode DataModeSet)
        {
            return true;
        }

        /// <summary>Reads the object; the base reads nothing.</summary>
        public virtual bool OnLoad(ref BinaryReader Data, REXSystem.DataOperationType Operation, DataMode DataModeSet)
        {
            return true;
        }
    }
}
