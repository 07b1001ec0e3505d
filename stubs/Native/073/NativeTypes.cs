// Stand-in for the native types of the alignment engine that the mixed-mode wrapper (part 073) uses only
// through pointers or as plain values: empty structs (enums for the native enumerations), in the namespaces
// the code names them in. The engine itself is native code that is not in this repository.
namespace Gardenia.Alignment
{
    public partial struct AlignedDeleter { }
    public partial struct Alignment3d { }
    public partial struct ChangeEntryAllocator { }
    public partial struct CharAllocator { }
    public partial struct CharBuffer { }
    public enum CurveTangency { }
    public partial struct DoubleLess { }
    public partial struct DoubleNodeAllocator { }
    public partial struct DoublePair { }
    public partial struct DoublePairConstIterator { }
    public partial struct DoublePairIterator { }
    public partial struct DoublePairMap { }
    public partial struct DoublePairNode { }
    public partial struct DoublePairNodeAllocator { }
    public partial struct DoublePairTree { }
    public partial struct DoublePairTreePair { }
    public partial struct DoublePairValue { }
    public partial struct DoubleSet { }
    public partial struct DoubleSetConstIterator { }
    public partial struct DoubleSetIterator { }
    public partial struct DoubleSetNode { }
    public partial struct DoubleSetValue { }
    public partial struct DoubleTree { }
    public partial struct DoubleTreeCompare { }
    public partial struct DoubleTreePair { }
    public partial struct EmptyTraits { }
    public partial struct EmptyValue { }
    public partial struct HAlignment { }
    public partial struct HChangeCollection { }
    public partial struct HChangeEntry { }
    public partial struct HChangeList { }
    public partial struct HChangeListPair { }
    public partial struct HChangeListValue { }
    public partial struct HChangeListWrapper { }
    public partial struct HChangeNode { }
    public partial struct HChangeNodeAllocator { }
    public partial struct HCurve { }
    public partial struct HCurveAllocator { }
    public partial struct HCurveGroups { }
    public partial struct HCurveGroupsAllocator { }
    public partial struct HCurveGroupsDeleter { }
    public partial struct HCurveGroupsGuard { }
    public partial struct HCurveGroupsPair { }
    public partial struct HCurveGroupsPtr { }
    public partial struct HCurveGroupsPtrPair { }
    public partial struct HCurvePtrDeleter { }
    public partial struct HCurvePtrHolder { }
    public partial struct HCurvePtrPair { }
    public enum HCurveType { }
    public partial struct HCurveVector { }
    public partial struct HCurveVectorGuard { }
    public partial struct HCurveVectorPair { }
    public partial struct HSolver { }
    public partial struct MessageHandle { }
    public partial struct NativeFalseType { }
    public partial struct NativeRefHolder { }
    public partial struct NativeRefWrapper { }
    public partial struct NativeStreamBase { }
    public partial struct NativeStreamBuffer { }
    public partial struct NativeTrueType { }
    public partial struct Point2d { }
    public partial struct Point2dAllocator { }
    public partial struct Point2dPtr { }
    public partial struct Point2dPtrPair { }
    public partial struct Point2dVector { }
    public partial struct Point2dVectorPair { }
    public partial struct Point3d { }
    public partial struct Point3dAllocator { }
    public partial struct Point3dVector { }
    public partial struct Point3dVectorPair { }
    public enum StatusCode { }
    public partial struct StringPair { }
    public partial struct StringValue { }
    public partial struct TessellationOptions { }
    public partial struct VAlignment { }
    public partial struct VChangeCollection { }
    public partial struct VChangeEntry { }
    public partial struct VChangeList { }
    public partial struct VChangeListPair { }
    public partial struct VChangeListValue { }
    public partial struct VChangeListWrapper { }
    public partial struct VChangeNode { }
    public partial struct VChangeNodeAllocator { }
    public partial struct VCurve { }
    public partial struct VCurveAllocator { }
    public partial struct VCurveGroups { }
    public partial struct VCurveGroupsAllocator { }
    public partial struct VCurveGroupsDeleter { }
    public partial struct VCurveGroupsGuard { }
    public partial struct VCurveGroupsPair { }
    public partial struct VCurveGroupsPtr { }
    public partial struct VCurveGroupsPtrPair { }
    public partial struct VCurvePtrDeleter { }
    public partial struct VCurvePtrHolder { }
    public partial struct VCurvePtrPair { }
    public enum VCurveType { }
    public partial struct VCurveVector { }
    public partial struct VCurveVectorGuard { }
    public partial struct VCurveVectorPair { }
    public partial struct VPI { }
    public enum VerticalGradeChangeType { }
    public partial struct WriterHandle { }
    public partial struct _Container_base0 { }
    public partial struct _Container_base12 { }
    public partial struct _Fake_allocator { }
    public partial struct _Fake_proxy_ptr_impl { }
    public partial struct _Iterator_base0 { }
    public partial struct _Iterator_base12 { }
    public partial struct _One_then_variadic_args_t { }
    public partial struct _Zero_then_variadic_args_t { }
    public partial struct __clr_placement_new_t { }
    public partial struct __std_exception_data { }
    public partial struct _s__ThrowInfo { }
    public partial struct StringValue { public partial struct _Bxty { } }
    public partial struct HChangeList { public partial struct _Copy_tag { } }
    public partial struct VChangeList { public partial struct _Copy_tag { } }
}

namespace Gardenia.Alignment.ChangeInfo
{
    public partial struct ChangeInfo3d { }
    public partial struct GeomLoc { }
    public partial struct HAlignmentChangeInfo { }
    public partial struct SourceChangeRegionInfo { }
    public partial struct VAlignmentChangeInfo { }
}

namespace Gardenia.Alignment.PrivateCurve
{
    public partial struct HCurveConcept { }
    public partial struct VCurveConcept { }
}

namespace std
{
    public partial struct NativeCppObject { }
}

namespace alx { internal static class Namespace { } }
namespace msclr.interop.details { internal static class Namespace { } }
namespace CppImplementationDetails { internal static class Namespace { } }

namespace CrtImplementationDetails
{
    internal enum Progress { NotStarted = 0, Started = 1, Finished = 2, Primary = 3 }
    internal partial struct LanguageSupport { }
}

/// <summary>The exception information block a native frame filter reads.</summary>
internal partial struct _EXCEPTION_POINTERS { }

namespace Gardenia.AlignmentCLR
{
    /// <summary>A managed wrapper of a native object: the address of that object.</summary>
    public interface ICppInstance
    {
        System.IntPtr __Instance { get; }
    }
}
