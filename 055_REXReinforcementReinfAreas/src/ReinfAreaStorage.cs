/*
 * Connects the storage base class to the reinforcement-area classes: REXReinfAreas implements
 * IREXReinfAreaSerialization, and REXReinfAreaParameters wraps it in a REXReinfAreaSerialization
 * and hands string load and save requests to that helper.
 */
using Autodesk.Revit.ApplicationServices;
using REX.Common;
using REX.Common.Parameters;
using REX.Common.Revit.Storage;

namespace REX.Reinforcement.ReinfAreas
{
    /// <summary>
    /// OnLoad must read values in exactly the order OnSave wrote them.
    /// </summary>
    public interface IREXReinfAreaSerialization
    {
        bool OnLoad(ref System.IO.BinaryReader Data);
        bool OnSave(ref System.IO.BinaryWriter Data);
    }

    internal class REXReinfAreaParameters : REXStorage
    {
        private REXReinfAreaSerialization Serialization;

        public REXReinfAreaParameters(IREXReinfAreaSerialization serializationInterface)
        {
            // Each parameters object owns its own helper for a single serialization target.
            Serialization = new REXReinfAreaSerialization(serializationInterface);
        }

        public override bool OnLoadFromString(ref string[] Strings, REXSystem.DataOperationType OperationType)
        {
            return Serialization.LoadFromStringEx(ref Strings, OperationType);
        }

        public override bool OnSaveToString(ref string[] Strings, REXSystem.DataOperationType OperationType)
        {
            return Serialization.SaveToStringEx(ref Strings, OperationType);
        }
    }
}
