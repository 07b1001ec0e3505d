/*
 * Wraps a COM object that stores force and moment values. Forces are written as six doubles in one
 * call and read back through six out parameters in the same order. Two further value sets and
 * single extra values are keyed by IRDimEffDefDirType, and extra values also by
 * IRDimEffDefExtValType. Each has a Write/Read pair with matching parameter lists. Clear is
 * exposed alongside, and nothing in the wrapper enforces when it is called.
 */
namespace KernelOM
{
    using System.Runtime.InteropServices;
    
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("30B06665-3F14-4FF3-AF21-E3BCF20D5F58")]
    [ComImportAttribute()]
    public class RDimSimEffDefClass : IRDimSimEffDef, RDimSimEffDef
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        public virtual extern void Clear();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        public virtual extern void WriteForces([In()] double N, [In()] double QY, [In()] double QZ, [In()] double MX, [In()] double MY, [In()] double MZ);
        
        /// <summary>
        /// The COM method fills the out parameters. Their order matches WriteForces (N, QY, QZ, MX,
        /// MY, MZ), so swapping positions mixes up components without any error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern void ReadForces(out double N, out double QY, out double QZ, out double MX, out double MY, out double MZ);
        
        /// <summary>
        /// Set1 carries three values per direction type, and ReadValuesSet1 returns them in the
        /// same M1, M2, M12 order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern void WriteValuesSet1([In()] IRDimEffDefDirType _type, [In()] double M1, [In()] double M2, [In()] double M12);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern void ReadValuesSet1([In()] IRDimEffDefDirType _type, out double M1, out double M2, out double M12);
        
        /// <summary>
        /// Set2 carries five values per direction type in the order MP_MAX, MN_MAX, M_MID, M_1P4L,
        /// M_3P4L, and ReadValuesSet2 matches that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern void WriteValuesSet2([In()] IRDimEffDefDirType _type, [In()] double MP_MAX, [In()] double MN_MAX, [In()] double M_MID, [In()] double M_1P4L, [In()] double M_3P4L);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        public virtual extern void ReadValuesSet2([In()] IRDimEffDefDirType _type, out double MP_MAX, out double MN_MAX, out double M_MID, out double M_1P4L, out double M_3P4L);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743815)]
        public virtual extern void WriteExtraValue([In()] IRDimEffDefDirType _dirType, [In()] IRDimEffDefExtValType _valType, [In()] double val);
        
        /// <summary>
        /// Unlike ReadValue-style getters, the single extra value comes back through an out
        /// parameter, not a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743816)]
        public virtual extern void ReadExtraValue([In()] IRDimEffDefDirType _dirType, [In()] IRDimEffDefExtValType _valType, out double ret);
    }
}
