// Stand-in for the host API's add-in and command types (Autodesk.Revit.UI.IExternalApplication,
// IExternalCommand, ExternalCommandData, Result, RevitCommandId, AddInCommandBinding).
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public partial class ExternalCommandData
    {
        internal ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; }
    }

    /// <summary>
    /// A command of the host, found by name: a built-in command name (the table below), or the AddInId
    /// of an external command of a loaded manifest (registered by the host as it loads the manifest).
    /// </summary>
    public partial class RevitCommandId
    {
        /// <summary>Built-in command names the stand-in knows. Add the names your add-in looks up.</summary>
        internal static readonly string[] BuiltInNames =
        {
            "ID_MEP_SPACE_NAMING_UTILITY",
            "ID_PLAYLIST_DYNAMO",
            "ID_STEEL_PLAYLIST_DYNAMO",
            "ID_ANALYTICAL_AUTOMATION_PLAYLIST_DYNAMO",
            "ID_GENERATIVE_DESIGN_CREATE_STUDY",
            "ID_GENERATIVE_DESIGN_EXPLORE_OUTCOMES",
            "ID_OPEN_IN_TWINMOTION",
            "ID_TWINMOTION_DIRECT_LINK_SYNCHRONIZE",
            "ID_TWINMOTION_DIRECT_LINK_CONNECTIONS",
            "ID_TWINMOTION_EXPORT_TO_DATASMITH_FILE",
            "ID_TWINMOTION_MESSAGES",
            "ID_TWINMOTION_SETTINGS",
            "ID_NUMBERING_REINF_PARTITIONS",
            "ID_MULTIPLE_PATHS", "ID_ONE_WAY_INDICATOR", "ID_PEOPLE_CONTENT", "ID_SPATIAL_GRID",
            "ID_ROUTE_ANALYSIS_SETTINGS", "ID_DEBUG_PATH_OF_TRAVEL_DISTANCE_MAP_MODE",
            "ID_COORDINATION_MODEL",
            "ID_FILE_TOPOSURFACE_CONVERT_TO_LINK", "ID_INFRASTRUCTURE_CREATE_ALIGNMENT", "ID_INFRASTRUCTURE_UPDATE_ALIGNMENT",
        };

        private static readonly Dictionary<string, RevitCommandId> s_byName = new Dictionary<string, RevitCommandId>(StringComparer.Ordinal);
        private static uint s_nextAddInId;

        private RevitCommandId(uint id, string name, bool isAddIn)
        {
            Id = id;
            Name = name;
            IsAddInCommand = isAddIn;
        }

        public uint Id { get; }
        public string Name { get; }
        public bool CanHaveBinding => !IsAddInCommand;
        public bool HasBinding => HostContext.Current != null && HostContext.Current.Bindings.ContainsKey(Id);

        /// <summary>True for an external command of a manifest (named by its AddInId).</summary>
        internal bool IsAddInCommand { get; }

        /// <summary>The command of this name; null when the host knows none.</summary>
        public static RevitCommandId LookupCommandId(string name)
        {
            if (name == null) return null;
            lock (s_byName)
            {
                if (s_byName.TryGetValue(name, out RevitCommandId id)) return id;
                if (Guid.TryParse(name, out Guid guid) && s_byName.TryGetValue(guid.ToString("D"), out id)) return id;
                return null;
            }
        }

        internal static void ResetTable()
        {
            lock (s_byName)
            {
                s_byName.Clear();
                uint next = 1000;
                foreach (string name in BuiltInNames) s_byName[name] = new RevitCommandId(next++, name, false);
                s_nextAddInId = 50000;
            }
        }

        /// <summary>Registers an external command under its AddInId; returns its command id.</summary>
        internal static RevitCommandId RegisterAddInCommand(Guid addInId)
        {
            string name = addInId.ToString("D");
            lock (s_byName)
            {
                if (!s_byName.TryGetValue(name, out RevitCommandId id))
                {
                    id = new RevitCommandId(s_nextAddInId++, name, true);
                    s_byName[name] = id;
                }
                return id;
            }
        }

        public override string ToString() => Name;
    }

    /// <summary>
    /// Replaces what a host command does: when the command runs, CanExecute decides whether it may,
    /// then Executed runs in its place.
    /// </summary>
    public partial class AddInCommandBinding
    {
        private AddInCommandBinding(RevitCommandId commandId) { FiredCommandId = commandId; }

        public RevitCommandId FiredCommandId { get; }

        public event EventHandler<CanExecuteEventArgs> CanExecute;
        public event EventHandler<ExecutedEventArgs> Executed;

        /// <summary>One binding per command: asking again for the same command gives the same binding.</summary>
        internal static AddInCommandBinding Create(HostContext context, RevitCommandId commandId)
        {
            if (commandId == null) throw new Exceptions.ArgumentException("The command id is null.");
            if (!commandId.CanHaveBinding) throw new Exceptions.InvalidOperationException("The command " + commandId.Name + " cannot be bound.");
            if (!context.Bindings.TryGetValue(commandId.Id, out AddInCommandBinding binding))
            {
                binding = new AddInCommandBinding(commandId);
                context.Bindings[commandId.Id] = binding;
            }
            return binding;
        }

        internal bool HasExecuted => Executed != null;

        /// <summary>Asks the CanExecute handlers; with none, the command may run.</summary>
        internal bool RaiseCanExecute(UIApplication sender, Document activeDocument)
        {
            if (CanExecute == null) return true;
            CanExecuteEventArgs args = new CanExecuteEventArgs(FiredCommandId, activeDocument);
            CanExecute(sender, args);
            return args.CanExecute;
        }

        internal void RaiseExecuted(UIApplication sender, Document activeDocument)
        {
            Executed?.Invoke(sender, new ExecutedEventArgs(FiredCommandId, activeDocument));
        }
    }
}
