// Stands in for the P&ID modeler engine's core (namespace PnIDModeler): the client application's state
// (the host it talks to, its panel view model), part row types and statuses, the property comparison of a
// mapped part, the engine's usage-data collector and file helpers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using PnIDModeler.ViewModels;

namespace PnIDModeler
{
    public enum PartStatus { eNone = 0, eMapped, eMismatch, eIgnored }

    public enum PartRowType { eInvalid = -1, eEmptyRow = 0, ePart, eLine, ePipe, eAccessory, eMechanical, eOneLinePipePart, ePartRowPA, ePartRowME, ePartRowSR, ePipeAccessory, eMechanicalEquipment, eReducer, Pipe, PipeFitting, InstancePart, Clash, Line, partRow, leadingRow, hostRow, unionRow }

    /// <summary>How a model value is compared with the P&amp;ID values: contains one of them, or equals one of them.</summary>
    public enum CompareType { eContain = 0, eAddtion }

    /// <summary>What the engine asks of the program that hosts it.</summary>
    public interface IHostApp
    {
        int getCurrentRevitDocHashCode();
        void ReportError(string mainInstruction, string mainContent = "");
        bool HasEntitlement();
        void ResetEntitlement();
        bool SwitchPnIDProject(string projectId, string projectName);
        void UpdateInstanceMappingStorage(int docHash);
    }

    /// <summary>The engine's application state.</summary>
    public static class ClientApp
    {
        public static IHostApp HostApp { get; set; }

        /// <summary>The panel's view model (pages: sign-in, dashboard, viewer ...).</summary>
        public static ESWViewModel ModelerViewModel { get; set; }

        /// <summary>The view model of the project picker last opened.</summary>
        public static Autodesk.ProcessPower.ProjectManagerUI.P360OpenProjectDialogViewModel ProjectSelectionViewModel { get; set; }

        /// <summary>Redraws the current page of the panel.</summary>
        public static void InvalidateView()
        {
            ModelerViewModel?.CurrentPage?.InvalidateView();
        }
    }

    /// <summary>
    /// A comparison of one model parameter with a P&amp;ID property of a mapped part.
    /// </summary>
    public class PnIdRevitPropertyMapping
    {
        private readonly List<string> _pnidValues;
        private readonly CompareType _compareType;

        public PnIdRevitPropertyMapping(string revitBuiltInParamId, string pnidPropertyName, List<string> pnidValues, string pnidPropertyValue, CompareType compareType)
        {
            RevitBuiltInParamId = revitBuiltInParamId;
            PnIDPropertyName = pnidPropertyName;
            _pnidValues = pnidValues ?? new List<string>();
            PnIDPropertyValue = pnidPropertyValue;
            _compareType = compareType;
        }

        public string RevitBuiltInParamId { get; set; }
        public string RevitBuiltInParamActualValue { get; set; }
        public string PnIDPropertyName { get; set; }
        public string PnIDPropertyValue { get; set; }
        public bool PropertyMismatch { get; set; }

        /// <summary>eAddtion: the model value equals one of the P&amp;ID values; eContain: it contains one of them.</summary>
        public bool isRevitValueMatch()
        {
            string actual = RevitBuiltInParamActualValue ?? string.Empty;
            if (_compareType == CompareType.eContain)
                return _pnidValues.Any(v => !string.IsNullOrEmpty(v) && actual.IndexOf(v, StringComparison.OrdinalIgnoreCase) >= 0);
            return _pnidValues.Any(v => string.Equals(v ?? string.Empty, actual, StringComparison.Ordinal));
        }
    }

    /// <summary>The regions of the cloud services a project lives in.</summary>
    public static class AdWebServices
    {
        public const string US = "US";
        public const string EMEA = "EMEA";
    }

    /// <summary>The engine's file helpers.</summary>
    public static class Utils
    {
        /// <summary>The local file of a project's symbol substitution palettes.</summary>
        public static string getSubstitutionFileName(string projectId)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PnIDModeler", "Substitution");
            return Path.Combine(folder, projectId + ".xml");
        }
    }

    /// <summary>The engine's browser views (WPF), reached by the host's export commands.</summary>
    public static class ESW_ViewerPanel
    {
        /// <summary>The browser view of the viewer panel; none when the panel was never shown.</summary>
        public static System.Windows.FrameworkElement getBrowserView() => s_browserView;
        internal static System.Windows.FrameworkElement s_browserView;
    }

    public static class ESW_DrawingSelection
    {
        /// <summary>Cancels the drawing selection's background loading.</summary>
        public static System.Threading.CancellationTokenSource cancelThreadCancellation = new System.Threading.CancellationTokenSource();
    }
}

namespace PnIDModeler.Models
{
    using PnIDModeler.ViewModels;

    /// <summary>
    /// The engine's usage-data collector: keeps what it is given (the stand-in sends nothing).
    /// </summary>
    public class PnIDWaypoint
    {
        public const string att_mapToExistingCommand = "mapToExistingCommand";
        public const string att_placePartCommand = "placePartCommand";
        public const string att_clearMappingCommand = "clearMappingCommand";
        public const string att_ignorePartCommand = "ignorePartCommand";
        public const string att_downloadPnidDataStartTS = "downloadPnidDataStartTS";
        public const string att_downloadPnidDataEndTS = "downloadPnidDataEndTS";
        public const string att_downloadPnidError = "downloadPnidError";
        public const string att_transferProjectStandard = "transferProjectStandard";
        public const string att_objectMappingSetting = "objectMappingSetting";
        public const string att_pnidProjectName = "pnidProjectName";
        public const string att_revitProjectName = "revitProjectName";
        public const string att_pnidDrawingCount = "pnidDrawingCount";
        public const string att_pnidLineGroupCount = "pnidLineGroupCount";
        public const string att_pipeAccessoryCount = "pipeAccessoryCount";
        public const string att_mechanicalEquipmentgCount = "mechanicalEquipmentgCount";
        public const string att_reducerCount = "reducerCount";
        public const string att_settingDialogOpenTS = "settingDialogOpenTS";
        public const string att_settingDialogCloseTS = "settingDialogCloseTS";

        public static PnIDWaypoint Instance { get; } = new PnIDWaypoint();

        /// <summary>Every data set collected, in order.</summary>
        public List<Dictionary<string, string>> Collected { get; } = new List<Dictionary<string, string>>();

        public Autodesk.Revit.ApplicationServices.Application Application { get; private set; }

        public void setApplication(Autodesk.Revit.ApplicationServices.Application application)
        {
            Application = application;
        }

        public void collectADPData(Dictionary<string, string> data)
        {
            Collected.Add(new Dictionary<string, string>(data));
        }

        /// <summary>The category name of a part row for the usage data.</summary>
        public string getPartCategory(PartInfoViewModel part)
        {
            if (part == null)
                return string.Empty;
            switch (part.RowType)
            {
                case PartRowType.ePartRowPA: return "PipeAccessory";
                case PartRowType.ePartRowME: return "MechanicalEquipment";
                case PartRowType.ePartRowSR: return "Reducer";
                default: return part.RowType.ToString();
            }
        }
    }
}
