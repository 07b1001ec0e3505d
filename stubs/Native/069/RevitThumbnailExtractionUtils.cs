// Stands in for the native half of part 069's RevitThumbnailExtractionUtils: reading the preview
// image stored in a model file. The stand-in model file stores no preview (see ATL.CImage), so no
// image is written and the caller falls back to exporting a view.
using System.IO;

namespace ExtractorToolkitInterop
{
    public partial class RevitThumbnailExtractionUtils
    {
        public static void ExtractThumbnailFromRvtFile(string rvtFilePath, string outputImagePath)
        {
            if (!File.Exists(rvtFilePath)) throw new FileNotFoundException("The model file does not exist.", rvtFilePath);
            var image = new ATL.CImage();
            if (image.Hbitmap() == System.IntPtr.Zero) return;
        }
    }
}
