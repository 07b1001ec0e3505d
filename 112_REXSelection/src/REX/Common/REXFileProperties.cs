/*
 * Holds assembly version and ownership text as constants; Version joins the major, minor, patch
 * and compilation parts with dots.
 */
namespace REX.Common
{
    internal class REXFileProperties
    {     
        public const string Major = "2023";
        public const string Minor = "0";
        public const string Patch = "0";
        public const string Compilation = "4950";
        public const string Version = "2023" + "." + "0" + "." + "0" + "." + "4950";
        public const string Company = "Sample Software, Inc.";
        public const string Copyright = "© 2020 Sample Software, Inc. All rights reserved.";
        public const string Trademark = "Sample Software, Inc.";
    }
}
