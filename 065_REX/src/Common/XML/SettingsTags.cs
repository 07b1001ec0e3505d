/*
 * Lists the lowercase element names of the settings XML and, with an A prefix, its attribute names
 * such as version, language, country code and LCID.
 */
namespace REX.Common.XML
{
    struct SettingsTags
    {
        public const string SETTINGS         = "settings";
        public const string LANGUAGES        = "languages";
        public const string REGIONALS        = "regionals";
        public const string CONTROL          = "control";
        public const string CONTEXT          = "context";

        public const string AVERSION         = "version";
        public const string AREGIONAL = "regional";
        public const string ACOUNTRY = "country";
        public const string ALANGUAGE = "language";
        public const string ACOUNTRYCODE = "countrycode";
        public const string ALIST = "list";
        public const string ANAME = "name";
        /// <summary>
        /// Unlike the other names, this one is uppercase; the REXXML getters try it as given and
        /// then as "lcid".
        /// </summary>
        public const string ALCID = "LCID";
        public const string ASUPPORTED = "supported";
        public const string AOPTIONLIST = "optionlist";
        
    }
}
