// Stands in for the native C++ types that part 038's Module1 uses only through pointers (the CRT and
// standard-library types, the translation framework's and the modeller's classes): empty structs,
// in the namespaces and holders the code names them by. Listed from the compiler's errors.

namespace ATF
{
  /// <summary>
  /// Declares only empty structs, grouped in the namespaces and nested types that the pointer code
  /// names them by. Having no fields, each has a size of one byte, so pointer arithmetic over them
  /// steps one byte rather than the size of the native type.
  /// </summary>
  internal struct AXMCameraData { }
  internal struct AXMConsumer { }
  internal struct AXMConsumerOptions { }
  internal struct AXMProducer { }
  internal struct AXMProducerOptions { }
  internal struct Color { }
  internal struct EditableFilterOptions { }
  internal struct HistoryObjectVector { }
  internal struct IConsumer { }
  internal struct IProducer { }
  internal struct ObjectVector { }
  internal struct ProcessorOptions { }
  internal struct TranslationProcessor { }
  internal struct UTF16String { }
  internal struct XMLConsumer { }
  internal struct XMLConsumerOptions { }
  internal struct XMLProducer { }
  internal struct XMLProducerOptions { }
}
namespace WSM
{
  internal struct ATFCameraData { }
  internal struct Color { }
  internal struct ObjectHistoryID { }
  internal struct Point3d { }
  internal struct Result { }
}
internal struct _Cvtvec { }
internal struct _EXCEPTION_POINTERS { }
internal struct _Mbstatet { }
internal struct __std_exception_data { }
internal struct _s__ThrowInfo { }
namespace d
{
  internal struct __clr_placement_new_t { }
}
internal struct qo { }
namespace std
{
  internal struct _Container_base0 { }
  internal struct _Container_base12 { }
  internal struct _Fake_allocator { }
  internal struct _Fake_proxy_ptr_impl { }
  internal struct _Is_slash_oper { }
  internal struct _Iterator_base12 { }
  internal struct _Locinfo { }
  internal struct bm { }
  internal struct er { }
  internal struct es { }
  internal struct et { }
  internal struct eu { }
  internal struct exception_ptr { }
  internal struct filesystem
  {
    internal struct path { }
  }
  internal struct hp { }
  internal struct hr { }
  internal struct hs { }
  internal struct ht { }
  internal struct hu { }
  internal struct hv { }
  internal struct hw { }
  internal struct hz { }
  internal struct ia { }
  internal struct ij { }
  internal struct ik { }
  internal struct io
  {
    internal struct _Bxty { }
  }
  internal struct ip
  {
    internal struct _Bxty { }
  }
  internal struct iq { }
  internal struct ir { }
  internal struct it { }
  internal struct iu { }
  internal struct iv { }
  internal struct iw { }
  internal struct jm { }
  internal struct jo { }
  internal struct jr { }
  internal struct jt { }
  internal struct kh { }
  internal struct ki { }
  internal struct kj { }
  internal struct kk { }
  internal struct kl { }
  internal struct km { }
  internal struct kn { }
  internal struct mh { }
  internal struct mj { }
  internal struct ml { }
}
