// Stand-in for the host API's translation service to the maker's exchange formats (the ATF translation
// service id, IATFTranslationServer, ATFTranslationServiceData) and its export options (ATFBaseExportOptions,
// STLExportOptions, OBJExportOptions, FDXBaseExportOptions, ExportUnit, FDXLogVerbosity). The host asks the
// active server of the service to translate a document to an output file (part 059 is that server).
using System;

namespace Autodesk.Revit.DB
{
    public enum ExportUnit { Default = 0, Inch = 1, Foot = 2, Millimeter = 3, Centimeter = 4, Meter = 5 }

    public enum FDXLogVerbosity { None = 0, Error = 1, Warning = 2, Info = 3, Verbose = 4 }

    /// <summary>Options of a translation; geometry is exported unless turned off.</summary>
    public partial class ATFBaseExportOptions
    {
        public bool ShouldExportGeometry { get; set; } = true;
        public ExportUnit TargetUnit { get; set; } = ExportUnit.Default;
    }

    public partial class STLExportOptions : ATFBaseExportOptions { }

    public partial class OBJExportOptions : ATFBaseExportOptions { }

    /// <summary>Options of a translation to the data exchange format: a full export, or an update of an earlier one.</summary>
    public partial class FDXBaseExportOptions : ATFBaseExportOptions
    {
        public bool IsIncrementalExport { get; set; }
        public FDXLogVerbosity LogVerbosity { get; set; } = FDXLogVerbosity.Error;
    }
}

namespace Autodesk.Revit.DB.ExternalService
{
    public partial class ExternalServices
    {
        public static partial class BuiltInExternalServices
        {
            public static readonly ExternalServiceId ATFTranslationService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-000000000059"), "ATFTranslationService", false);
        }
    }

    /// <summary>What the host hands the translation server: the document, the output file and the options (may be null).</summary>
    public partial class ATFTranslationServiceData
    {
        public ATFTranslationServiceData(Document document, string outputLocation, ATFBaseExportOptions exportOptions)
        {
            DocumentToTranslate = document;
            OutputLocation = outputLocation;
            ExportOptions = exportOptions;
        }

        public Document DocumentToTranslate { get; }
        public string OutputLocation { get; }
        public ATFBaseExportOptions ExportOptions { get; }
    }

    public interface IATFTranslationServer : IExternalServer
    {
        bool Translate(ATFTranslationServiceData data);
    }
}
