/*
 * Makes PNG thumbnails of views. GenerateThumbnail has the host export a 400-pixel image next to
 * the view's output file, then ResizeThumbnail draws it onto white squares of 100, 200 and 400
 * pixels, each saved as its own file. The view's ThumbnailFile is set only when the host actually
 * wrote the image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.RevitExtractor.Task;
using ExtractorToolkitInterop;

namespace Autodesk.RevitExtractor
{
    /// <summary>
    /// Thumbnails of the exported views and of the model: a PNG image of the view exported by the
    /// host, resized to the three thumbnail sizes (100, 200 and 400 pixels square).
    /// </summary>
    public static class ThumbnailHelper
    {
        /// <summary>
        /// The square sizes of the resized copies; the largest matches the export's PixelSize.
        /// </summary>
        private static readonly int[] Sizes = { 100, 200, 400 };
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ThumbnailHelper));

        public static ImageExportOptions GetImageExportOptions()
        {
            var options = new ImageExportOptions
            {
                ZoomType = ZoomFitType.FitToPage,
                PixelSize = 400,
                ImageResolution = ImageResolution.DPI_72,
                HLRandWFViewsFileType = ImageFileType.PNG,
                ShadowViewsFileType = ImageFileType.PNG,
                ExportRange = ExportRange.SetOfViews,
            };
            return options;
        }

        /// <summary>Exports the view's image beside its output file and records the thumbnail.</summary>
        public static void GenerateThumbnail(GeometryNodeInformation viewInfo, AbstractTask task)
        {
            // Views with no output path get no thumbnail.
            if (viewInfo == null || string.IsNullOrEmpty(viewInfo.FilePath)) return;
            string folder = Path.GetDirectoryName(viewInfo.FilePath);
            // For example ".../Sheet_ A101.pdf" gives ".../Sheet_ A101.png".
            string imagePath = Path.Combine(folder, Path.GetFileNameWithoutExtension(viewInfo.FilePath) + ".png");
            using (var options = GetImageExportOptions())
            {
                options.FilePath = imagePath;
                options.SetViewsAndSheets(new List<ElementId> { new ElementId(viewInfo.Id) });
                task.Context.Document.ExportImage(options);
            }
            // If the host wrote no image, ThumbnailFile is left unchanged.
            if (!File.Exists(imagePath)) return;
            // Resize failures are only logged, so ThumbnailFile is set even if some resized copies
            // are missing.
            ResizeThumbnail(imagePath);
            viewInfo.ThumbnailFile = imagePath;
        }

        /// <summary>Writes &lt;name&gt;_100.png, _200.png and _400.png beside the image.</summary>
        public static void ResizeThumbnail(string imagePath)
        {
            try
            {
                using (var image = System.Drawing.Image.FromFile(imagePath))
                {
                    foreach (int size in Sizes)
                    {
                        // For example "Plan.png" gives "Plan_100.png", "Plan_200.png" and
                        // "Plan_400.png".
                        string target = Path.Combine(Path.GetDirectoryName(imagePath), Path.GetFileNameWithoutExtension(imagePath) + "_" + size + ".png");
                        using (var bitmap = new Bitmap(size, size))
                        using (var g = Graphics.FromImage(bitmap))
                        {
                            // White fills the bands that are left where the aspect ratio differs
                            // from the square.
                            g.Clear(System.Drawing.Color.White);
                            // With a 400x300 image and size 100, scale is min(0.25, 0.333) = 0.25,
                            // giving 100x75 drawn at offset (0, 12).
                            double scale = Math.Min((double)size / image.Width, (double)size / image.Height);
                            int w = (int)(image.Width * scale), h = (int)(image.Height * scale);
                            g.DrawImage(image, (size - w) / 2, (size - h) / 2, w, h);
                            bitmap.Save(target, ImageFormat.Png);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged as a warning and not rethrown.
                Log.Warn("Can't resize the thumbnail " + imagePath, ex);
            }
        }
    }
}
