// The common library's base of a module's data and results (REX.Common), missing from its sources:
// defaults, and the binary save/load the system object calls with the operation and data mode.
using System.IO;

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
