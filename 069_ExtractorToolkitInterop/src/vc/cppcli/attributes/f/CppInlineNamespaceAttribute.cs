/*
 * Two identical assembly-level attributes, in namespaces f and i. Each accepts a child namespace
 * name and discards it, and AllowMultiple lets one assembly carry several of them.
 */
using System;

namespace vc.cppcli.attributes.f
{
    [AttributeUsageAttribute(AttributeTargets.Assembly, AllowMultiple = true)]
    class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string inlineChildNamespace)
        {
        }
    }
}
namespace vc.cppcli.attributes.i
{
    [AttributeUsageAttribute(AttributeTargets.Assembly, AllowMultiple = true)]
    class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string inlineChildNamespace)
        {
        }
    }
}
