// Stand-in for the native entry points of the alignment engine that the wrapper classes of part 073 call
// (NativeMethods, named from the wrapper, std and msclr namespaces): the engine is native code not in this
// repository, so each entry point has the plainest body (nothing done, default results), except the length,
// station and horizontal of an alignment, which answer from the stand-in's plain alignment (PlanAlignment.cs).
internal static unsafe partial class NativeMethods
{
    internal static unsafe bool Alignment3dEmpty(void* p0) { return default; }
    internal static unsafe bool Alignment3dEquals(void* p0, void* p1) { return default; }
    /// <summary>
    /// Distance is added to the start station unchecked. For example, start 1000 and distance 25
    /// give 1025, and a distance past Length is not clamped.
    /// </summary>
    internal static unsafe double Alignment3dGetStationAtDistance(void* p0, double p1) { return Gardenia.AlignmentCLR.PlanAlignment.Of(p0).StartStation + p1; }
    internal static unsafe bool Alignment3dHasCompleteVertical(void* p0) { return default; }
    /// <summary>
    /// The horizontal is the alignment pointer itself, so PlanAlignment.Of reads the same object
    /// through either pointer.
    /// </summary>
    internal static unsafe void* Alignment3dHorizontal(void* p0) { return p0; }
    internal static unsafe double Alignment3dLength(void* p0) { return Gardenia.AlignmentCLR.PlanAlignment.Of(p0).Length; }
    internal static unsafe void Alignment3dReverse(void* p0) { }
    internal static unsafe void Alignment3dSetGeometry(void* p0, void* p1, void* p2) { }
    internal static unsafe void* Alignment3dVertical(void* p0) { return default; }
    internal static unsafe bool ChangeInfo3dEmpty(void* p0) { return default; }
    internal static unsafe void DeleteArray(void* p0) { }
    internal static unsafe Gardenia.Alignment.ChangeInfo.GeomLoc* GeomLocCopyConstruct(void* p0, void* p1) { return default; }
    internal static unsafe int HAlignmentAddCurve(void* p0, void* p1) { return default; }
    internal static unsafe double HAlignmentArea2D(void* p0) { return default; }
    internal static unsafe bool HAlignmentChangeInfoEmpty(void* p0) { return default; }
    internal static unsafe bool HAlignmentContainsDisconnectedCurves(void* p0) { return default; }
    internal static unsafe bool HAlignmentEmpty(void* p0) { return default; }
    internal static unsafe bool HAlignmentEquals(void* p0, void* p1) { return default; }
    internal static unsafe int HAlignmentGetCurveAtDistance(void* p0, double p1, void* p2) { return default; }
    internal static unsafe bool HAlignmentHasChanges(void* p0, void* p1) { return default; }
    internal static unsafe bool HAlignmentIsClosedGeometry(void* p0) { return default; }
    /// <summary>
    /// This gives 0 even where Alignment3dLength answers from PlanAlignment.
    /// </summary>
    internal static unsafe double HAlignmentLength(void* p0) { return default; }
    internal static unsafe void HAlignmentRemoveAllCurves(void* p0) { }
    internal static unsafe int HAlignmentReplaceCurve(void* p0, void* p1) { return default; }
    internal static unsafe void HAlignmentReverse(void* p0) { }
    internal static unsafe void NativeValueCopyConstruct(void* p0, void* p1) { }
    internal static unsafe Gardenia.Alignment.TessellationOptions* TessellationOptionsConstruct(void* p0, double p1, double p2) { return default; }
    internal static unsafe double TessellationOptionsDistanceIncrement(void* p0) { return default; }
    internal static unsafe double TessellationOptionsMinDistance(void* p0) { return default; }
    internal static unsafe uint TessellationOptionsSegmentsOnNonLines(void* p0) { return default; }
    internal static unsafe int VAlignmentAddCurve(void* p0, void* p1) { return default; }
    internal static unsafe bool VAlignmentContainsDisconnectedCurves(void* p0) { return default; }
    internal static unsafe bool VAlignmentEmpty(void* p0) { return default; }
    internal static unsafe bool VAlignmentEquals(void* p0, void* p1) { return default; }
    internal static unsafe bool VAlignmentGetAdjusted(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe int VAlignmentGetCurveAtDistance(void* p0, double p1, void* p2) { return default; }
    internal static unsafe bool VAlignmentHasChanges(void* p0, void* p1) { return default; }
    internal static unsafe double VAlignmentLength(void* p0) { return default; }
    internal static unsafe void VAlignmentRemoveAllCurves(void* p0) { }
    internal static unsafe int VAlignmentReplaceCurve(void* p0, void* p1) { return default; }
    internal static unsafe void VAlignmentReverse(void* p0, double p1) { }
    internal static unsafe int VAlignmentTrimTo(void* p0, double p1, bool p2) { return default; }
    internal static unsafe void @delete(void* p0, ulong p1) { }
    internal static unsafe Gardenia.Alignment.ChangeInfo.GeomLoc* @new(ulong p0) { return default; }
}
