/*
 * Holds the names used to read unit-system XML. Plain constants are element names (systems, unit
 * groups, conversions, categories, unit sets, display settings). Names with an A prefix are
 * attributes, such as coefficients, formulas, precision and powers. Names with a V prefix are
 * attribute values for the display type: decimal, fractional inches, fractional feet and inches,
 * or text.
 */
namespace REX.Common.XML
{
    struct UnitsTags
    {
        public const string SYSTEMS = "systems";
        public const string SYSTEM = "system";
        public const string UNITGROUPS = "unitgroups";
        public const string UNITGROUP = "unitgroup";

        public const string CONVERSION = "conversion";
        public const string UNIT = "unit";
        public const string UNITS = "units";
        public const string CATEGORIES = "categories";
        public const string CATEGORYGROUP = "categorygroup";

        public const string CATEGORY = "category";
        public const string DEFINITION = "definition";
        public const string UNITSET = "unitset";
        
        public const string OPERATOR = "operator";
        public const string DISPLAY = "display";
        public const string TYPES = "types";
        /// <summary>
        /// Tags are matched by their exact text or its lowercase form, so the XML must use this
        /// same spelling.
        /// </summary>
        public const string ENGEENERING = "engeenering";
        public const string FORMAT = "format";
        public const string SETTINGS = "settings";
        public const string CONTEXT = "context";

        /// <summary>
        /// Unlike its neighbours, this is a text token rather than a tag name.
        /// </summary>
        public const string FORMULA_VAL = "%x";

        /// <summary>
        /// Attribute names start here and carry the A prefix.
        /// </summary>
        public const string ANAME         = "name";
        public const string ADATA         = "data";
        public const string AUSES         = "uses";
        public const string ASYSTEM       = "system";
        public const string ADISPLAYSYSTEM = "display_system";
        public const string ATOSYSTEM     = "tosystem";
        public const string ACOEFFICIENT  = "coefficient";
        public const string AFORMULA      = "formula";
        public const string AREVFORMULA   = "revformula";

        public const string ADISPLAY      = "display";
        public const string ATYPE         = "type";
        public const string APRECISION    = "precision";
        public const string AEXPONENTIAL  = "exponential";
        public const string AID           = "id";
        public const string AIDVALUE      = "idvalue";
        public const string AGROUP        = "group";
        public const string AUNIT         = "unit";

        public const string APOWER        = "power";
        public const string ATOPOWER      = "topower"; 
        public const string ADEFINITION   = "definition";
        public const string AINTERFACE    = "interface";

        /// <summary>
        /// Values, not names: the V constants are the display type values matched against attribute
        /// text.
        /// </summary>
        public const string VDECIMAL      = "decimal";
        public const string VIFI          = "imperial_fractional_inches";
        public const string VIFFI         = "imperial_fractional_feet_inches";
        public const string VTEXT         = "text";



    }
}
