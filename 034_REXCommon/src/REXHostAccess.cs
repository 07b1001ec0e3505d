// The common library's connectors to the host programs (REX.Common), missing from its sources: each
// connector reaches the host objects the product put into the context (Product.Objects) and answers
// the calls the module's REXAccess forwards to every connector.
using System.Collections.Generic;
using Autodesk.REX.Framework;

namespace REX.Common
{
    /// <summary>A connector to one host program.</summary>
    public interface IREXExtensionAccess
    {
        void Initialize();
        bool Create();
        void Update();
        bool Destroy();
    }

    /// <summary>A connector that takes the host events (regional settings, journaling data).</summary>
    public interface IREXExtensionAccess2 : IREXExtensionAccess
    {
        bool Event(REXAccess.REXAccessEvent Ev);
    }

    /// <summary>A connector that can be detached from its host without closing it.</summary>
    public interface IREXExtensionAccess3 : IREXExtensionAccess2
    {
        void Detach();
    }

    /// <summary>
    /// Base of the host connectors: the host objects come from the context's product objects; a connector
    /// whose host gave no object stays inactive (Active false) and its calls do nothing.
    /// </summary>
    public abstract class REXHostAccess : IREXExtensionAccess3
    {
        protected REXApplication AppRef;

        protected REXHostAccess(REXApplication App)
        {
            AppRef = App;
        }

        /// <summary>A host object of the product, or null.</summary>
        protected object HostObject(string Name)
        {
            REXContext Context = AppRef == null ? null : AppRef.Context2;
            if (Context == null) return null;
            return REXContext.GetObject(Name, Context.Product.Objects);
        }

        public bool Active { get; protected set; }

        public virtual void Initialize() { }
        public virtual bool Create() { return true; }
        public virtual void Update() { }
        public virtual bool Destroy() { Active = false; return true; }
        public virtual bool Event(REXAccess.REXAccessEvent Ev) { return true; }
        public virtual void Detach() { Active = false; }
    }

    /// <summary>Connector to the building-model host: its command data and active document.</summary>
    public class REXRevitAccess : REXHostAccess
    {
        public REXRevitAccess(REXApplication App) : base(App) { }

        /// <summary>The external command data the host passed (product object "CommandData").</summary>
        public Autodesk.Revit.UI.ExternalCommandData CommandData()
        {
            return HostObject("CommandData") as Autodesk.Revit.UI.ExternalCommandData;
        }

        /// <summary>The document of the command data, else the product object "Document".</summary>
        public Autodesk.Revit.DB.Document ActiveDocument
        {
            get
            {
                Autodesk.Revit.UI.ExternalCommandData data = CommandData();
                if (data != null && data.Application != null && data.Application.ActiveUIDocument != null)
                    return data.Application.ActiveUIDocument.Document;
                return HostObject("Document") as Autodesk.Revit.DB.Document;
            }
        }

        public override void Initialize()
        {
            Active = CommandData() != null || HostObject("Document") != null;
        }
    }

    /// <summary>Connector to the structural analysis host: its application object.</summary>
    public class REXRobotAccess : REXHostAccess
    {
        public REXRobotAccess(REXApplication App) : base(App) { }

        /// <summary>The analysis program's application (product object "RobotApplication").</summary>
        public RobotOM.RobotApplication RobotApplication
        {
            get { return HostObject("RobotApplication") as RobotOM.RobotApplication; }
        }

        public override void Initialize()
        {
            Active = RobotApplication != null;
        }
    }

    /// <summary>Connector to the steel detailing host.</summary>
    public class REXASDAccess : REXHostAccess
    {
        public REXASDAccess(REXApplication App) : base(App) { }
    }

    /// <summary>Connector to the civil design host.</summary>
    public class REXCivil3DAccess : REXHostAccess
    {
        public REXCivil3DAccess(REXApplication App) : base(App) { }
    }

    /// <summary>Connector to the mechanical design host.</summary>
    public class REXInventorAccess : REXHostAccess
    {
        public REXInventorAccess(REXApplication App) : base(App) { }
    }
}
