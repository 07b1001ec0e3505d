// Stand-in for the native helpers of the mixed-mode wrapper (part 073) that its Module1 and wrapper classes
// call but that are native code not in this repository: the plainest bodies (nothing done, default results);
// a curve's type is a line for each segment of the stand-in's plain alignment (PlanAlignment.cs).

internal partial class Module1
{
    internal static unsafe void _app_exit_callback() { }
    internal static unsafe void _exit_callback() { }
    internal static unsafe void ClearPoint3dVector(void* p0) { }
    internal static unsafe void DestroyDoubleSetNodes(void* p0, void* p1) { }
    /// <summary>
    /// This gives a null pointer and no memory.
    /// </summary>
    internal static unsafe void* AllocateLarge(ulong p0) { return default; }
    /// <summary>
    /// Nothing is thrown here, so the caller runs on past this call.
    /// </summary>
    internal static unsafe void ThrowBadArrayNewLength() { }
    internal static unsafe Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo* ConstructSourceChangeRegionInfo(void* p0, void* p1) { return default; }
    internal static unsafe string NativeStringToManaged(void* p0) { return default; }
    internal static unsafe bool SourceChangeRegionInfo_IsInSourceChangeRegion(void* p0, double p1) { return default; }
    internal static unsafe void CopyConstructHCurveVector(void* p0, void* p1) { }
    internal static unsafe bool IsHAlignmentChangeInfoEmpty(void* p0) { return default; }
    internal static unsafe void ClearHChangeList(void* p0) { }
    internal static unsafe void CopyConstructHChangeEntry(void* p0, void* p1) { }
    internal static unsafe Gardenia.Alignment.HChangeNode* EmplaceHChangeNode(void* p0, void* p1, void* p2) { return default; }
    internal static unsafe void AssignHChangeList(void* p0, void* p1, Gardenia.Alignment.HChangeList._Copy_tag p2) { }
    internal static unsafe Gardenia.Alignment.HCurve* MoveHCurves(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe Gardenia.Alignment.HCurveVector* MoveHCurveVectors(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe void ClearVChangeList(void* p0) { }
    internal static unsafe void CopyConstructVChangeEntry(void* p0, void* p1) { }
    internal static unsafe Gardenia.Alignment.VChangeNode* EmplaceVChangeNode(void* p0, void* p1, void* p2) { return default; }
    internal static unsafe void AssignVChangeList(void* p0, void* p1, Gardenia.Alignment.VChangeList._Copy_tag p2) { }
    internal static unsafe Gardenia.Alignment.VCurve* MoveVCurves(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe void CopyConstructVCurveVector(void* p0, void* p1) { }
    internal static unsafe Gardenia.Alignment.VCurveVector* MoveVCurveVectors(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe long AllocateHChangeHeadNode(void* p0) { return default; }
    internal static unsafe long AllocateVChangeHeadNode(void* p0) { return default; }
    internal static unsafe void DestroyVChangeNodes(void* p0, void* p1) { }
    internal static unsafe void DestroyVCurveVector(void* p0) { }
    internal static unsafe void DestroyVCurveGroups(void* p0) { }
    internal static unsafe void DestroyHChangeNodes(void* p0, void* p1) { }
    internal static unsafe void DestroyHCurveVector(void* p0) { }
    internal static unsafe void DestroyHCurveGroups(void* p0) { }
    internal static unsafe void PushBackHCurveVector(void* p0, void* p1) { }
    internal static unsafe void PushBackHCurve(void* p0, void* p1) { }
    internal static unsafe Gardenia.Alignment.HCurveVector* UninitializedMoveHCurveVectors(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe Gardenia.Alignment.HCurve* UninitializedMoveHCurves(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe void ReleaseNativeRef(void* p0) { }
    internal static unsafe long AllocateDoubleTreeHeadNode(void* p0) { return default; }
    internal static unsafe void DestroyPoint2dVector(void* p0) { }
    internal static unsafe void IncrementDoublePairConstIterator(void* p0) { }
    internal static unsafe void DestroyDoublePairNodes(void* p0, void* p1) { }
    internal static unsafe long AllocateDoublePairHeadNode(void* p0) { return default; }
    internal static unsafe void IncrementDoubleSetConstIterator(void* p0) { }
    internal static unsafe void PushBackVCurveVector(void* p0, void* p1) { }
    internal static unsafe void PushBackVCurve(void* p0, void* p1) { }
    internal static unsafe Gardenia.Alignment.VCurveVector* UninitializedMoveVCurveVectors(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe Gardenia.Alignment.VCurve* UninitializedMoveVCurves(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe bool clm() { return default; }
    internal static unsafe bool cln() { return default; }
    internal static unsafe void clq() { }
    internal static unsafe void cme(void* p0) { }
    internal static unsafe void cmh() { }
    internal static unsafe void StoreRootObject(object p0) { }
    /// <summary>
    /// StoreRootObject keeps nothing, so this always gives null, whatever was stored.
    /// </summary>
    internal static unsafe object GetRootObjectTarget() { return default; }
    internal static unsafe void ReleaseRootObject() { }
    internal static unsafe bool MathUtils_FuzzyGreaterThanEq(double p0, double p1, double p2) { return default; }
    internal static unsafe bool MathUtils_FuzzyLessThanEq(double p0, double p1, double p2) { return default; }
    internal static unsafe bool HCurve_GetMirrorOverYAxis(void* p0) { return default; }
    internal static unsafe bool HCurve_GetReverse(void* p0) { return default; }
    internal static unsafe bool HCurve_IsValid(void* p0) { return default; }
    internal static unsafe double HCurve_GetLength(void* p0) { return default; }
    internal static unsafe int HCurve_GetCurveType(void* p0) { return default; }
    /// <summary>
    /// This is the only helper here with a non-default answer. Any curve pointer that
    /// PlanAlignment.OfCurve resolves reads as CURVE_TYPE_LINE, and any other gives the enum's zero
    /// value.
    /// </summary>
    internal static unsafe Gardenia.AlignmentCLR.HCurveType HCurve_GetHCurveType(void* p0) { return Gardenia.AlignmentCLR.PlanAlignment.OfCurve(p0, out _) != null ? Gardenia.AlignmentCLR.HCurveType.CURVE_TYPE_LINE : default; }
    internal static unsafe bool HCurve_Offset(void* p0, double p1) { return default; }
    internal static unsafe bool HCurve_Shorten(void* p0, double p1, bool p2) { return default; }
    internal static unsafe void HCurve_SetHcurveGeometry(void* p0, void* p1) { }
    internal static unsafe void HCurve_Swap(void* p0, void* p1) { }
    internal static unsafe bool HCurve_NotEquals(void* p0, void* p1) { return default; }
    internal static unsafe bool HCurve_Equals(void* p0, void* p1) { return default; }
    internal static unsafe bool VCurve_GetMirrorOverYAxis(void* p0) { return default; }
    internal static unsafe bool VCurve_GetReverse(void* p0) { return default; }
    internal static unsafe bool VCurve_IsValid(void* p0) { return default; }
    internal static unsafe double VCurve_GetGradeOut(void* p0) { return default; }
    internal static unsafe double VCurve_GetGradeIn(void* p0) { return default; }
    internal static unsafe Gardenia.AlignmentCLR.VerticalGradeChangeType VCurve_GetGradeChangeType(void* p0) { return default; }
    internal static unsafe double VCurve_GetHorizontalLength(void* p0) { return default; }
    internal static unsafe int VCurve_GetCurveType(void* p0) { return default; }
    internal static unsafe Gardenia.AlignmentCLR.VCurveType VCurve_GetVCurveType(void* p0) { return default; }
    internal static unsafe void VCurve_SetVcurveGeometry(void* p0, void* p1) { }
    internal static unsafe bool VCurve_TrimTo(void* p0, double p1, bool p2) { return default; }
    internal static unsafe void VCurve_OffsetX(void* p0, double p1) { }
    internal static unsafe void VCurve_Swap(void* p0, void* p1) { }
    internal static unsafe bool VCurve_NotEquals(void* p0, void* p1) { return default; }
    internal static unsafe bool VCurve_Equals(void* p0, void* p1) { return default; }
    /// <summary>
    /// Each MathUtils_Fuzzy comparison here gives false for any inputs and tolerance. For example,
    /// FuzzyEqual(1, 1, 1e-9) is false.
    /// </summary>
    internal static unsafe bool MathUtils_FuzzyZero(double p0, double p1) { return default; }
    internal static unsafe bool MathUtils_FuzzyGreaterThan(double p0, double p1, double p2) { return default; }
    internal static unsafe bool MathUtils_FuzzyLessThan(double p0, double p1, double p2) { return default; }
    internal static unsafe bool MathUtils_FuzzyEqual(double p0, double p1, double p2) { return default; }
    internal static unsafe Gardenia.AlignmentCLR.VerticalGradeChangeType VPI_GetGradeChangeType(void* p0) { return default; }
    internal static unsafe bool VPI_IsValid(void* p0) { return default; }
    internal static unsafe bool VPI_GetAdjacentVPIs(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe bool VPI_LessThan(void* p0, void* p1) { return default; }
    internal static unsafe void MoveConstructHCurveVector(void* p0, void* p1) { }
    internal static unsafe void MoveConstructVCurveVector(void* p0, void* p1) { }
}
