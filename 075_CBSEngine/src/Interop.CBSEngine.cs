/*
 * Declares managed views of COM objects from the CBSEngine type library, so .NET code can read and
 * edit sections, segments, spans and span parts through runtime-callable wrappers. Each interface
 * is ComImport and dual, and every member is InternalCall, so no managed code runs. Calls go to
 * the COM object through its vtable or through IDispatch using the DispId numbers. Data is reached
 * by walking collections: IGeoSpans yields IGeoSpan objects, each span hands out an IGeoSpanParts
 * collection of IGeoSpanPart items, and IGeoSections creates and indexes sections. The Guid,
 * member order and DispId values must match the registered type library, or binding fails or calls
 * land on the wrong member.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CBSEngine
{
  // Type: CBSEngine.IGeoSectionT
  [Guid("738AA26E-7A99-11E6-ADA6-2C27D7430252")]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IGeoSectionT
  {
    /// <summary>
    /// Each getter and setter shares one DispId, which IDispatch tells apart by its property-get or
    /// property-put invoke flag; the In on each setter means the double only travels into the
    /// engine.
    /// </summary>
    [DispId(1)]
    double H { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(2)]
    double HF { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(3)]
    double B { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(4)]
    double BF { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
  }

  // Type: CBSEngine.IGeoSectionTFoot
  [Guid("738AA26D-7A99-11E6-ADA6-2C27D7430252")]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IGeoSectionTFoot
  {
    /// <summary>
    /// DispIds here run 1 to 6 in declaration order and are scoped to this interface, so B at 2 is
    /// unrelated to B at 3 in IGeoSectionT.
    /// </summary>
    [DispId(1)]
    double A { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(2)]
    double B { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(3)]
    double H { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(4)]
    double A1 { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(5)]
    double B1 { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(6)]
    double H1 { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
  }

  // Type: CBSEngine.IGeoSectionThick
  [Guid("738AA270-7A99-11E6-ADA6-2C27D7430252")]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IGeoSectionThick
  {
    /// <summary>
    /// The only member of this interface, so its DispId of 1 is independent of H in the other
    /// section interfaces.
    /// </summary>
    [DispId(1)]
    double H { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
  }

  // Type: CBSEngine.IGeoSectionType
  public enum IGeoSectionType
  {
    /// <summary>
    /// Values are explicit and must equal the numbers the engine uses. They are not contiguous,
    /// with 4 to 7 unused, and not listed in numeric order, so reordering lines is harmless but
    /// renumbering is not. No member is 0, so default(IGeoSectionType) is not a named value.
    /// </summary>
    IGS_SECTION_R = 1,
    IGS_SECTION_C = 2,
    IGS_SECTION_T = 3,
    IGS_SECTION_PROFILE = 8,
    IGS_SECTION_THICK = 9,
    IGS_SECTION_RHOLE = 12,
    IGS_SECTION_RFOOT = 10,
    IGS_SECTION_TFOOT = 11,
    IGS_SECTION_STAIRS = 13,
    IGS_SECTION_LAYERS = 14,
    IGS_SECTION_POLYHOLE = 15,
  }

  // Type: CBSEngine.IGeoSections
  [Guid("738AA29B-7A99-11E6-ADA6-2C27D7430252")]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IGeoSections : IEnumerable
  {
    /// <summary>
    /// DispId -4 is the standard new-enumerator ID; the custom marshaler wraps the returned
    /// IEnumVARIANT as an IEnumerator so foreach works, yielding items typed as object that must be
    /// cast.
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    IEnumerator GetEnumerator();

    /// <summary>
    /// DispId 0 makes this the default member. The index is marshaled as a VARIANT, so an int, a
    /// string or another value can be sent. Which kinds the engine accepts is decided on the COM
    /// side, and a failing HRESULT surfaces as an exception.
    /// </summary>
    [DispId(0)]
    IGeoSection this[[In] [MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1)]
    int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// SelectUsed and SelectAll take no arguments and return nothing, so any change they make is
    /// visible only through later calls on this collection or its items.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SelectUsed();

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SelectAll();

    /// <summary>
    /// The type argument crosses as its 32-bit integer, so casting an undefined number to
    /// IGeoSectionType compiles and reaches the engine with no check on the .NET side.
    /// </summary>
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IGeoSection Add([In] IGeoSectionType Type, [In] [MarshalAs(UnmanagedType.BStr)] string Name);

    /// <summary>
    /// Both strings cross as BSTRs; unlike Add, this returns the narrower IGeoSectionProfile rather
    /// than IGeoSection.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IGeoSectionProfile AddProfile([In] [MarshalAs(UnmanagedType.BStr)] string Name, [In] [MarshalAs(UnmanagedType.BStr)] string database);

    /// <summary>
    /// Read-only; each get asks the engine again and returns the result wrapped as
    /// IGeoProfileBases.
    /// </summary>
    [DispId(6)]
    IGeoProfileBases SectionBases { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }

  // Type: CBSEngine.IGeoSegment
  [Guid("738AA267-7A99-11E6-ADA6-2C27D7430252")]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IGeoSegment
  {
    /// <summary>
    /// End and Medium are read-only point objects, so of this interface's members only Type can be
    /// assigned from .NET.
    /// </summary>
    [DispId(1)]
    IGeoPoint End { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(2)]
    IGeoPoint Medium { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(3)]
    IGeoSegmentType Type { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
  }

  // Type: CBSEngine.IGeoSegmentType
  public enum IGeoSegmentType
  {
    /// <summary>
    /// As with IGeoSectionType there is no 0 member, so an uninitialised IGeoSegmentType field
    /// holds an unnamed value.
    /// </summary>
    IGH_SEGMENT_TYPE_LINE = 1,
    IGH_SEGMENT_TYPE_ARC = 2,
  }

  // Type: CBSEngine.IGeoSegments
  [Guid("738AA25D-7A99-11E6-ADA6-2C27D7430252")]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IGeoSegments : IEnumerable
  {
    /// <summary>
    /// Same new-enumerator pattern as IGeoSections, letting foreach walk the segments.
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    IEnumerator GetEnumerator();

    /// <summary>
    /// Unlike IGeoSections, the index here is a plain int, so only numeric positions can be passed;
    /// whether numbering starts at 0 or 1 is set by the engine.
    /// </summary>
    [DispId(0)]
    IGeoSegment this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Count is writable here, while every other collection in this file exposes it read-only.
    /// </summary>
    [DispId(1)]
    int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
  }

  // Type: CBSEngine.IGeoSpan
  [Guid("738AA291-7A99-11E6-ADA6-2C27D7430252")]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IGeoSpan
  {
    /// <summary>
    /// Entry point from a span to its parts; each get goes to the engine and returns a collection
    /// wrapper.
    /// </summary>
    [DispId(1)]
    IGeoSpanParts SpanParts { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(2)]
    double Length { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(3)]
    string Name { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
  }

  // Type: CBSEngine.IGeoSpanPart
  [Guid("738AA293-7A99-11E6-ADA6-2C27D7430252")]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IGeoSpanPart : IGeoObject
  {
    /// <summary>
    /// Section and Material are strings marshaled as BSTR in both directions.
    /// </summary>
    [DispId(1)]
    string Section { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(2)]
    string Material { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// Read-only, so a part's IGeoObjectType is fixed by the engine and cannot be changed through
    /// this interface.
    /// </summary>
    [DispId(3)]
    IGeoObjectType Type { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// A 16-bit short, so values outside -32768 to 32767 cannot be passed.
    /// </summary>
    [DispId(4)]
    short Storey { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// Volume, Formwork, Area, AreaWithoutOpenings, Length and UniqueNumber have getters only, so
    /// they can be read but not assigned from .NET.
    /// </summary>
    [DispId(5)]
    double Volume { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(6)]
    double Formwork { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(7)]
    double Area { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// A bool in a COM interface marshals as VARIANT_BOOL by default, where true is -1 and false is
    /// 0.
    /// </summary>
    [DispId(8)]
    bool IsCarrying { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(9)]
    string Name { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(10)]
    double AreaWithoutOpenings { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(11)]
    double Gamma { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(12)]
    double Length { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// OffsetType and OffsetVector are both settable; the enum crosses as its integer value and the
    /// vector as an interface pointer.
    /// </summary>
    [DispId(13)]
    IGeoOffsetType OffsetType { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(14)]
    IGeoVector OffsetVector { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(15)]
    string GlobalId { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(16)]
    int UniqueNumber { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(17)]
    int RevitId { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
  }

  // Type: CBSEngine.IGeoSpanParts
  [Guid("738AA294-7A99-11E6-ADA6-2C27D7430252")]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IGeoSpanParts : IEnumerable
  {
    /// <summary>
    /// Uses the same wrapped IEnumVARIANT, so parts come back as object and need a cast to
    /// IGeoSpanPart.
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    IEnumerator GetEnumerator();

    /// <summary>
    /// Takes an int position only; the valid range follows Count, with the first index set by the
    /// engine.
    /// </summary>
    [DispId(0)]
    IGeoSpanPart this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1)]
    int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
  }

  // Type: CBSEngine.IGeoSpans
  [Guid("738AA292-7A99-11E6-ADA6-2C27D7430252")]
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IGeoSpans : IEnumerable
  {
    /// <summary>
    /// IGeoSpans has no Add method, so spans can be enumerated and read but not created through
    /// this interface.
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    IEnumerator GetEnumerator();

    [DispId(0)]
    IGeoSpan this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Read-only; with the int indexer it allows a for loop across spans as an alternative to
    /// foreach.
    /// </summary>
    [DispId(1)]
    int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
}
