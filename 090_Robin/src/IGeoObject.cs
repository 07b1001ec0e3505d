/*
 * Exposes one COM model object. Its Name, Section and Material are BSTR strings, and the storey
 * number and carrying flag can be changed. Its type and its volume, formwork, area and
 * area-without-openings values are read-only.
 */
namespace Robin
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// As with the other dual interfaces, declaration order sets the vtable layout, so the members
    /// must stay in this order to match the COM object.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("90E91421-E731-4871-A84F-996D83484284")]
    public interface IGeoObject
    {
        [DispId(1)]
        string Section { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        string Material { [return: MarshalAs(UnmanagedType.BStr)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        IGeoObjectType Type { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Storey is a 16-bit short, so only values from -32768 to 32767 can be passed through this
        /// property.
        /// </summary>
        [DispId(4)]
        short Storey { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        double Volume { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(6)]
        double Formwork { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(7)]
        double Area { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(8)]
        bool IsCarrying { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(9)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Area and AreaWithoutOpenings are separate read-only values, and each is fetched from the
        /// COM object again on every access.
        /// </summary>
        [DispId(10)]
        double AreaWithoutOpenings { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
