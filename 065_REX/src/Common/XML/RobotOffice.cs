/*
 * Names the ROXML tag and the literal true and false attribute values.
 */
using REX.Common;


namespace REX.Common.XML
{
    struct RobotOffice
    {
        public const string ROXML = "ROXML";
        public const string ATRUE = "true";
        public const string AFALSE = "false";
    }
}
