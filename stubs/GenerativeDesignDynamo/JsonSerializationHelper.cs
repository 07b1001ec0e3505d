// Stand-in for the generative design node library's JSON helper (GenerativeDesign.Dynamo.Nodes.Functions):
// which value types a study can write into its JSON results.
using System;

namespace GenerativeDesign.Dynamo.Nodes.Functions
{
    public static class JsonSerializationHelper
    {
        /// <summary>Numbers, booleans, characters, text, dates and enumerations are written as JSON values;
        /// other types (geometry, host elements, collections' element types not listed) are not.</summary>
        public static bool SupportedType(Type type)
        {
            if (type == null) return false;
            Type underlying = Nullable.GetUnderlyingType(type) ?? type;
            return underlying.IsPrimitive || underlying.IsEnum || underlying == typeof(string)
                || underlying == typeof(decimal) || underlying == typeof(DateTime);
        }
    }
}
