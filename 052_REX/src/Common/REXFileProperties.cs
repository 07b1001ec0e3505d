/*
 * Holds the product's version parts, which are combined into one dotted version string, plus the
 * owner strings for the assembly properties.
 */
namespace REX.Common
{
    internal class REXFileProperties
    {
        public const string Major = "2023";
        public const string Minor = "0";
        public const string Patch = "0";
        public const string Compilation = "4950";
        /// <summary>
        /// Joined at compile time, so Version stays a constant made of Major, Minor, Patch and
        /// Compilation separated by dots.
        /// </summary>
        public const string Version = Major + 
                                      "." + Minor + "." + Patch + "." + Compilation;
        public const string Company = "Autodesk, Inc.";
        public const string Copyright = "© 2020 Autodesk, Inc. All rights reserved.";
        public const string Trademark = "Autodesk, Inc.";
    }
}
