// Stand-in for the native halves of the release hooks of part 073's wrapper classes (the C++ destructor calls
// their Dispose runs). An alignment frees the stand-in's plain alignment it holds (PlanAlignment.cs); the
// other wrappers own no native object, so each other hook forgets the pointer it held or does nothing.
namespace Gardenia.AlignmentCLR
{
    public unsafe partial class Alignment3d { private void DisposeNative() { PlanAlignment.Release(NativePtr); NativePtr = null; } }
    public unsafe partial class HAlignment { private void DisposeNative() { } }
    public unsafe partial class VAlignment { private void DisposeNative() { } }
    public unsafe partial class HCurve { private void DisposeNative() { } }
    public unsafe partial class VCurve { private void DisposeNative() { } }
    public unsafe partial class HSolver { private void DisposeNative() { } }
    public unsafe partial class VPI { private void DisposeNative() { } }
}

namespace Gardenia.AlignmentCLR.ChangeInfo
{
    public unsafe partial class ChangeInfo3d { private void DisposeNative() { } }
    public unsafe partial class GeomLoc { private void DeleteNative() { } }
    public unsafe partial class SourceChangeRegionInfo { private void DisposeNative() { } }
}

namespace Gardenia.AlignmentCLR.PrivateCurve
{
    public unsafe partial class HCurveConcept { private void DisposeNative() { } }
    public unsafe partial class VCurveConcept { private void DisposeNative() { } }
}

namespace msclr.interop
{
    internal unsafe partial class NativeObjectHolder { private void Release() { toPtr = null; } }
}
