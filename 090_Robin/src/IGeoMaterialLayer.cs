/*
 * Exposes one COM layer as a thickness paired with a material, both readable and writable, with
 * each access forwarded by the runtime to the COM object.
 */
namespace Robin
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D9559535-61A8-4AA5-B684-DBC72C7E104A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoMaterialLayer
    {
        [DispId(1)]
        double Thickness { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The material is passed in both directions as an IGeoMaterial interface pointer, not as a
        /// name or a copy.
        /// </summary>
        [DispId(2)]
        IGeoMaterial Material { [return: MarshalAs(UnmanagedType.Interface)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
