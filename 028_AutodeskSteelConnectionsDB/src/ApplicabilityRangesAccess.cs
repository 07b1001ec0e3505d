/*
 * Moves a connection type's applicability range table between the type and a
 * RuleApplicabilityRangeTable as raw bytes. GetRanges asks the type for the buffer size, has the
 * type fill a MarshalBufferManager buffer, and copies the bytes into the table's Data. SaveRanges
 * wraps the table's bytes in such a buffer and hands it back to the type.
 */
namespace Autodesk.SteelConnectionsDB
{
    using Autodesk.AdvanceSteel.ApplicabilityRanges;
    using Autodesk.Revit.DB.Structure;
    using Autodesk.SteelConnectionsDB.Utils;

    public static class ApplicabilityRangesAccess
    {
        public static RuleApplicabilityRangeTable GetRanges(StructuralConnectionHandlerType connectionType)
        {
            RuleApplicabilityRangeTable result = new RuleApplicabilityRangeTable();
            int bufferSize = connectionType.GetRangesOfApplicabilityBufferSize();
            // A zero size yields an empty table without allocating or reading a buffer.
            if (bufferSize == 0)
            {
                return result;
            }

            // The using block disposes the buffer after its bytes have been copied into Data.
            using (MarshalBufferManager marshalBuffer = new MarshalBufferManager(bufferSize))
            {
                connectionType.GetRangesOfApplicabilityBuffer(marshalBuffer.Buffer, bufferSize);
                result.Data = marshalBuffer.GetBytes();
                return result;
            }
        }

        public static void SaveRanges(StructuralConnectionHandlerType connectionType, RuleApplicabilityRangeTable rangeTable)
        {
            using (MarshalBufferManager marshalBuffer = new MarshalBufferManager(rangeTable.Data))
            {
                connectionType.SetRangesOfApplicabilityBuffer(marshalBuffer.Buffer, marshalBuffer.BufferSize);
            }
        }
    }
}
