// Stand-in for the host API members the extractor client uses: the project information element
// (Autodesk.Revit.DB.ProjectInfo, Document.ProjectInformation), view sheet sets, viewports, phase
// filters, link types, template views, the print settings' raster quality and the 2D/image export
// options (DWFXExportOptions, PDFExportOptions with its parameters provider, ImageExportOptions)
// with the exports that write their files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Autodesk.Revit.DB
{
    public partial class ViewSheetSet : Element
    {
        public ViewSet Views { get; } = new ViewSet();
    }

    public partial class Viewport : Element
    {
        internal Viewport(Document document, ElementId id, Category category) : base(document, id, category) { }
        public ElementId ViewId => long.TryParse(GetValue("View"), out long id) ? new ElementId(id) : ElementId.InvalidElementId;
        public ElementId SheetId => long.TryParse(GetValue("Sheet"), out long id) ? new ElementId(id) : ElementId.InvalidElementId;
    }

    public partial class PhaseFilter : Element
    {
        internal PhaseFilter(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public partial class RevitLinkType : ElementType
    {
        internal RevitLinkType(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public enum RasterQualityType { Low = 0, Medium = 1, High = 2, Presentation = 3 }

    public partial class PrintParameters
    {
        public RasterQualityType RasterQuality { get; set; } = RasterQualityType.High;
    }

    public partial class PrintSetting
    {
        public PrintParameters PrintParameters { get; } = new PrintParameters();
    }

    public partial class PrintSetup
    {
        public PrintSetting CurrentPrintSetting { get; } = new PrintSetting();
    }

    public partial class PrintManager
    {
        public PrintSetup PrintSetup { get; } = new PrintSetup();
    }

    public partial class Document
    {
        private PrintManager m_printManager;
        public PrintManager PrintManager => m_printManager ?? (m_printManager = new PrintManager());
    }

    public enum DWFImageFormat { Lossless = 0, Lossy = 1 }
    public enum DWFImageQuality { Low = 0, Medium = 1, High = 2, Default = 3 }

    public partial class DWFXExportOptions : IDisposable
    {
        public bool ExportObjectData { get; set; }
        public bool ExportObjectIds { get; set; }
        public bool ExportingAreas { get; set; }
        public bool MergedViews { get; set; }
        public DWFImageFormat ImageFormat { get; set; }
        public DWFImageQuality ImageQuality { get; set; }
        public bool StopOnError { get; set; }
        public bool PortraitLayout { get; set; }
        /// <summary>
        /// Dispose does nothing here, while in Revit it releases the object the API wraps. The same
        /// holds for the other empty Dispose methods of these options.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>The value of a parameter written with an exported PDF view region or element.</summary>
    public partial class PDFParameterDictionary
    {
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();
        public void SetValue(string key, string value) { m_values[key] = value; }
        public string GetValue(string key) => m_values.TryGetValue(key, out string v) ? v : null;
        public IEnumerable<string> Keys => m_values.Keys;
    }

    public partial class PDFParameter
    {
        public PDFParameter(string key, PDFParameterDictionary parameters) { Key = key; Parameters = parameters; }
        public string Key { get; }
        public PDFParameterDictionary Parameters { get; }
    }

    public interface IPDFParametersProvider
    {
        PDFParameter ProvideParameter(Document document, ElementId viewId, int viewRegionIndex, ElementId viewportId, Transform viewRegionTransform);
        PDFParameter ProvideParameter(Document document, ElementId elemId, ElementId linkInstanceId, ElementId viewId);
    }

    public partial class PDFExportOptions : IDisposable
    {
        public string FileName { get; set; }
        public bool Combine { get; set; }
        public IPDFParametersProvider ExportParametersProvider { get; set; }
        public void Dispose() { }
    }

    public enum ZoomFitType { FitToPage = 0, Zoom = 1 }
    public enum ImageResolution { DPI_72 = 0, DPI_150 = 1, DPI_300 = 2, DPI_600 = 3 }
    public enum ImageFileType { BMP = 0, JPEGLossless = 1, PNG = 4 }
    public enum ExportRange { CurrentView = 0, VisibleRegionOfCurrentView = 1, SetOfViews = 2 }

    public partial class ImageExportOptions : IDisposable
    {
        private readonly List<ElementId> m_views = new List<ElementId>();
        public string FilePath { get; set; }
        public ZoomFitType ZoomType { get; set; }
        public int PixelSize { get; set; } = 512;
        public ImageResolution ImageResolution { get; set; }
        public ImageFileType HLRandWFViewsFileType { get; set; }
        public ImageFileType ShadowViewsFileType { get; set; }
        public ExportRange ExportRange { get; set; }
        public void SetViewsAndSheets(IList<ElementId> views) { m_views.Clear(); m_views.AddRange(views); }
        public IList<ElementId> GetViewsAndSheets() => new List<ElementId>(m_views);
        public void Dispose() { }
    }

    public partial class Document
    {
        /// <summary>
        /// Writes a PNG image for each view asked for (the stand-in draws nothing: a white square of the
        /// pixel size). One view is written to the file path itself; several get the view's number appended.
        /// </summary>
        public void ExportImage(ImageExportOptions options)
        {
            IList<ElementId> views = options.GetViewsAndSheets();
            for (int i = 0; i < views.Count; i++)
            {
                if (!(GetElement(views[i]) is View)) throw new Exceptions.ArgumentException("The id is no view of the document: " + views[i]);
                string path = views.Count == 1 ? options.FilePath : options.FilePath + (i + 1).ToString(CultureInfo.InvariantCulture);
                string folder = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
                // The zoom type, resolution and file type options are ignored and every file is a
                // PNG, while Revit writes the image format the options choose.
                using (var bitmap = new System.Drawing.Bitmap(options.PixelSize, options.PixelSize))
                using (var g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    g.Clear(System.Drawing.Color.White);
                    bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
        }

        /// <summary>
        /// Writes one PDF per view (options.FileName when one view is asked for, else the view's name),
        /// a page titled with the view's name that lists the elements the view shows with the keys the
        /// parameters provider gives them.
        /// </summary>
        public bool Export(string folder, IList<ElementId> viewIds, PDFExportOptions options)
        {
            Directory.CreateDirectory(folder);
            // The Combine option is ignored here, so each view always gets its own file. Revit
            // with Combine set writes all the views into the one file named by FileName.
            foreach (ElementId viewId in viewIds)
            {
                View view = GetElement(viewId) as View ?? throw new Exceptions.ArgumentException("The id is no view of the document: " + viewId);
                var lines = new List<string> { view.Name };
                foreach (Element e in new FilteredElementCollector(this, viewId).ToElements())
                {
                    PDFParameter p = options.ExportParametersProvider?.ProvideParameter(this, e.Id, ElementId.InvalidElementId, viewId);
                    lines.Add(e.Name + (p == null ? string.Empty : " [" + p.Key + "]"));
                }
                string name = viewIds.Count == 1 && !string.IsNullOrEmpty(options.FileName) ? options.FileName : view.Name;
                File.WriteAllBytes(Path.Combine(folder, name + ".pdf"), PdfOf(lines));
            }
            // Always true in this stub, while Revit's result tells whether the export succeeded.
            return true;
        }

        private static byte[] PdfOf(IList<string> lines)
        {
            var text = new StringBuilder("BT /F1 10 Tf 40 800 Td 12 TL");
            foreach (string line in lines)
                text.Append(" (").Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '");
            text.Append(" ET");
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
