// Stand-in for the host API members the energy analysis add-in (part 078) uses: the document's energy
// settings and energy analysis model (Autodesk.Revit.DB.Analysis: EnergyDataSettings, AnalysisMode,
// EnergyAnalysisDetailModel and its options), the systems analysis report view and its options, the
// gbXML export, the project information element with extensible storage entities, the site's weather
// station, the application's systems analysis workflows, postable commands and the energy settings dialog.
// The energy settings are parameters of the project information element ("EnergyAnalysisMode",
// "EnergyReportsFolder"); an energy analysis model is an element of category "EnergyAnalysisDetailModel".
// The systems analysis engine and the weather service are the host's own and are not here: requesting an
// analysis or a weather file throws InvalidOperationException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB.Analysis
{
    public enum AnalysisMode { ConceptualMasses = 0, BuildingElements = 1, ConceptualMassesAndBuildingElements = 2 }

    public enum EnergyModelType { SpatialElement = 0, BuildingElement = 1 }

    public partial class EnergyAnalysisDetailModelOptions
    {
        public EnergyModelType EnergyModelType { get; set; }
    }

    public partial class EnergyAnalysisDetailModel : Element
    {
        internal const string CategoryText = "EnergyAnalysisDetailModel";

        internal EnergyAnalysisDetailModel(Document document, ElementId id, Category category) : base(document, id, category) { }

        /// <summary>The document's energy analysis model; null when it has none.</summary>
        public static EnergyAnalysisDetailModel GetMainEnergyAnalysisDetailModel(Document document)
        {
            Element e = document.AllElements.FirstOrDefault(x => x.Category?.Name == CategoryText);
            return e == null ? null : new EnergyAnalysisDetailModel(document, e.Id, e.Category);
        }

        /// <summary>Makes the energy analysis model (replacing the one there is); needs an open transaction.</summary>
        public static EnergyAnalysisDetailModel Create(Document document, EnergyAnalysisDetailModelOptions options)
        {
            document.EnsureModifiable();
            EnergyAnalysisDetailModel old = GetMainEnergyAnalysisDetailModel(document);
            if (old != null) document.Delete(old.Id);
            Element e = document.AddElement(null, Category.FromText(CategoryText));
            e.SetValue("EnergyModelType", options.EnergyModelType.ToString());
            return new EnergyAnalysisDetailModel(document, e.Id, e.Category);
        }
    }

    public partial class EnergyDataSettings
    {
        private readonly Document m_document;
        private EnergyDataSettings(Document document) { m_document = document; }

        public static EnergyDataSettings GetFromDocument(Document document) => new EnergyDataSettings(document);

        /// <summary>Parameter "EnergyAnalysisMode" of the project information; by default masses and building elements.</summary>
        public AnalysisMode AnalysisType
        {
            get
            {
                string text = m_document.ProjectInformation.GetValue("EnergyAnalysisMode");
                return Enum.TryParse(text, out AnalysisMode mode) ? mode : AnalysisMode.ConceptualMassesAndBuildingElements;
            }
        }

        /// <summary>Parameter "EnergyReportsFolder" of the project information, environment variables expanded; by default the temp folder.</summary>
        public string GetReportsFolderParsed()
        {
            string folder = m_document.ProjectInformation.GetValue("EnergyReportsFolder");
            return string.IsNullOrEmpty(folder) ? Path.GetTempPath() : Environment.ExpandEnvironmentVariables(folder);
        }
    }

    public partial class SystemsAnalysisOptions
    {
        public string WeatherFile { get; set; }
        public string WorkflowFile { get; set; }
        public string OutputFolder { get; set; }
    }

    public partial class ViewSystemsAnalysisReport : View
    {
        internal ViewSystemsAnalysisReport(Document document, ElementId id, Category category) : base(document, id, category) { }

        public static ViewSystemsAnalysisReport Create(Document document, string viewName)
            => throw new Exceptions.InvalidOperationException("The systems analysis engine is not available.");

        public void RequestSystemsAnalysis(SystemsAnalysisOptions options)
            => throw new Exceptions.InvalidOperationException("The systems analysis engine is not available.");

        public static void CancelSystemsAnalysis(Document document, ElementId viewId) { }
    }
}

namespace Autodesk.Revit.DB
{
    public enum ExportEnergyModelType { SpatialElement = 0, BuildingElement = 1 }

    public partial class GBXMLExportOptions
    {
        public ExportEnergyModelType ExportEnergyModelType { get; set; }
        public bool ExportAnalyticalSystems { get; set; }
    }

    /// <summary>The project information element.</summary>
    public partial class ProjectInfo : Element
    {
        internal ProjectInfo(Document document, ElementId id, Category category) : base(document, id, category) { }

        internal Element Stored => Document.GetElement(Id);

        internal new string GetValue(string name) => Stored.GetValue(name);
    }

    public partial class Document
    {
        private ProjectInfo m_projectInfo;

        /// <summary>The project information element (made when the model has none); the same object each time, so
        /// the entities stored on it (Element.SetEntity) stay.</summary>
        public ProjectInfo ProjectInformation
        {
            get
            {
                Element e = AllElements.FirstOrDefault(x => x.Category?.BuiltInCategory == BuiltInCategory.OST_ProjectInformation)
                            ?? AddElement(null, Category.FromText("OST_ProjectInformation"));
                if (m_projectInfo == null || m_projectInfo.Id.Value != e.Id.Value) m_projectInfo = new ProjectInfo(this, e.Id, e.Category);
                return m_projectInfo;
            }
        }

        /// <summary>
        /// Writes folder/name.xml, a gbXML file: a campus holding one building, a space for each room and
        /// space of the model (id and name). True when written.
        /// </summary>
        public bool Export(string folder, string name, GBXMLExportOptions options)
        {
            const string ns = "http://www.gbxml.org/schema";
            XmlDocument xml = new XmlDocument();
            XmlElement root = xml.CreateElement("gbXML", ns);
            root.SetAttribute("version", "0.37");
            xml.AppendChild(root);
            XmlElement campus = xml.CreateElement("Campus", ns);
            campus.SetAttribute("id", "campus");
            root.AppendChild(campus);
            XmlElement building = xml.CreateElement("Building", ns);
            building.SetAttribute("id", "building");
            building.SetAttribute("buildingType", options.ExportEnergyModelType.ToString());
            campus.AppendChild(building);
            foreach (Element e in AllElements.Where(x => x.Category?.BuiltInCategory == BuiltInCategory.OST_Rooms || x.Category?.BuiltInCategory == BuiltInCategory.OST_MEPSpaces))
            {
                XmlElement space = xml.CreateElement("Space", ns);
                space.SetAttribute("id", "sp" + e.Id.Value);
                XmlElement spaceName = xml.CreateElement("Name", ns);
                spaceName.InnerText = e.Name;
                space.AppendChild(spaceName);
                building.AppendChild(space);
            }
            Directory.CreateDirectory(folder);
            xml.Save(Path.Combine(folder, name + ".xml"));
            return true;
        }
    }

    public partial class SiteLocation
    {
        /// <summary>The site's weather station (parameter "WeatherStationName" of the project information).</summary>
        public string WeatherStationName => Document.ProjectInformation.GetValue("WeatherStationName") ?? "";

        public void DownloadWeatherFile(string folder)
            => throw new Exceptions.InvalidOperationException("The weather service is not available.");
    }
}

namespace Autodesk.Revit.Exceptions
{
    public partial class ArgumentsInconsistentException : ArgumentException
    {
        public ArgumentsInconsistentException(string message) : base(message) { }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        /// <summary>The folder of the systems analysis workflows: "SystemsAnalysis" beside the host program.</summary>
        public string SystemsAnalysisWorkfilesRootPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemsAnalysis");

        /// <summary>The workflows (*.osw files of the workflows folder) by name, the file name without extension.</summary>
        public IDictionary<string, string> GetSystemsAnalysisWorkflows()
        {
            Dictionary<string, string> workflows = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (Directory.Exists(SystemsAnalysisWorkfilesRootPath))
                foreach (string file in Directory.GetFiles(SystemsAnalysisWorkfilesRootPath, "*.osw").OrderBy(f => f, StringComparer.Ordinal))
                    workflows[Path.GetFileNameWithoutExtension(file)] = file;
            return workflows;
        }

        public IList<string> GetSystemsAnalysisWorkflowNames() => GetSystemsAnalysisWorkflows().Keys.ToList();
    }
}

namespace Autodesk.Revit.UI
{
    public enum PostableCommand { Location = 33117 }

    public partial class RevitCommandId
    {
        /// <summary>The id of a postable built-in command (the names in BuiltInNames: "ID_" and the command in capitals); null when the host has none.</summary>
        public static RevitCommandId LookupPostableCommandId(PostableCommand postableCommand) => LookupCommandId("ID_" + postableCommand.ToString().ToUpperInvariant());
    }

    public partial class TaskDialog
    {
        /// <summary>Offers "do not show again" with the given id and text; the stand-in remembers no answer, so the dialog always shows.</summary>
        public void EnableDoNotShowAgain(string id, bool enable, string text) { }
    }

    public static partial class ElemAttribDialogUtil
    {
        /// <summary>The host's energy settings dialog: told on the console, closed unchanged.</summary>
        public static void ShowEnergyDataSettingsDialog(DB.Document document, bool isInCreateEnergyModelMode)
            => Console.WriteLine("[Dialog] energy settings of " + document.Title);
    }
}
