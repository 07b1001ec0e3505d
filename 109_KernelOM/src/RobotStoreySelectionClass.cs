/*
 * Gives managed access to a COM set of storeys. Add and Remove take one storey at a time as a
 * VARIANT, AddAll takes no input, and Clear takes no input either. GetNumbers and GetNames read
 * the contents back as an int array or a string array. All changes go to the native set, and the
 * two getters hand back managed arrays built from it.
 */
namespace KernelOM
{

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("63191EC7-6030-48CE-95D6-98AD75008AC4")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotStoreySelectionClass : IRobotStoreySelection, RobotStoreySelection
    {
        /// <summary>
        /// Takes no input and returns nothing, so the set is changed on the server side only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Clear();

        /// <summary>
        /// Marshalled as a VARIANT, so the marshaller takes an int, a string or another
        /// variant-compatible value. Which of these the server accepts is up to the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        public virtual extern void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object _storey);

        /// <summary>
        /// Takes the same VARIANT form as Add.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        public virtual extern void Remove([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object _storey);

        /// <summary>
        /// The SAFEARRAY of VT_I4 is converted into a new int[], so changing the array does not
        /// change the selection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_I4)]
        public virtual extern int[] GetNumbers();

        /// <summary>
        /// Works like GetNumbers, except that VT_BSTR elements become a new string[].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_BSTR)]
        public virtual extern string[] GetNames();

        /// <summary>
        /// Takes no input, so which storeys are added is decided by the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743813)]
        public virtual extern void AddAll();
    }
}
