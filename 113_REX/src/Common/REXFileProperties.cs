/*
 * Holds compile-time version and legal strings. Version is a separate literal equal to Major,
 * Minor, Patch and Compilation joined by dots, so a change to one of them must be copied into
 * Version by hand.
 */
using System;

namespace REX.Common
{
    internal class REXFileProperties
    {
        public const string Major = "2023";
        public const string Minor = "0";
        public const string Patch = "0";
        public const string Compilation = "4950";
        public const string Version = "2023.0.0.4950";

        public const string Company = "Example Company, Inc.";
        public const string Copyright = "© 2020 Example Company, Inc. All rights reserved.";
        public const string Trademark = "Example Company, Inc.";

    }

}
