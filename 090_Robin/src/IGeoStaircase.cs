/*
 * Declares the managed side of a COM dual interface for a staircase, so every member is a property
 * call forwarded to the COM server and no logic runs in managed code. Strings cross as BSTRs, the
 * offset vector as an interface pointer, and numbers as plain values. Staircases are reached
 * through IGeoStairs, by index, by enumeration or from its Add method.
 */
namespace Robin
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID the runtime uses in QueryInterface when a COM object is cast to
    /// this type, so it must match the ID the server implements.
    /// </summary>
    [Guid("25FDD3F1-85C2-4BF9-8807-4DE3939FD0F1")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IGeoStaircase : IGeoObject
    {
        /// <summary>
        /// The getter and setter share DispId 1 because IDispatch tells a property get from a put
        /// by the kind of invocation, not by the ID.
        /// </summary>
        [DispId(1)]
        string Section
        {
            // InternalCall with ComImport leaves the accessor without a managed body, so the
            // runtime callable wrapper routes the call to the COM object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(1)]
            set;
        }

        [DispId(2)]
        string Material
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(2)]
            set;
        }

        /// <summary>
        /// There is no setter, so managed callers can only read the type. With no MarshalAs, it
        /// uses the default marshaling of its declared type.
        /// </summary>
        [DispId(3)]
        IGeoObjectType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// This is a 16-bit value, the same width as IGeoStorey.Number and the argument of
        /// IGeoStoreys.Add, so values outside the short range cannot be passed.
        /// </summary>
        [DispId(4)]
        short Storey
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(4)]
            set;
        }

        /// <summary>
        /// Volume, Formwork, Area and AreaWithoutOpenings have no setters, so their values can only
        /// be read from the server.
        /// </summary>
        [DispId(5)]
        double Volume
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        double Formwork
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }

        [DispId(7)]
        double Area
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(8)]
        bool IsCarrying
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(8)]
            set;
        }

        [DispId(9)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(9)]
            set;
        }

        /// <summary>
        /// This is a separate DispId from Area (7), so the server returns the two values
        /// independently.
        /// </summary>
        [DispId(10)]
        double AreaWithoutOpenings
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
        }

        [DispId(11)]
        IGeoOffsetType OffsetType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(11)]
            set;
        }

        /// <summary>
        /// It is marshaled as a COM interface pointer in both directions, so the getter returns a
        /// wrapper around a server object rather than plain coordinates.
        /// </summary>
        [DispId(12)]
        IGeoVector OffsetVector
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [DispId(12)]
            set;
        }

        /// <summary>
        /// RiserHeight, TreadLength and StepCount are read-only here. The interface offers no way
        /// to set step geometry directly.
        /// </summary>
        [DispId(13)]
        double RiserHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
        }

        [DispId(14)]
        double TreadLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
        }

        [DispId(15)]
        int StepCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }

        [DispId(16)]
        string GlobalId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(16)]
            set;
        }

        /// <summary>
        /// UniqueNumber has no setter, unlike GlobalId and RevitId, which callers may assign.
        /// </summary>
        [DispId(17)]
        int UniqueNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }

        [DispId(18)]
        int RevitId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(18)]
            set;
        }
    }
}
