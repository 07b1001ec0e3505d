namespace Gardenia.AlignmentCLR.CurveUtils
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;

    /// <summary>
    /// <para> Contains a set of free functions that operate on curve objects</para>
    /// </summary>
    public unsafe class CurveUtils
    {
    }
}
