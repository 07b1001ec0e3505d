// Stand-in for the overloads of native helpers of part 073 that its files call with fewer arguments, and the
// array destructor the C++ runtime runs (each element's destructor, last element first).
internal partial class Module1
{
    internal static unsafe Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo* ConstructSourceChangeRegionInfo(void* p0) { return (Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo*)p0; }

    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, ulong count, delegate*<void*, void> destructor)
    {
        for (ulong i = count; i > 0; i--) destructor((byte*)ptr + (i - 1) * size);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static Gardenia.Alignment.TessellationOptions* TessellationOptionsConstruct(void* p0, void* p1) { return (Gardenia.Alignment.TessellationOptions*)p0; }
}
