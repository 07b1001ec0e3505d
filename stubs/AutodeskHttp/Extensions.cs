// Stand-in for the maker's extensions library (Autodesk.Extensions: Check, EnumStringValueAttribute, Enum<T>):
// argument checks and the string values that enum members carry in an attribute.
using System;
using System.Reflection;

namespace Autodesk.Extensions
{
    public static class Check
    {
        public static void IsNotNull(object value, string name)
        {
            if (value == null) throw new ArgumentNullException(name);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class EnumStringValueAttribute : Attribute
    {
        public EnumStringValueAttribute(string value) { Value = value; }
        public string Value { get; }
    }

    public static class Enum<T> where T : struct
    {
        /// <summary>The value of the member's attribute TAttribute; a member without one throws.</summary>
        public static string ToString<TAttribute>(T value) where TAttribute : EnumStringValueAttribute
        {
            FieldInfo field = typeof(T).GetField(value.ToString());
            TAttribute attribute = field?.GetCustomAttribute<TAttribute>();
            if (attribute == null) throw new ArgumentException($"{typeof(T).Name}.{value} has no {typeof(TAttribute).Name}.");
            return attribute.Value;
        }
    }
}
