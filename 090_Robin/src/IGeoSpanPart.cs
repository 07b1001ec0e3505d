/*
 * Exposes one part item as a COM dual interface with seventeen properties. The strings Section,
 * Material, Name and GlobalId can be read and written. Volume, Formwork, Area,
 * AreaWithoutOpenings, Length, Type and UniqueNumber have getters only. Storey, IsCarrying, Gamma,
 * OffsetType, OffsetVector and the remaining int id are settable. Every accessor is InternalCall
 * and forwards to the COM object, so nothing is cached on the managed side.
 */
namespace Robin {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// A COM import interface's vtable is laid out only from the members it declares itself.
    /// IGeoObject's members are therefore reached by casting to IGeoObject, which issues a separate
    /// QueryInterface.
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((TypeLibTypeFlags)((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))))]
    [GuidAttribute("FBEFB07D-DBDF-44DB-8ADB-842A46037FCB")]
    public interface IGeoSpanPart : IGeoObject {
        
        /// <summary>
        /// Section and Material are plain BSTR strings at DispIds 1 and 2. Nothing in this
        /// interface ties them to an IGeoSection object, so any link to a section is resolved by
        /// the COM object.
        /// </summary>
        [DispIdAttribute(1)]
        string Section {
[return: MarshalAsAttribute(UnmanagedType.BStr)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
 get; [param: InAttribute()]
[param: MarshalAsAttribute(UnmanagedType.BStr)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
 set; 
        }
        
        [DispIdAttribute(2)]
        string Material {
[return: MarshalAsAttribute(UnmanagedType.BStr)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(2)]
 get; [param: InAttribute()]
[param: MarshalAsAttribute(UnmanagedType.BStr)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(2)]
 set; 
        }
        
        /// <summary>
        /// Type has a getter only, so the part's kind cannot be changed through this interface. Its
        /// value crosses as the integer of IGeoObjectType.
        /// </summary>
        [DispIdAttribute(3)]
        IGeoObjectType Type { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(3)]
        get; }
        
        /// <summary>
        /// Storey is a short, so it crosses as a 16-bit integer, and values outside -32768 to 32767
        /// cannot be passed.
        /// </summary>
        [DispIdAttribute(4)]
        short Storey {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(4)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(4)]
 set; 
        }
        
        /// <summary>
        /// Volume, Formwork, Area, AreaWithoutOpenings and Length have getters only. Each read is a
        /// call into the COM object, so a loop that reads them repeatedly pays for that call every
        /// time.
        /// </summary>
        [DispIdAttribute(5)]
        double Volume { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(5)]
        get; }
        
        [DispIdAttribute(6)]
        double Formwork { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(6)]
        get; }
        
        [DispIdAttribute(7)]
        double Area { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(7)]
        get; }
        
        /// <summary>
        /// In a COM interface a bool is marshaled by default as VARIANT_BOOL, so true crosses as -1
        /// and false as 0.
        /// </summary>
        [DispIdAttribute(8)]
        bool IsCarrying {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(8)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(8)]
 set; 
        }
        
        [DispIdAttribute(9)]
        string Name {
[return: MarshalAsAttribute(UnmanagedType.BStr)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(9)]
 get; [param: InAttribute()]
[param: MarshalAsAttribute(UnmanagedType.BStr)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(9)]
 set; 
        }
        
        [DispIdAttribute(10)]
        double AreaWithoutOpenings { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(10)]
        get; }
        
        [DispIdAttribute(11)]
        double Gamma {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(11)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(11)]
 set; 
        }
        
        [DispIdAttribute(12)]
        double Length { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(12)]
        get; }
        
        /// <summary>
        /// OffsetType crosses as the integer value of IGeoOffsetType.
        /// </summary>
        [DispIdAttribute(13)]
        IGeoOffsetType OffsetType {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(13)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(13)]
 set; 
        }
        
        /// <summary>
        /// The setter passes the COM object an interface pointer to the given IGeoVector, and the
        /// getter returns one.
        /// </summary>
        [DispIdAttribute(14)]
        IGeoVector OffsetVector {
[return: MarshalAsAttribute(UnmanagedType.Interface)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(14)]
 get; [param: InAttribute()]
[param: MarshalAsAttribute(UnmanagedType.Interface)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(14)]
 set; 
        }
        
        /// <summary>
        /// GlobalId is read/write as a BSTR, while UniqueNumber at DispId 16 is read-only, so only
        /// GlobalId can be assigned here.
        /// </summary>
        [DispIdAttribute(15)]
        string GlobalId {
[return: MarshalAsAttribute(UnmanagedType.BStr)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(15)]
 get; [param: InAttribute()]
[param: MarshalAsAttribute(UnmanagedType.BStr)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(15)]
 set; 
        }
        
        [DispIdAttribute(16)]
        int UniqueNumber { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(16)]
        get; }
        
        [DispIdAttribute(17)]
        int RevitId {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(17)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(17)]
 set; 
        }
    }
}
