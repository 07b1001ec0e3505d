/*
 * An assembly-level attribute that takes a namespace name and keeps nothing; it can be applied
 * repeatedly.
 */
using System;

namespace vc.cppcli.attributes.ab
{
    [AttributeUsageAttribute(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string inlineChildNamespace)
        {
        }
    }
}
