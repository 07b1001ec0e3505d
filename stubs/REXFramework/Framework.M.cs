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

namespace Autodesk.REX.Framework
{
    // Members of the engine's interfaces that the common library calls; the engine's own classes
    // (099's progress, 065's units and regional settings) implement them already.
    public partial interface IREXUnits
    {
        double Base(double DisplayValue, string CategoryName, double Power);
        double Base(double InterfaceValue, string CategoryName, REXInterfaceType Interface);
        double Base(double InterfaceValue, string CategoryName, double Power, string InterfaceName);
        double Base(double InterfaceValue, string CategoryName, double Power, REXInterfaceType Interface);
        double Display(double BaseValue, string CategoryName, double Power);
        double Interface(double BaseValue, string CategoryName, REXInterfaceType InterfaceType);
        double Interface(double BaseValue, string CategoryName, double Power, REXInterfaceType InterfaceType);
        double Interface(double BaseValue, string CategoryName, double Power, string InterfaceName);
        double CalculateFromBase(double Value, double Power, string ToDefinition);
        double CalculateToBase(double Value, double Power, string FromDefinition);
        string DisplayName(string CategoryName, double Power);
        string FormatDisplayValue(string CategoryName, double Value, double Power);
        double Precision(string CategoryName, double Power);
        bool Exponential(string CategoryName);
        REXUnitsDisplayTypes DisplayType(string CategoryName);
        string DecimalSeparatorDisplay { get; }
    }

    public partial interface IREXUnits2
    {
        string DisplayName(string CategoryName, bool ForceReturn);
        string DisplayName(string CategoryName, double Power, bool ForceReturn);
        REXUnitsSystemType DisplayUnitSystem(string CategoryName);
        bool SetCategories(REXInterfaceType InterfaceType);
    }

    public partial interface IREXProgress
    {
        /// <summary>Shows the progress in the given bar and labels instead of its own window.</summary>
        void ConnectExternal(object ProgressBar, object HeaderLabel, object Label);
    }

    public partial interface IREXRegionalSettings
    {
        /// <summary>A named value of the regional settings (command description, image, ...).</summary>
        object GetData(string Name);
    }

    public static class REXSystemResourcesExtensions
    {
        /// <summary>The engine's icon of that name (the resources' icon table).</summary>
        public static object EngineIcon(this IREXSystemResources Resources, string IconName)
        {
            return Resources.Icon(IconName);
        }
    }

    public partial class REXContextControl
    {
        /// <summary>The engine version the caller asks for ("" for any).</summary>
        public string EngineVersion = "";
        /// <summary>The interface language (engine language code).</summary>
        public long Language;
    }

    public partial class REXContextEngine
    {
        /// <summary>The engine's units service as the preferences give it.</summary>
        public IREXUnits2 Units;
    }

    public partial class REXCommand
    {
        public REXCommandType Command { get { return Type; } set { Type = value; } }
    }

    public partial class REXEvent
    {
        public REXEventType Event { get { return Type; } set { Type = value; } }
    }
}

namespace REX.Common
{
    using System.Collections.Generic;
    using Autodesk.REX.Framework;

    public static partial class REXController
    {
        /// <summary>Sets the run context the module is started with (extension reference "REX_RunContext").</summary>
        public static void SetRunContext(ref REXContext Context, string RunContext)
        {
            Context.Extension.References["REX_RunContext"] = RunContext ?? "";
        }
    }

    public static partial class REXAccessibility
    {
        /// <summary>
        /// True when the context's engine is loaded (one engine version here). The engine's services are added
        /// to the list. ShowMessage: a refusal is written to the engine's errors.
        /// </summary>
        public static bool VerifyEngineVersion(object Application, REXContext Context, ref List<string> Services, bool ShowMessage)
        {
            if (Services == null) Services = new List<string>();
            bool ok = Context != null && Context.Engine.System != null;
            if (ok)
            {
                if (Context.Engine.Preferences != null) Services.Add("Preferences");
                if (Context.Engine.Manager != null) Services.Add("Manager");
            }
            else if (ShowMessage)
                REXEnvironment.ShowLogDialog("The engine " + (Context == null ? "" : Context.Control.EngineVersion) + " is not loaded.");
            return ok;
        }

        /// <summary>True when the context names the module and has its product's type and the engine.</summary>
        public static bool VerifyMainContext(object Application, REXContext Context, bool ShowMessage)
        {
            return Context != null && Context.Engine.System != null && !string.IsNullOrEmpty(Context.Extension.Name);
        }
    }

}

namespace Autodesk.Common.AResourcesControl
{
    public partial class Manager
    {
        /// <summary>True when the assembly has resources for the manager's culture.</summary>
        public bool Loaded()
        {
            return Check() != null;
        }
    }
}

namespace Autodesk.REX.Framework
{
    public partial class REXDatabases
    {
        /// <summary>The database chosen for the region: its selected one, else its first (null when none is for the region).</summary>
        public REXDatabase GetSelectedByRegionOne(REXRegional Region)
        {
            System.Collections.Generic.List<REXDatabase> forRegion = GetByRegion(Region == null ? null : Region.Name);
            return forRegion.Find(db => db.Selected) ?? (forRegion.Count > 0 ? forRegion[0] : null);
        }
    }

    public partial class REXApplicationContext
    {
        /// <summary>The module's name (the extension section's).</summary>
        public string Name { get { return Extension.Name; } set { Extension.Name = value; } }
    }
}

namespace Autodesk.REX.Framework
{
    public partial class REXContext
    {
        /// <summary>
        /// Copies a context as Set does; without extensionReferences the target's extension section keeps none of
        /// the source's references (a module started from it gets its own).
        /// </summary>
        public static void Set(ref REXContext target, ref REXContext source, bool extensionReferences)
        {
            Set(ref target, ref source);
            if (!extensionReferences) target.Extension.References.Clear();
        }
    }
}

namespace REX.Common
{
    using Autodesk.REX.Framework;

    public static partial class REXAccessibility
    {
        /// <summary>
        /// Loads an engine module: REX.&lt;Module&gt;.Application from &lt;module folder&gt;/&lt;Module&gt;.dll of the current
        /// environment (null when it is not there or is no module).
        /// </summary>
        public static REXApplicationInstance LoadStandardExtension(string Module)
        {
            REXEnvironment env = REXEnvironment.Current ?? new REXEnvironment("");
            REXApplicationInstance instance = new REXApplicationInstance();
            string file = GetStandardExtensionFullPath(env, Module);
            if (!System.IO.File.Exists(file)) return null;
            return instance.LoadExtension(file, "REX." + Module + ".Application") ? instance : null;
        }
    }
}
