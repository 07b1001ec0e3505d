/*
 * Describes a linear load as a COM object: two points, a value, a load nature and subnature, a
 * direction with its direction type, and general object data such as name, storey, parent and
 * identifiers. Every getter and setter is forwarded to the COM server through the marshaling
 * attributes, so the .NET side holds no state. Strings cross as BSTRs and object references as COM
 * interfaces.
 */
#pragma warning disable 1591

namespace Robin
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// The interface is dual, so early-bound calls use the vtable in the order the members are
    /// declared here, and late-bound calls use the DispIds. Reordering or removing members, or
    /// changing a DispId, would send calls to the wrong server member.
    /// </summary>
    [ComImport]
    [Guid("E716F2BA-3223-4DDE-B747-B6CBAF2C9D3E")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoLinearLoad : Robin.IGeoObject
    {
        
        /// <summary>
        /// Section and Material are exchanged as BSTR text in both directions; a null .NET string
        /// is marshaled as a null BSTR.
        /// </summary>
        [DispId(1)]
        string Section
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        string Material
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Type has only a getter, so the object kind can be read but not changed through this
        /// interface.
        /// </summary>
        [DispId(3)]
        Robin.IGeoObjectType Type
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// Storey is a 16-bit short, so values outside -32768 to 32767 can't be passed through this
        /// property; IGeoLinearLoads.Add takes its Storey argument as an object VARIANT instead.
        /// </summary>
        [DispId(4)]
        short Storey
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Volume, Formwork, Area and AreaWithoutOpenings have getters only; their values come from
        /// the server and can't be written from .NET.
        /// </summary>
        [DispId(5)]
        double Volume
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
        
        [DispId(6)]
        double Formwork
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
        
        [DispId(7)]
        double Area
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        /// <summary>
        /// IsCarrying uses the default bool marshaling for a COM interface member, which is a
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(8)]
        bool IsCarrying
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In()]
            set;
        }
        
        [DispId(9)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(10)]
        double AreaWithoutOpenings
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
        }
        
        /// <summary>
        /// IGeoLoadNature starts at 1, so setting Nature to default(IGeoLoadNature), which is 0,
        /// sends a number that no member names.
        /// </summary>
        [DispId(11)]
        Robin.IGeoLoadNature Nature
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Value is a double that can be read and written; this interface applies no unit or sign
        /// check to it.
        /// </summary>
        [DispId(12)]
        double Value
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Point1 and Point2 have getters only, so this interface can't replace either point
        /// object; callers receive them as COM interface references.
        /// </summary>
        [DispId(13)]
        Robin.IGeoPoint Point1
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(14)]
        Robin.IGeoPoint Point2
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// GlobalId is settable text, while UniqueNumber below is read-only, so only GlobalId can
        /// be assigned from .NET.
        /// </summary>
        [DispId(15)]
        string GlobalId
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(16)]
        int UniqueNumber
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }
        
        /// <summary>
        /// Parent is typed IGeoObject in both directions, and IGeoLinearLoad itself derives from
        /// IGeoObject, so the type allows another linear load to be passed as a parent.
        /// </summary>
        [DispId(17)]
        Robin.IGeoObject Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Subnature is plain text rather than an IGeoLoadSubnature object; it has the same BSTR
        /// type as IGeoLoadSubnature.Name.
        /// </summary>
        [DispId(18)]
        string Subnature
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// CaseName is settable BSTR text, like Name and Subnature.
        /// </summary>
        [DispId(19)]
        string CaseName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// RevitId is a 32-bit int in both directions.
        /// </summary>
        [DispId(20)]
        int RevitId
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Direction is exchanged as an IGeoVector interface reference; setting it passes the
        /// caller's vector object to the server.
        /// </summary>
        [DispId(21)]
        Robin.IGeoVector Direction
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// IGeoLoadDirectionType also starts at 1, so default(IGeoLoadDirectionType), which is 0,
        /// names no direction type.
        /// </summary>
        [DispId(22)]
        Robin.IGeoLoadDirectionType DirectionType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [param: In()]
            set;
        }
    }
}

#pragma warning restore 1591
