// The common library's serialization helper (REX.Common), missing from its sources: an object that writes
// its data into one binary stream (OnSave) and reads it back (OnLoad), kept as base64 strings.
using System.IO;

namespace REX.Common
{
    public class REXSerializationHelper
    {
        public virtual bool OnSave(ref BinaryWriter Data, REXSystem.DataOperationType Operation, REXExtensionData.DataMode DataModeSet)
        {
            return true;
        }

        public virtual bool OnLoad(ref BinaryReader Data, REXSystem.DataOperationType Operation, REXExtensionData.DataMode DataModeSet)
        {
            return true;
        }

        /// <summary>Writes the object's data (OnSave) into base64 strings.</summary>
        public bool SaveToStringEx(ref string[] Strings, REXSystem.DataOperationType OperationType)
        {
            BinaryWriter Writer = REXSerialization.CreateBinaryWriter();
            if (!OnSave(ref Writer, OperationType, REXExtensionData.DataMode.Host)) return false;
            return REXSerialization.SaveToString(ref Strings, Writer);
        }

        /// <summary>Reads the object's data (OnLoad) from strings written by SaveToStringEx; false when they hold too little.</summary>
        public bool LoadFromStringEx(ref string[] Strings, REXSystem.DataOperationType OperationType)
        {
            BinaryReader Reader = null;
            if (Strings == null || !REXSerialization.LoadFromString(ref Strings, ref Reader)) return false;
            try
            {
                return OnLoad(ref Reader, OperationType, REXExtensionData.DataMode.Host);
            }
            catch (EndOfStreamException)
            {
                return false;
            }
        }
    }
}
