/*
 * Common base for the marshal-context holders. Its static _Needs_Context flag starts true and is
 * shared by every subclass.
 */
namespace msclr.interop
{
    internal class context_node_base
    {
        public static bool _Needs_Context = true;
    }
}
