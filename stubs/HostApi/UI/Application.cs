// Stand-in for the host API's UI application objects (Autodesk.Revit.UI.UIApplication,
// UIControlledApplication, UIDocument).
using System;
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        public UIDocument(Document document) { Document = document; }
        public Document Document { get; }
        public UIApplication Application => HostContext.Current.UIApplication;
    }

    public partial class UIApplication
    {
        internal UIApplication(HostContext context) { Context = context; }

        internal HostContext Context { get; }

        public Application Application => Context.Application;

        /// <summary>The open model; null while none is open.</summary>
        public UIDocument ActiveUIDocument => Context.ActiveDocument == null ? null : new UIDocument(Context.ActiveDocument);

        public event EventHandler<IdlingEventArgs> Idling { add { Context.Idling += value; } remove { Context.Idling -= value; } }

        /// <summary>Loads the add-ins of a manifest while the host runs; a failure throws when throwOnError is set.</summary>
        public void LoadAddIn(string addinFilePath, bool throwOnError)
        {
            try
            {
                Context.Services.LoadAddIn(addinFilePath);
            }
            catch (Exception e)
            {
                if (throwOnError) throw;
                Console.WriteLine("LoadAddIn failed: " + addinFilePath + ": " + e.Message);
            }
        }

        /// <summary>Loads the add-in manifests a bundle's package contents file names.</summary>
        public void LoadPackageContents(string packageContentsPath, bool throwOnError)
        {
            try
            {
                Context.Services.LoadPackageContents(packageContentsPath);
            }
            catch (Exception e)
            {
                if (throwOnError) throw;
                Console.WriteLine("LoadPackageContents failed: " + packageContentsPath + ": " + e.Message);
            }
        }

        public AddInCommandBinding CreateAddInCommandBinding(RevitCommandId revitCommandId) => AddInCommandBinding.Create(Context, revitCommandId);

        /// <summary>A command can be posted when the host knows its id.</summary>
        public bool CanPostCommand(RevitCommandId commandId) => commandId != null && RevitCommandId.LookupCommandId(commandId.Name) != null;

        /// <summary>Queues the command; the host runs it once the current command has ended.</summary>
        public void PostCommand(RevitCommandId commandId)
        {
            if (!CanPostCommand(commandId)) throw new Exceptions.ArgumentException("The command cannot be posted.");
            Context.Services.PostCommand(commandId);
        }
    }

    public partial class UIControlledApplication
    {
        internal UIControlledApplication(HostContext context) { Context = context; }

        internal HostContext Context { get; }

        public ControlledApplication ControlledApplication => Context.ControlledApplication;

        public event EventHandler<IdlingEventArgs> Idling { add { Context.Idling += value; } remove { Context.Idling -= value; } }

        public AddInCommandBinding CreateAddInCommandBinding(RevitCommandId revitCommandId) => AddInCommandBinding.Create(Context, revitCommandId);
    }
}
