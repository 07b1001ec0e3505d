// Stands in for the native C++ types that part 013's Module1 uses only through pointers (the CRT and
// standard-library types, the coordination engine's model, property and string classes): empty structs,
// in the namespaces and holders the code names them by. Listed from the compiler's errors.

internal struct AFragment { }
internal struct AModelItem { }
internal struct AModelItemCollection { }
internal struct AProperty { }
internal struct APropertyCategory { }
internal struct AStringBuffer { }
internal struct AVariantData
{
  internal struct Type { }
}
internal struct Camera { }
internal struct DetailBlockA { }
internal struct EightByteCookie { }
internal struct EightByteTokenA { }
internal struct EightByteTokenB { }
internal struct EightByteTokenC { }
internal struct EightByteTokenD { }
internal struct EightByteTokenE { }
internal struct EightByteTokenF { }
internal struct EightByteTokenG { }
internal struct EightByteTokenH { }
internal struct EightByteTokenI { }
internal struct EightByteTokenJ { }
internal struct EightByteTokenK { }
internal struct EightByteTokenL { }
internal struct EightByteTokenM { }
internal struct EightByteTokenN { }
internal struct EightByteTokenO { }
internal struct IApplication { }
internal struct IDeviceMaterial { }
internal struct IFragmentVisitor { }
internal struct IPropertyVisitor { }
internal struct LayoutBlock16E { }
internal struct LayoutBlock40A { }
internal struct LayoutBlock8A { }
internal struct NavisworksData { }
internal struct NavisworksDeviceMaterial { }
internal struct NavisworksPropertyVisitor { }
internal struct NavisworksRenderDevice { }
internal struct PickQuery { }
internal struct StdBlockA { }
internal struct StdBlockB { }
internal struct StdBlockC { }
internal struct StdBlockJ { }
internal struct StdBlockK { }
internal struct StdBlockL { }
internal struct StdBlockM { }
internal struct StdBlockN { }
internal struct StdBlockP { }
internal struct StdBlockQ { }
internal struct StdBlockR { }
internal struct Vector2d { }
internal struct Vector3d { }
internal struct _Container_base0 { }
internal struct _Container_base12 { }
/// <summary>
/// Empty in this stub, whereas the Windows structure holds two pointers, to the exception record
/// and to the context record.
/// </summary>
internal struct _EXCEPTION_POINTERS { }
internal struct _Exact_args_t { }
internal struct _Fake_allocator { }
internal struct _Fake_proxy_ptr_impl { }
internal struct _Iterator_base0 { }
internal struct _Iterator_base12 { }
internal struct _One_then_variadic_args_t { }
internal struct _Zero_then_variadic_args_t { }
/// <summary>
/// Empty in this stub, whereas the MSVC standard library's structure holds the message pointer and
/// a flag telling whether to free it.
/// </summary>
internal struct __std_exception_data { }
internal struct _s__ThrowInfo { }
internal struct cr { }
internal struct cu { }
internal struct d
{
  internal struct __clr_placement_new_t { }
}
internal struct dn { }
internal struct dp { }
internal struct e
{
  internal struct __clr_placement_new_t { }
}
internal struct exception_ptr { }
internal struct f
{
  internal struct __clr_placement_new_t { }
}
internal struct fe
{
  internal struct _Bxty { }
}
internal struct ff
{
  internal struct _Bxty { }
}
internal struct fk { }
internal struct fl { }
internal struct g
{
  internal struct __clr_placement_new_t { }
}
internal struct i
{
  internal struct __clr_placement_new_t { }
}
internal struct j
{
  internal struct __clr_placement_new_t { }
}
internal struct jz
{
  internal struct _Copy_tag { }
}
internal struct kc { }
internal struct ke { }
internal struct kf { }
internal struct kh { }
internal struct kr { }
internal struct kv { }
internal struct kw { }
internal struct kx { }
internal struct ky { }
internal struct kz { }
internal struct la { }
internal struct lb { }
internal struct lc { }
internal struct lh { }
internal struct lj { }
internal struct ln { }
internal struct mj { }
internal struct mn { }
internal struct mo { }
internal struct mp { }
internal struct mt { }
internal struct mw { }
internal struct n
{
  internal struct __clr_placement_new_t { }
}
internal struct na { }
internal struct np { }
internal struct nr { }
internal struct ns { }
internal struct nt { }
internal struct nx { }
internal struct p
{
  internal struct __clr_placement_new_t { }
}
internal struct piecewise_construct_t { }
internal struct q
{
  internal struct __clr_placement_new_t { }
}
internal struct u
{
  internal struct __clr_placement_new_t { }
}
internal struct v
{
  internal struct __clr_placement_new_t { }
}
internal struct w
{
  internal struct __clr_placement_new_t { }
}
