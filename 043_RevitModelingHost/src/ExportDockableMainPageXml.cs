/*
 * Revit external command that writes the data behind the dockable main page to an XML file chosen
 * by the user. It reads the page's view model and picks what to export from the page or panel that
 * is current: the drawing lists on the drawing selection page, the line collection on the line
 * selection panel, or the parts list on the parts list panel. Each branch proposes a file name
 * built from the project, drawing and line names, shows a save dialog and serializes the matching
 * exporter collection with XmlSerializer. Nothing is written when none of these is current or the
 * dialog is cancelled.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using PnIDModeler.ViewModels;

namespace RevitModelingHost
{
    [Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class ExportDockableMainPageXml : Autodesk.Revit.UI.IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {

            // When the page is null the command does nothing and still reports success.
            ESWMainPage mainPage = PnIDInterop.DockableMainWindow.DockableMainPage;
            if (mainPage != null)
            {
                ESWViewModel viewModel = mainPage.DataContext as ESWViewModel;
                if (viewModel != null)
                {
                    DrawingSelectionViewModel drawingSelectionViewModel = viewModel.CurrentPage as DrawingSelectionViewModel;
                    if (drawingSelectionViewModel != null)
                    {
                        // The project name alone forms the default name, e.g. project "Plant"
                        // gives "Plant.xml"; the user may replace it in the dialog.
                        string defaultExportFileName = drawingSelectionViewModel.ProjectName + ".xml";
                        SaveFileDialog saveDialog = new SaveFileDialog();
                        saveDialog.Filter = "XML files(*.xml)|*.xml|All files(*.*)|*.*";
                        saveDialog.FileName = defaultExportFileName;
                        // Cancelling skips the export; on OK the chosen path in FileName replaces
                        // the proposed name.
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                        {
                            defaultExportFileName = saveDialog.FileName;

                            // Both serializers are built here because the search branch writes
                            // drawings and lines into the same file.
                            XmlSerializer drawingXmlSerializer = new XmlSerializer(typeof(ObservableCollection<DrawingInfoViewModelExporter>));
                            XmlSerializer lineXmlSerializer = new XmlSerializer(typeof(ObservableCollection<LineInfoViewModelExporter>));
                            // FileMode.Create truncates any existing file at the path, so an
                            // earlier export there is overwritten.
                            Stream fileStream = new FileStream(defaultExportFileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                            // With no search text the whole drawing list is exported. With a
                            // search, the filtered drawings and the matching lines are both
                            // written, under one root element.
                            if (string.IsNullOrEmpty(SearchText.getSearchText()))
                            {
                                // DrawingsListExporter is serialized straight to the stream, so
                                // its collection element is the document root.
                                drawingXmlSerializer.Serialize(fileStream, drawingSelectionViewModel.DrawingsListExporter);
                            }
                            else
                            {
                                // Both lists are written through one writer inside a common root
                                // element, so the file stays a single XML document.
                                XmlWriter xmlWriter = XmlWriter.Create(fileStream, new XmlWriterSettings { Indent = true });
                                xmlWriter.WriteStartElement("DrawingSelection");
                                drawingXmlSerializer.Serialize(xmlWriter, drawingSelectionViewModel.DrawingCollectionExporter);
                                lineXmlSerializer.Serialize(xmlWriter, drawingSelectionViewModel.LineCollectionExporter);
                                xmlWriter.WriteEndElement();
                                // Flush moves the writer's buffered output into the file stream,
                                // which has to happen before the stream is closed below, or the
                                // end of the document could be missing.
                                xmlWriter.Flush();

                            }
                            // Closing the stream completes the file in both branches.
                            fileStream.Close();
                        }
                    }
                    else
                    {
                        // Off the drawing selection page, the viewer panel page holds a current
                        // panel, which is checked for the line selection and then the parts list.
                        ViewerPanelViewModel viewerPanelViewModel = viewModel.CurrentPage as ViewerPanelViewModel;
                        if (viewerPanelViewModel != null)
                        {
                            LineSelectionViewModel lineSelectionViewModel = viewerPanelViewModel.CurrentPanel as LineSelectionViewModel;
                            if (lineSelectionViewModel != null)
                            {
                                // The default name joins project and selected drawing, e.g.
                                // "Plant" and "D-101" give "Plant-D-101.xml"; this requires
                                // SelectedDrawing to be set.
                                string defaultExportFileName = lineSelectionViewModel.ProjectName + "-" + lineSelectionViewModel.SelectedDrawing.DrawingName + ".xml";
                                SaveFileDialog saveDialog = new SaveFileDialog();
                                saveDialog.Filter = "XML files(*.xml)|*.xml|All files(*.*)|*.*";
                                saveDialog.FileName = defaultExportFileName;
                                if (saveDialog.ShowDialog() == DialogResult.OK)
                                {
                                    defaultExportFileName = saveDialog.FileName;

                                    XmlSerializer lineXmlSerializer = new XmlSerializer(typeof(ObservableCollection<LineInfoViewModelExporter>));
                                    Stream fileStream = new FileStream(defaultExportFileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                                    // Only the line collection exporter is written, as the root
                                    // element of the file.
                                    lineXmlSerializer.Serialize(fileStream, lineSelectionViewModel.LineCollectionExporter);
                                    fileStream.Close();
                                }
                            }
                            else
                            {
                                // Any other panel type leaves this branch without exporting.
                                PartsListViewModel partsListViewModel = viewerPanelViewModel.CurrentPanel as PartsListViewModel;
                                if (partsListViewModel != null)
                                {
                                    // The selected line tag is added, e.g. "Plant-D-101-L1.xml";
                                    // both SelectedDrawing and SelectedLine must be set.
                                    string defaultExportFileName = partsListViewModel.ProjectName + "-" + partsListViewModel.SelectedDrawing.DrawingName + "-" + partsListViewModel.SelectedLine.LineTag + ".xml";
                                    SaveFileDialog saveDialog = new SaveFileDialog();
                                    saveDialog.Filter = "XML files(*.xml)|*.xml|All files(*.*)|*.*";
                                    saveDialog.FileName = defaultExportFileName;
                                    if (saveDialog.ShowDialog() == DialogResult.OK)
                                    {
                                        defaultExportFileName = saveDialog.FileName;

                                        XmlSerializer partsXmlSerializer = new XmlSerializer(typeof(ObservableCollection<PartInfoViewModelExporter>));
                                        Stream fileStream = new FileStream(defaultExportFileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                                        // The parts exporter collection becomes the root element
                                        // of the file.
                                        partsXmlSerializer.Serialize(fileStream, partsListViewModel.PartsListExporter);
                                        fileStream.Close();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Success is reported on every path, including cancellation and the cases with nothing
            // to export.
            return Result.Succeeded;
        }
    }

}
