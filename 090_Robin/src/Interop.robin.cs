#pragma warning disable CS1591

namespace Robin
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IGeoColumn Interface
    /// </summary>
    [ComImport()]
    [Guid("7DD61FD9-7654-481C-B177-DE62F8A3C95C")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    public interface IGeoColumn : Robin.IGeoObject
    {
        
        // Метод Get для получения Сечения
        [DispId(1)]
        string Section
        {
            // In a ComImport interface, the order of members fixes the vtable slots used by
            // early-bound calls, so members here must not be reordered, inserted or removed. This
            // getter has no managed body: the runtime forwards it to the COM object, and
            // late-bound callers reach it through DispId 1. The BSTR it returns is turned into a
            // managed string.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // [In] marshals the value only from caller to server, as a BSTR; the getter and setter
            // share DispId 1, and IDispatch tells them apart by property-get versus property-put.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Материала
        [DispId(2)]
        string Material
        {
            // Same pattern as Section under DispId 2: the BSTR result becomes a managed string,
            // with no managed code in between.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The new material string is sent one way, caller to server, as a BSTR under DispId 2.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Type
        [DispId(3)]
        Robin.IGeoObjectType Type
        {
            // Read-only and without MarshalAs, so the default marshaling for the declared type
            // applies; callers cannot change the kind through this interface.
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для получения Этажа
        [DispId(4)]
        short Storey
        {
            // Storey is a 16-bit signed value, so only -32768 to 32767 can be expressed; the
            // getter uses default marshaling for short.
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The setter takes the same 16-bit value, marshaled in only; a storey number outside
            // the short range cannot be passed at all.
            [param: In()]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Объема элемента. Регулярные ребра учитываются по количеству стыков. Используется первое форассматриваемое сечение.
        [DispId(5)]
        double Volume
        {
            // R8 is an 8-byte IEEE double. There is no setter, so the volume can only be read from
            // the COM object, never assigned from managed code.
            [return: MarshalAs(UnmanagedType.R8)]
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для получения Площади опалубки первого рассматриваемого поперечного сечения. На регулярных ребрах не определяется.
        [DispId(6)]
        double Formwork
        {
            // Read-only 8-byte double under DispId 6; any change has to come from the server side,
            // not from this interface.
            [return: MarshalAs(UnmanagedType.R8)]
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для получения Длины поверхности. Регулярные ребра учитываются по количеству стыков. Используется первое форассматриваемое сечение.
        [DispId(7)]
        double Area
        {
            // Read-only double under DispId 7, marshaled like Volume and Formwork.
            [return: MarshalAs(UnmanagedType.R8)]
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для получения Является ли архитектурным
        [DispId(8)]
        bool IsCarrying
        {
            // VariantBool maps the 2-byte VARIANT_BOOL, where true is -1 and false is 0, to a
            // managed bool. The flag is read under DispId 8 whatever its comment text says.
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // Writing the flag sends true as VARIANT_BOOL -1 and false as 0, one way to the
            // server.
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Имени
        [DispId(9)]
        string Name
        {
            // Name uses the same BSTR pattern as Section and Material, under DispId 9.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The name string goes to the server as an [In] BSTR.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для Площади опалубки первого рассматриваемого поперечного сечения без учета проемов.
        [DispId(10)]
        double AreaWithoutOpenings
        {
            // Read-only double under DispId 10; unlike Formwork, the interface has no companion
            // setter for either value.
            [return: MarshalAs(UnmanagedType.R8)]
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для получения Гамма-фактора ответственности
        [DispId(11)]
        double Gamma
        {
            // Gamma is both readable and writable, as an 8-byte double under DispId 11.
            [return: MarshalAs(UnmanagedType.R8)]
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The new factor is marshaled as R8 and passed in only.
            [param: In()]
            [param: MarshalAs(UnmanagedType.R8)]
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Идентификатор Revit
        [DispId(12)]
        string GlobalId
        {
            // In IGeoColumn, GlobalId is DispId 12, while in IGeoContFoot the same name is DispId
            // 14. Late-bound code must therefore not reuse the number across the two interfaces.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The identifier is sent as an [In] BSTR under DispId 12.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Типа смещения
        [DispId(13)]
        Robin.IGeoOffsetType OffsetType
        {
            // No MarshalAs is given, so default marshaling for the declared type applies. In this
            // interface the member is DispId 13, not 12 as in IGeoContFoot.
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // Assigning passes the value in only, under the same DispId 13 as the getter.
            [param: In()]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Смещения оси балки
        [DispId(14)]
        Robin.IGeoVector OffsetVector
        {
            // The vector comes back as a COM interface pointer that the runtime wraps for managed
            // use; DispId 14 here, 13 in IGeoContFoot.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // Setting passes the caller's vector object to the server as an interface pointer,
            // marshaled in only.
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Номер узла на этаже
        [DispId(15)]
        int UniqueNumber
        {
            // Read-only 32-bit integer under DispId 15; callers cannot assign it through this
            // interface.
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для получения Id в Revit
        [DispId(16)]
        int RevitId
        {
            // I4 fixes the marshaled size at 32 bits, matching the managed int.
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The Revit element id is written as a 32-bit [In] value under DispId 16; in
            // IGeoContFoot the same property is DispId 17.
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для признака эксцентриситетов
        [DispId(17)]
        bool IsBearingHorizontalForces
        {
            // Another VARIANT_BOOL flag, under DispId 17, read and written like IsCarrying.
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // True is sent as -1 and false as 0, in only.
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// Its declared type is GeoColumnResults rather than IGeoColumnResults. The property is
        /// read-only, so results can be read but not replaced through the column.
        /// </summary>
        [DispId(18)]
        Robin.GeoColumnResults Results
        {
            // The server hands back an interface pointer, which the runtime wraps as the declared
            // result type.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
    
    /// <summary>
    /// IGeoColumnResults Interface
    /// </summary>
    [ComImport()]
    [Guid("989BCDE3-C140-403C-8776-A413EE0E7513")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    public interface IGeoColumnResults
    {
        
        // Метод Get для получения Продольная сила для загружения
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.R8)]
        [SpecialName()]
        double get_Fy(int caseInd);
        
        // Метод Get для получения поперечная сила в плоскости поперечного сечения (по оси z) для для загружения
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.R8)]
        [SpecialName()]
        double get_Fz(int caseInd);
        
        // Метод Get для получения Максимальное напряжение в поперечном сечении стержня для загружения
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.R8)]
        [SpecialName()]
        double get_Stress(int caseInd);
    }
    
    /// <summary>
    /// IGeoColumns Interface
    /// </summary>
    [ComImport()]
    [Guid("FA6E0BD5-3E6B-48C6-9B8A-3664E29AB98B")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    public interface IGeoColumns : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The server returns an IEnumVARIANT, which the custom
        /// marshaler turns into an IEnumerator so foreach works. The marshaler's assembly name is
        /// one string split across concatenated literals. The new modifier hides
        /// IEnumerable.GetEnumerator so that this COM-marshaled declaration is the one used.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        new System.Collections.IEnumerator GetEnumerator();

        // Метод Get для получения Элемент по номеру
        [DispId(0)]
        Robin.IGeoColumn this[[In()] [MarshalAs(UnmanagedType.I4)] int Index]
        {
            // DispId 0 is DISPID_VALUE, which makes this indexer the default member for late-bound
            // callers. Index is a 32-bit integer, and which values are valid is decided by the
            // server; Count gives how many elements exist.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для Количество элементов
        [DispId(1)]
        int Count
        {
            // Read-only 32-bit element count under DispId 1; the Add method after it uses DispId 2
            // and returns the created column as an interface pointer.
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        // Метод Add для Добавляет элемент в коллекцию
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Robin.IGeoColumn Add([Optional()] [DefaultParameterValue("")] [In()] [MarshalAs(UnmanagedType.Struct)] object Storey);
    }
    
    /// <summary>
    /// Numbering starts at 1, so the enum's default value 0 matches no named member, and an
    /// uninitialized field of this type holds an unnamed value.
    /// </summary>
    public enum IGeoCombinationStateType
    {
        
        // ULS
        IGN_ULS = 1,
        
        // SLS
        IGN_SLS = 2,
        
        /// <summary>
        /// Value 3 continues the explicit numbering after ULS and SLS; changing any number changes
        /// what a stored or passed integer of this type means.
        /// </summary>
        IGN_ALS = 3,
    }
    
    /// <summary>
    /// IGeoComplexContour Interface
    /// </summary>
    [ComImport()]
    [Guid("770997E8-BEB5-43AA-929F-35A5E6C7A512")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    public interface IGeoComplexContour
    {
        
        /// <summary>
        /// Read-only collection under DispId 1; the caller gets the collection object and works on
        /// it through IGeoContours.
        /// </summary>
        [DispId(1)]
        Robin.IGeoContours OuterContours
        {
            // Returned as a COM interface pointer and wrapped by the runtime.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Second read-only collection, under DispId 2, with the same IGeoContours type as
        /// OuterContours.
        /// </summary>
        [DispId(2)]
        Robin.IGeoContours InnerContours
        {
            // Same interface-pointer marshaling as OuterContours.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
    
    /// <summary>
    /// Типы соединений.
    /// </summary>
    public enum IGeoConnectionType
    {
        
        // Жесткое.
        IGC_FIXED = 1,
        
        // Шарнирное.
        IGC_PINNED = 2,
    }
    
    /// <summary>
    /// IGeoContFoot Interface
    /// </summary>
    [ComImport()]
    [Guid("0A8892C6-184C-46A1-B6DE-1F5CF912100D")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    public interface IGeoContFoot : Robin.IGeoObject
    {
        
        // Метод Get для получения Сечения
        [DispId(1)]
        string Section
        {
            // IGeoContFoot repeats most of IGeoColumn's members, but several DispIds differ:
            // OffsetType is 12, OffsetVector 13, GlobalId 14 and RevitId 17. Section keeps DispId
            // 1 and BSTR marshaling.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The section string is passed in only, as a BSTR.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Материала
        [DispId(2)]
        string Material
        {
            // Same BSTR getter as the column's Material, with DispId 2 in both interfaces.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The material string is sent to the server as an [In] BSTR.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Type
        [DispId(3)]
        Robin.IGeoObjectType Type
        {
            // Read-only kind with default marshaling, DispId 3 as in IGeoColumn.
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для получения Этажа
        [DispId(4)]
        short Storey
        {
            // 16-bit storey value under DispId 4, the same width as in IGeoColumn.
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // Only short values can be assigned, marshaled one way.
            [param: In()]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Объема элемента. Регулярные ребра учитываются по количеству стыков. Используется первое форассматриваемое сечение.
        [DispId(5)]
        double Volume
        {
            // Read-only R8 under DispId 5; there is no way to set it from managed code.
            [return: MarshalAs(UnmanagedType.R8)]
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для получения Площади опалубки первого рассматриваемого поперечного сечения. На регулярных ребрах не определяется.
        [DispId(6)]
        double Formwork
        {
            // Read-only 8-byte double under DispId 6.
            [return: MarshalAs(UnmanagedType.R8)]
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для получения Длины поверхности. Регулярные ребра учитываются по количеству стыков. Используется первое форассматриваемое сечение.
        [DispId(7)]
        double Area
        {
            // Read-only 8-byte double under DispId 7.
            [return: MarshalAs(UnmanagedType.R8)]
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для получения Является ли архитектурным
        [DispId(8)]
        bool IsCarrying
        {
            // VARIANT_BOOL flag under DispId 8: -1 reads as true and 0 as false.
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // Writing sends -1 or 0 to the server, in only.
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Имени
        [DispId(9)]
        string Name
        {
            // BSTR name under DispId 9, matching IGeoColumn.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The name is passed in only.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для Площади опалубки первого рассматриваемого поперечного сечения без учета проемов.
        [DispId(10)]
        double AreaWithoutOpenings
        {
            // Read-only 8-byte double under DispId 10.
            [return: MarshalAs(UnmanagedType.R8)]
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для получения Гамма-фактора ответственности
        [DispId(11)]
        double Gamma
        {
            // Gamma is readable and writable as an R8 under DispId 11.
            [return: MarshalAs(UnmanagedType.R8)]
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The new factor is passed in only.
            [param: In()]
            [param: MarshalAs(UnmanagedType.R8)]
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Type смещения
        [DispId(12)]
        Robin.IGeoOffsetType OffsetType
        {
            // DispId 12 here against 13 in IGeoColumn, so code that calls OffsetType by number
            // must pick the number for this interface.
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The setter shares DispId 12 and marshals the value in only.
            [param: In()]
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Смещение оси высокого ростверка
        [DispId(13)]
        Robin.IGeoVector OffsetVector
        {
            // DispId 13 here, while IGeoColumn uses 14 for OffsetVector; the vector returns as a
            // wrapped interface pointer.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The vector is handed to the server as an [In] interface pointer.
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Идентификатор Revit
        [DispId(14)]
        string GlobalId
        {
            // GlobalId is DispId 14 here, not 12 as in IGeoColumn.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The identifier is sent as an [In] BSTR.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Номер узла на этаже
        [DispId(15)]
        int UniqueNumber
        {
            // Read-only 32-bit value under DispId 15, the same number as in IGeoColumn.
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для получения Смещение оси колоннного ростверка
        [DispId(16)]
        Robin.IGeoVector PierOffsetVector
        {
            // A second vector property that IGeoColumn lacks, under DispId 16, marshaled as an
            // interface pointer.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // Assigning passes the vector in only, as an interface pointer.
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        // Метод Get для получения Id в Revit
        [DispId(17)]
        int RevitId
        {
            // DispId 17 here, 16 in IGeoColumn.
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // A 32-bit [In] value under DispId 17.
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// Read-only results object of declared type GeoContFootResults, under DispId 18 as in
        /// IGeoColumn.
        /// </summary>
        [DispId(18)]
        Robin.GeoContFootResults Results
        {
            // The server returns an interface pointer, which the runtime wraps as
            // GeoContFootResults.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
    
    /// <summary>
    /// IGeoContFoots Interface
    /// </summary>
    [ComImport()]
    [Guid("7965A34E-787A-4AC7-9DD1-3DA9FA2A2791")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    public interface IGeoContFoots : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Same DISPID_NEWENUM pattern as IGeoColumns: the server's IEnumVARIANT is turned into an
        /// IEnumerator for foreach.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        new System.Collections.IEnumerator GetEnumerator();

        // Метод Get для получения Элемент по номеру
        [DispId(0)]
        Robin.IGeoContFoot this[[In()] [MarshalAs(UnmanagedType.I4)] int Index]
        {
            // The default member under DispId 0, taking a 32-bit index; each element comes back as
            // an IGeoContFoot interface pointer.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для Количество элементов
        [DispId(1)]
        int Count
        {
            // Read-only 32-bit count, under DispId 1.
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        // Метод Add для Добавляет ростверк в коллекцию
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Robin.IGeoContFoot Add([Optional()] [DefaultParameterValue("")] [In()] [MarshalAs(UnmanagedType.Struct)] object Storey);
    }
    
    /// <summary>
    /// IGeoContour Interface
    /// </summary>
    [ComImport()]
    [Guid("79BFCBA6-A231-43F9-928B-E715388D2304")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    public interface IGeoContour
    {

        /// <summary>
        /// The contour's only member, a read-only segment collection under DispId 1.
        /// </summary>
        [DispId(1)]
        Robin.IGeoSegments Segments
        {
            // Returned as an interface pointer and wrapped by the runtime.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
    
    /// <summary>
    /// IGeoContours Interface
    /// </summary>
    [ComImport()]
    [Guid("6CC8B9BE-8B9F-4729-8A2A-6C3F673CE8E9")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    public interface IGeoContours : System.Collections.IEnumerable
    {

        /// <summary>
        /// DISPID_NEWENUM enumerator converted from IEnumVARIANT, so foreach over contours works as
        /// it does for the element collections.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        new System.Collections.IEnumerator GetEnumerator();
        
        // Метод Get для получения Элемент по номеру
        [DispId(0)]
        Robin.IGeoContour this[[In()] [MarshalAs(UnmanagedType.I4)] int Index]
        {
            // The default member taking a 32-bit index and returning an IGeoContour interface
            // pointer.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для Количество элементов
        [DispId(1)]
        int Count
        {
            // Read-only 32-bit count under DispId 1.
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Unlike the Add methods of IGeoColumns and IGeoContFoots, this one takes no argument; the
        /// new contour comes back as an interface pointer under DispId 2.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Robin.IGeoContour Add();
    }
    
    /// <summary>
    /// IGeoCurve Interface
    /// </summary>
    [ComImport()]
    [Guid("2AF0C890-426B-4DC9-A422-F220B0FDCD42")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    public interface IGeoCurve
    {
        
        /// <summary>
        /// Read-only segment collection under DispId 1, the same member and type as in IGeoContour.
        /// </summary>
        [DispId(1)]
        Robin.IGeoSegments Segments
        {
            // Marshaled as an interface pointer.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Read-only point under DispId 2; the curve offers no setter for it.
        /// </summary>
        [DispId(2)]
        Robin.IGeoPoint Beg
        {
            // The point comes back as an IGeoPoint interface pointer wrapped by the runtime.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
}
