/*
 * Marker attribute, allowed once per property or field, carrying no data.
 */
using System;

namespace Autodesk.ExtractorUtility
{
    [AttributeUsageAttribute(validOn:
        AttributeTargets.Property |
        AttributeTargets.Field,
        AllowMultiple = false)]
    public class SensitiveAttribute : Attribute { }
}
