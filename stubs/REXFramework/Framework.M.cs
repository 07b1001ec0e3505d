// Stand-in for the structural modules' framework library (Autodesk.REX.Framework): the module-side
// interfaces the common library (parts 034/084) implements and the older application context.
namespace Autodesk.REX.Framework
{
    public partial interface IREXApplication3 : IREXApplication2 { }
    public partial interface IREXApplication4 : IREXApplication3 { }
    public partial interface IREXExtension { }
    public partial interface IREXExtension2 : IREXExtension { }
    public partial interface IREXExtension3 : IREXExtension2 { }

    /// <summary>Which version text a module gives.</summary>
    public enum REXVersionType { Current, Minimal }

    /// <summary>The product part of the older application context.</summary>
    public partial class REXProduct : REXContextProduct { }

    /// <summary>The older application context: the same sections as REXContext; REXContext.Set copies between both forms.</summary>
    public partial class REXApplicationContext
    {
        public REXProduct Product = new REXProduct();
        public REXContextControl Control = new REXContextControl();
        public REXContextExtension Extension = new REXContextExtension();
        public REXContextEngine Engine = new REXContextEngine();
    }

    public partial class REXContext
    {
        /// <summary>Copies a context into the older application context (sections as in Set).</summary>
        public static void Set(ref REXApplicationContext target, ref REXContext source)
        {
            if (target == null) target = new REXApplicationContext();
            if (source == null) return;
            REXContext copy = new REXContext();
            Set(ref copy, ref source);
            target.Product.Type = copy.Product.Type;
            target.Product.VersionName = copy.Product.VersionName;
            target.Product.Objects = copy.Product.Objects;
            target.Product.Resources = copy.Product.Resources;
            target.Product.Data = copy.Product.Data;
            target.Control = copy.Control;
            target.Extension = copy.Extension;
            target.Engine = copy.Engine;
        }

        /// <summary>Copies the older application context into a context (sections as in Set).</summary>
        public static void Set(ref REXContext target, ref REXApplicationContext source)
        {
            if (source == null) return;
            REXContext from = new REXContext();
            from.Product = source.Product;
            from.Control = source.Control;
            from.Extension = source.Extension;
            from.Engine = source.Engine;
            Set(ref target, ref from);
        }
    }
}

namespace Autodesk.REX.Framework
{
    /// <summary>What the engine learns of a module's window.</summary>
    public enum REXStatusType { Unknown, Visible, Hidden }
}

namespace Autodesk.REX.Framework
{
    /// <summary>
    /// Unit kinds of the unit-aware controls: a name "UC_&lt;Category&gt;" stands for the engine's unit
    /// category of that name; a name without an underscore stands for no category.
    /// </summary>
    public enum EUnitType { None, Length, UC_Length, UC_Number, UC_Text, UC_Coefficient }
}
