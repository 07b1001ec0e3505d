// Stand-in for the host API's failure handling option that the alignments UI add-in (part 027) sets on its
// transactions: forced modal handling of the failures raised at commit (the stand-in keeps the value only).
// The same member is on main in AXMImport.033.cs (part 033): keep that one when both meet.
namespace Autodesk.Revit.DB
{
    public partial class FailureHandlingOptions
    {
        internal bool ForcedModalHandling { get; private set; } = true;
        public FailureHandlingOptions SetForcedModalHandling(bool value) { ForcedModalHandling = value; return this; }
    }
}
