/*
 * Helpers shared by the export commands. ExportUIImage renders a WPF element into a bitmap at the
 * monitor's device scale, then asks for a path and encodes the bitmap in the format given by the
 * chosen extension. GetDefaultExportFileName walks the dockable main page's view model to build a
 * base name from the project and, when the viewer panel is current, from the selected drawing and
 * line. Callers append their own suffix and extension.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.IO;
using PnIDModeler.ViewModels;
using System.Windows.Forms;

namespace RevitModelingHost
{
    public class ExportUtil
    {
        public static void ExportUIImage(System.Windows.FrameworkElement frameworkElement, string defaultImageFileName)
        {
            if (frameworkElement != null)
            {
                // TransformToDevice maps device-independent units to device pixels: M11 and M22
                // are the horizontal and vertical scale, 1.0 at 96 DPI and 1.5 at 144 DPI. The
                // element must be shown in a window for FromVisual to find a presentation source.
                var dpiScaleX= PresentationSource.FromVisual(frameworkElement).CompositionTarget.TransformToDevice;
                // Actual sizes are scaled to device pixels and truncated to whole pixels. An element that
                // has not been laid out has size 0, which RenderTargetBitmap rejects.
                int intHeight = (int)(frameworkElement.ActualHeight * dpiScaleX.M22);
                int intWidth = (int)(frameworkElement.ActualWidth * dpiScaleX.M11);
                // The bitmap DPI follows the same scale so the image maps back to the element's
                // layout size. For example, a 400×300 element at scale 1.5 gives a 600×450 bitmap
                // at 144 DPI.
                double dpiX = dpiScaleX.M11 * 96;
                double dpiY = dpiScaleX.M22 * 96;
                RenderTargetBitmap renderTarget = new RenderTargetBitmap(intWidth, intHeight, dpiX, dpiY, PixelFormats.Pbgra32);
                // The element is rendered before the dialog opens, so the image shows its state at
                // the moment the command ran.
                renderTarget.Render(frameworkElement);
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Filter = "Image files (*.png;*.gif;*.jpg)|*.png;*.gif;*.jpg|All files (*.*)|*.*";
                saveDialog.FileName = defaultImageFileName;
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = saveDialog.FileName;
                    // The extension is lowered so ".PNG" and ".png" pick the same encoder.
                    string ext=Path.GetExtension(filePath).ToLower();
                    BitmapEncoder encoder;
                    switch (ext)
                    {
                        case ".gif":
                            encoder = new GifBitmapEncoder();
                            break;
                        case ".png":
                            encoder = new PngBitmapEncoder();
                            break;
                        case ".jpg":
                            encoder = new JpegBitmapEncoder();
                            break;
                        // Any other extension, including none, still gets PNG data, while the file
                        // keeps the name the user typed.
                        default:
                            encoder = new PngBitmapEncoder();
                            break;
                    }
                    encoder.Frames.Add(BitmapFrame.Create(renderTarget));
                    // File.Create overwrites an existing file, and the using block closes the
                    // stream even if encoding throws.
                    using (System.IO.Stream stm = System.IO.File.Create(filePath))
                    {
                        encoder.Save(stm);
                    }
                }
            }
        }

        public static string GetDefaultExportFileName()
        {
            // Empty is returned when the main page or its view model is missing; callers take that
            // as the cue to use their fixed names.
            string defaultFileName = "";
            ESWMainPage mainPage = PnIDInterop.DockableMainWindow.DockableMainPage;
            if (mainPage != null)
            {
                ESWViewModel viewModel = mainPage.DataContext as ESWViewModel;
                if (viewModel != null)
                {
                    // The project name stays the result on the drawing selection page and on any
                    // panel other than the two checked below.
                    defaultFileName = viewModel.ProjectName;
                    DrawingSelectionViewModel drawingSelectionViewModel = viewModel.CurrentPage as DrawingSelectionViewModel;
                    if (drawingSelectionViewModel == null)
                    {
                        ViewerPanelViewModel viewerPanelViewModel = viewModel.CurrentPage as ViewerPanelViewModel;
                        if (viewerPanelViewModel != null)
                        {
                            LineSelectionViewModel lineSelectionViewModel = viewerPanelViewModel.CurrentPanel as LineSelectionViewModel;
                            if (lineSelectionViewModel != null)
                            {
                                // For example, project "Plant" with drawing "D-101" gives
                                // "Plant-D-101"; the selected drawing must be set.
                                defaultFileName = lineSelectionViewModel.ProjectName + "-" + lineSelectionViewModel.SelectedDrawing.DrawingName;
                            }
                            else
                            {
                                PartsListViewModel partsListViewModel = viewerPanelViewModel.CurrentPanel as PartsListViewModel;
                                if (partsListViewModel != null)
                                {
                                    // The line tag is appended as well, giving e.g.
                                    // "Plant-D-101-L1"; both the selected drawing and the selected
                                    // line must be set.
                                    defaultFileName = partsListViewModel.ProjectName + "-" + partsListViewModel.SelectedDrawing.DrawingName + "-" + partsListViewModel.SelectedLine.LineTag;
                                }
                            }
                        }
                    }
                }
            }
            return defaultFileName;
        }
    }

}
