/*
 * Declares the COM dual interface for one storey, a property-only view of server state. Alongside
 * height, number, name and totals, it exposes one collection per kind of element and load, each
 * returned as an interface pointer. The Stairs collection hands out the IGeoStaircase objects.
 * Storeys are obtained from IGeoStoreys by index, by number or by moving next and previous.
 */
namespace Robin
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The runtime casts server objects to this type by this interface ID, so it must match the
    /// server's.
    /// </summary>
    [Guid("DC9BFB96-9326-4D08-92BD-BB84531E7E0A")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoStorey
    {
        /// <summary>
        /// Height has a setter, but Elevation (DispId 16) is read-only, so callers can change a
        /// storey's height but not assign its elevation directly.
        /// </summary>
        [DispId(1)]
        double Height
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(1)]
            set;
        }

        /// <summary>
        /// Number has no setter here. IGeoStoreys.Add takes a short of the same width, and
        /// IGeoStoreys.get_ItemByNumber looks storeys up by number.
        /// </summary>
        [DispId(2)]
        short Number
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// Each collection getter returns a COM interface pointer wrapped by the runtime. Reading
        /// the property again calls the server again.
        /// </summary>
        [DispId(3)]
        IGeoBeams Beams
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        IGeoPlates Plates
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        IGeoContFoots ContFoots
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        IGeoFoots Foots
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(6)]
            get;
        }

        [DispId(7)]
        IGeoWalls Walls
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(7)]
            get;
        }

        [DispId(8)]
        IGeoColumns Columns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(8)]
            get;
        }

        [DispId(9)]
        IGeoFootPlates FootPlates
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(9)]
            get;
        }

        /// <summary>
        /// Volume and Area are read-only totals supplied by the server.
        /// </summary>
        [DispId(10)]
        double Volume
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
        }

        [DispId(11)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(11)]
            set;
        }

        /// <summary>
        /// AutoName is a separate settable flag next to the settable Name string.
        /// </summary>
        [DispId(12)]
        bool AutoName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(12)]
            set;
        }

        [DispId(13)]
        double Area
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
        }

        [DispId(14)]
        IGeoRooms Rooms
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(14)]
            get;
        }

        /// <summary>
        /// This returns the IGeoStairs collection, whose Add creates staircases.
        /// </summary>
        [DispId(15)]
        IGeoStairs Stairs
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(15)]
            get;
        }

        [DispId(16)]
        double Elevation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }

        /// <summary>
        /// The point, linear and planar load collections are three separate getters with
        /// consecutive DispIds 17 to 19.
        /// </summary>
        [DispId(17)]
        IGeoPointLoads PointLoads
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(17)]
            get;
        }

        [DispId(18)]
        IGeoLinearLoads LinearLoads
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(18)]
            get;
        }

        [DispId(19)]
        IGeoPlanarLoads PlanarLoads
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(19)]
            get;
        }

        /// <summary>
        /// CalculationGroup is a settable 16-bit value, so callers are limited to the short range.
        /// </summary>
        [DispId(20)]
        short CalculationGroup
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(20)]
            set;
        }
    }
}
