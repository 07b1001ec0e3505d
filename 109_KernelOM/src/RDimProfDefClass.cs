/*
 * Wraps a COM object that holds profile definition data, read and written per item selected by
 * IRDimProfDefItemType. Numeric values are keyed by both item and value type, so WriteValue and
 * ReadValue take the same two keys. Compound name, base and type are set and read per item in
 * matching Set/Get pairs. Clear is a separate call, and the wrapper enforces no order between it
 * and the accessors.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("B9B5E2F2-0E7E-4A80-BF17-E029F8245217")]
    [ComImportAttribute()]
    public class RDimProfDefClass : IRDimProfDef, RDimProfDef
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern void Clear();
        
        /// <summary>
        /// The value crosses the COM boundary as a plain double. ReadValue takes the same item and
        /// value-type pair as its key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        public virtual extern void WriteValue([In()] IRDimProfDefItemType item, [In()] IRDimProfDefValType _type, [In()] double val);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743815)]
        public virtual extern double ReadValue([In()] IRDimProfDefItemType item, [In()] IRDimProfDefValType _type);
        
        /// <summary>
        /// Name crosses as a BSTR, and GetCmpndName returns its string the same way. SetCmpndBase
        /// and GetCmpndBase follow the same pattern.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743816)]
        public virtual extern void SetCmpndName([In()] IRDimProfDefItemType item, [In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610743817)]
        public virtual extern string GetCmpndName([In()] IRDimProfDefItemType item);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743818)]
        public virtual extern void SetCmpndBase([In()] IRDimProfDefItemType item, [In()] [MarshalAs(UnmanagedType.BStr)] string Base);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610743819)]
        public virtual extern string GetCmpndBase([In()] IRDimProfDefItemType item);
        
        /// <summary>
        /// The type is passed by value as an IRDimProfDefType, the same type that GetCmpndType
        /// returns for that item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743820)]
        public virtual extern void SetCmpndType([In()] IRDimProfDefItemType item, [In()] IRDimProfDefType Type);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743821)]
        public virtual extern IRDimProfDefType GetCmpndType([In()] IRDimProfDefItemType item);
    }
}
