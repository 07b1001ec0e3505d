namespace REX.Common
{
    class REXFileProperties
    {
        public const string Major = "2023";
        public const string Minor = "0";
        public const string Patch = "0";
        public const string Compilation = "4950";
        /// <summary>
        /// Joins the four parts with dots; being const, it is inlined into callers and updates only
        /// when they are rebuilt.
        /// </summary>
        public const string Version = Major + "." + Minor + "." + Patch + "." + Compilation;
        public const string Company = "Autodesk, Inc.";
        /// <summary>
        /// Builds on Company, so renaming the company changes this text too.
        /// </summary>
        public const string Copyright = "© 2020 " + Company + " All rights reserved.";
        public const string Trademark = "Autodesk, Inc.";
    }
}
