/*
 * Compile-time constants describing the built file; Version joins the four number parts with dots.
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
        /// Built only from constants, so Version is itself a constant and can be used in
        /// attributes.
        /// </summary>
        public const string Version = Major + "." + Minor + "." + Patch + "." + Compilation;

        public const string Company = "Example Corp.";
        public const string Copyright = "© 2020 " + Company + " All rights reserved.";
        public const string Trademark = "Example Corp.";
    }
}
