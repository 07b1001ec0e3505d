// Stand-in for the structural modules' framework library (Autodesk.REX.Framework): the run context a module,
// the engine components and the loader share (product, control, extension and engine sections).
using System;
using System.Collections.Generic;

namespace Autodesk.REX.Framework
{
    /// <summary>Named values of a context section.</summary>
    public partial class REXReferences : Dictionary<string, object>
    {
        /// <summary>Adds or replaces a value.</summary>
        public void Set(string key, object value)
        {
            this[key] = value;
        }
    }

    public partial class REXContextProduct
    {
        public REXInterfaceType Type;
        public string VersionName = "";
        public Dictionary<string, object> Objects = new Dictionary<string, object>();
        public REXReferences Resources = new REXReferences();
        public REXReferences Data = new REXReferences();
    }

    public partial class REXContextControl
    {
        public object Parent;
        public REXControlMode ControlMode;
        public REXMode Mode;
        public string CultureInfoName = "";
        public REXUnitsSystemType UnitsSystem;
        public REXPresentationTechnologyType PresentationTechnology;
        public REXReferences References = new REXReferences();
    }

    public partial class REXContextExtension
    {
        public string Name = "";
        public REXResultType Result;
        public REXReferences References = new REXReferences();
    }

    public partial class REXContextEngine
    {
        public IREXSystem System;
        public IREXPreferences Preferences;
        public IREXManager Manager;
    }

    public partial class REXContext
    {
        public REXContextProduct Product = new REXContextProduct();
        public REXContextControl Control = new REXContextControl();
        public REXContextExtension Extension = new REXContextExtension();
        public REXContextEngine Engine = new REXContextEngine();

        /// <summary>Copies the sections of source into target (the dictionaries are copied, the engine objects shared).</summary>
        public static void Set(ref REXContext target, ref REXContext source)
        {
            if (target == null) target = new REXContext();
            if (source == null) return;
            target.Product.Type = source.Product.Type;
            target.Product.VersionName = source.Product.VersionName;
            target.Product.Objects = new Dictionary<string, object>(source.Product.Objects);
            Copy(target.Product.Resources, source.Product.Resources);
            Copy(target.Product.Data, source.Product.Data);
            target.Control.Parent = source.Control.Parent;
            target.Control.ControlMode = source.Control.ControlMode;
            target.Control.Mode = source.Control.Mode;
            target.Control.CultureInfoName = source.Control.CultureInfoName;
            target.Control.UnitsSystem = source.Control.UnitsSystem;
            target.Control.PresentationTechnology = source.Control.PresentationTechnology;
            Copy(target.Control.References, source.Control.References);
            target.Extension.Name = source.Extension.Name;
            target.Extension.Result = source.Extension.Result;
            Copy(target.Extension.References, source.Extension.References);
            target.Engine.System = source.Engine.System;
            target.Engine.Preferences = source.Engine.Preferences;
            target.Engine.Manager = source.Engine.Manager;
        }

        /// <summary>The value of name in the collection, or null.</summary>
        public static object GetObject(string name, Dictionary<string, object> collection)
        {
            object value;
            if (collection != null && name != null && collection.TryGetValue(name, out value)) return value;
            return null;
        }

        private static void Copy(REXReferences target, REXReferences source)
        {
            target.Clear();
            foreach (KeyValuePair<string, object> pair in source) target[pair.Key] = pair.Value;
        }
    }
}
