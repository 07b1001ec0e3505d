/*
 * Gives managed access to a COM solid-properties object, whose one declared member loads data by
 * material name through the native object.
 */
namespace KernelOM
{

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("7595415B-A319-48D8-BA5D-928D1DECCE75")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotSolidPropertiesDataClass : IRobotSolidPropertiesData, RobotSolidPropertiesData
    {
        /// <summary>
        /// The name crosses as a BSTR. Callers should check the bool result before relying on
        /// loaded values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743820)]
        public virtual extern bool LoadFromDBase([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _material_name);
    }
}
