/*
 * Tags a method with a single Revit built-in parameter identifier, kept in a settable Id property.
 */
using System;
using Autodesk.Revit.DB;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Only methods can carry this attribute, and at most one each, since AllowMultiple keeps its
    /// default of false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal class ParameterAttribute : Attribute
    {
        public ParameterAttribute(BuiltInParameter id)
        {
            Id = id;
        }

#pragma warning disable CA1720 // Identifiers should not contain type names
#pragma warning disable CA1721 // Property names should not match get methods
        public BuiltInParameter Id { get; set; }
#pragma warning restore CA1720 // Identifiers should not contain type names
#pragma warning restore CA1721 // Property names should not match get methods
    }
}
