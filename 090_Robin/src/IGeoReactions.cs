/*
 * Exposes per-case Fx and Fy values as get_ methods, since C# cannot declare COM properties that
 * take an argument such as caseInd.
 */
using System;
using System.Runtime.InteropServices;

namespace Robin
{
    [ComImport]
    [Guid("BB45C33E-5B74-4526-99B1-E7655AB67792")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoReactions
    {
        #region Fx
        [DispId(2)]
        double get_Fx([In]int caseInd);
        #endregion
        #region Fy
        [DispId(3)]
        double get_Fy([In]int caseInd);
        #endregion
    }
}
