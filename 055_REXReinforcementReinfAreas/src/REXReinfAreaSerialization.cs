/*
 * Adapts the base helper's binary load and save callbacks to an IREXReinfAreaSerialization,
 * passing each stream on to it unchanged and returning its result.
 */
using REX.Common;
using System.IO;

namespace REX.Reinforcement.ReinfAreas
{
    internal class REXReinfAreaSerialization : REXSerializationHelper
    {
        private IREXReinfAreaSerialization SerializationInterface;

        public REXReinfAreaSerialization(IREXReinfAreaSerialization serializationInterface)
        {
            SerializationInterface = serializationInterface;
        }

        /// <summary>
        /// Operation and DataModeSet are not passed on, so the same binary layout is read whatever
        /// mode is requested.
        /// </summary>
        public override bool OnLoad(ref BinaryReader Data, REXSystem.DataOperationType Operation, REXExtensionData.DataMode DataModeSet)
        {
            // With no interface given, load and save report failure instead of throwing.
            if (SerializationInterface == null)
                return false;

            return SerializationInterface.OnLoad(ref Data);
        }

        public override bool OnSave(ref BinaryWriter Data, REXSystem.DataOperationType Operation, REXExtensionData.DataMode DataModeSet)
        {
            if (SerializationInterface == null)
                return false;

            return SerializationInterface.OnSave(ref Data);
        }
    }
}
