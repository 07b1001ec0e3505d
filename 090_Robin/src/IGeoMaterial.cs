/*
 * Gives .NET code a typed view of a COM material object, whose name, elastic and weight values,
 * layer set, structural link, thickness, resistance and display settings it can read and, where a
 * setter exists, change. The runtime implements every member and forwards each call to the
 * underlying COM object, so the interface holds no state of its own. Strings cross as BSTRs and
 * object-valued members as COM interface pointers. IGeoMaterialType and IGeoMaterialLayers tie it
 * to the type codes and the layer collection.
 */
namespace Robin
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must match the COM interface identifier exactly. Because the interface is dual, the
    /// order in which members are declared fixes their vtable slots, so reordering, inserting or
    /// removing members breaks early-bound calls even if every DispId stays the same.
    /// </summary>
    [ComImport, Guid("EA3E9F15-0D0A-494E-975F-DD3682F694D0"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoMaterial
    {
        /// <summary>
        /// A property uses one DispId for both its getter and setter, and late-bound callers reach
        /// them as property-get and property-put on that same member.
        /// </summary>
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        IGeoMaterialType Type { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        double Poisson { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(4)]
        double Young { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        double UnitWeight { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(6)]
        bool HasMaterialLayers { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(7)]
        IGeoMaterialLayers MaterialLayers { [return: MarshalAs(UnmanagedType.Interface)] [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(8)]
        bool IsStructural { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(9)]
        IGeoMaterial StructuralMaterial { [return: MarshalAs(UnmanagedType.Interface)] [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(10)]
        bool HasThickness { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(11)]
        double Thickness { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(12)]
        double UnitWeight2 { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(13)]
        double Resistance { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Copy receives pFrom as an interface pointer; which values are taken over is decided by
        /// the COM object, not by this declaration.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void Copy([In, MarshalAs(UnmanagedType.Interface)] IGeoMaterial pFrom);

        [DispId(15)]
        bool IsTexture { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The DispIds continue in hexadecimal, so 0x10 and 0x11 are 16 and 17, following IsTexture
        /// at 15.
        /// </summary>
        [DispId(0x10)]
        double Transparency { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x11)]
        string Texture { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
