/*
 * Collects, as string constants, the XML tag names for product descriptions: the product root, its
 * object, type, assembly or COM library and class, and its name, icon, about, information, URL and
 * data entries.
 */
using System;


using REX.Common;
using System.Reflection;


namespace REX.Common.XML
{
    /// <summary>
    /// Tags.
    /// </summary>
    struct ProductTags
    {
        public const string PRODUCT = "REXProduct";
        public const string OBJECT = "Object";
        public const string TYPE = "Type";
        public const string ASSEMBLY = "Assembly";
        public const string COM = "COM";
        public const string LIBRARY = "Library";
        public const string CLASS = "Class";
        public const string NAME = "Name";
        public const string ICON = "Icon";
        public const string ABOUT = "About";
        public const string INFO = "Information";
        public const string URL = "URL";
        public const string DATA = "Data";
    }
}
