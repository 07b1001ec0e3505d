/*
 * Marks LogId members with their logging name and hands that string to EnumStringValueAttribute.
 */
using Autodesk.Extensions;

namespace Autodesk.C4R.Versioning.Client.Logging
{
    public class LoggingIdAttribute : EnumStringValueAttribute
    {
        public LoggingIdAttribute(string value) : base(value) { }
    }
}
