/*
 * Bridges unmanaged callers to .NET streams and GDI+ images. Stream wraps a raw byte buffer in a
 * MemoryStream handed out as a COM IUnknown pointer, and reads it back by copying into a caller's
 * buffer. Image turns a project file's embedded preview into a PNG buffer in unmanaged memory,
 * saves resized PNG thumbnails to disk, and flattens an image into raw pixel chars at a fixed
 * width. ConvertFileToImage ends in GdipImageToPngBuffer, and SaveImageToLocation relies on
 * ComputeBoundingBox for aspect-preserving placement; WIDTH is the only shared state.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace ExtractorToolkitInterop
{
    public class Stream
    {
        /// <summary>
        /// Copies size bytes from data into a new MemoryStream and returns the stream as an
        /// IUnknown pointer; a null or zero data pointer gives an empty stream. The position is
        /// left after the written bytes, so readers must set it first, as ReadStreamBytes does.
        /// </summary>
        public static GlobalPointer CreateMemoryStream(GlobalPointer data, uint size)
        {
            // A size above int.MaxValue wraps to a negative count here, and the MemoryStream
            // constructor then throws.
            int countInBytes = (int)size;
            GlobalPointer returnStream;
            System.IO.MemoryStream memStream = new System.IO.MemoryStream(countInBytes);

            Byte[] byteData = new Byte[countInBytes];
            if (data != null && data.Ptr != IntPtr.Zero)
            {
                Marshal.Copy(data.Ptr, byteData, 0, countInBytes);
                memStream.Write(byteData, 0, countInBytes);
            }
            memStream.Flush();

            // GetIUnknownForObject adds a COM reference that the returned pointer carries, and
            // that reference keeps the stream alive.
            returnStream = new GlobalPointer(Marshal.GetIUnknownForObject(memStream));
            return returnStream;
        }
        /// <summary>
        /// Recovers the stream from a pointer made by CreateMemoryStream, reads up to bytesToRead
        /// bytes starting at offset seek, copies them into result and returns the count. Example: a
        /// 10-byte stream with seek 8 and bytesToRead 5 copies 2 bytes and returns 2; a seek at or
        /// past the end returns 0.
        /// </summary>
        public static UInt32 ReadStreamBytes(GlobalPointer streamPtr, GlobalPointer result, UInt32 bytesToRead, UInt32 seek)
        {
            System.IO.MemoryStream memStream = null;

            if (streamPtr != null && streamPtr.NonNull())
            {
                // The as cast gives null for any object that is not a MemoryStream, and then 0 is
                // returned without touching result.
                memStream = Marshal.GetObjectForIUnknown(streamPtr.Ptr) as System.IO.MemoryStream;
            }

            Byte[] data = new Byte[bytesToRead];
            UInt32 bytesRead = 0;
            if (memStream != null)
            {
                memStream.Position = seek;
                bytesRead = (uint)memStream.Read(data, 0, (int)bytesToRead);
            }
            else
            {
                return 0;
            }

            int bufferLength, destIndex, byteRead;
            bufferLength = destIndex = 0;
            byteRead = (int)bytesRead;

            // result must point at writable memory of at least bytesRead bytes; bufferLength and
            // destIndex advance together, so byte i lands at offset i.
            while (byteRead > 0)
            {
                Marshal.WriteByte(result.Ptr, destIndex, data[bufferLength]);

                bufferLength++;
                destIndex++;
                byteRead--;
            }

            return bytesRead;
        }
    }

    // Functions relating to Image operations
    public partial class Image
    {
        /// <summary>
        /// Target width handed to GeneratePreviewAtWidth before the pixel bytes are extracted.
        /// </summary>
        static int WIDTH = 512;

        //! Given a file path know to contain Revit data, returns data able to be treated as a preview image.
        public static GlobalPointer ConvertFileToImage(string filePath)
        {
            ATL.CImage imageResult;
            IntPtr imageAddress;
            System.Drawing.Image bitmap;

            // The steps must run in this order: extractPreviewFromRvtFile fills the CImage, its
            // HBITMAP becomes a GDI+ bitmap, and that bitmap is encoded as PNG into unmanaged
            // memory.
            imageResult = new ATL.CImage();
            extractPreviewFromRvtFile(filePath, imageResult);

            imageAddress = imageResult.Hbitmap();

            bitmap = System.Drawing.Bitmap.FromHbitmap(imageAddress);

            return GdipImageToPngBuffer(bitmap);
        }

        //! Utility function for saving an Image to file
        public static bool SaveImageToLocation(System.Drawing.Image image, string address, bool aspectRatio, int width, int height, bool highQuality, bool overWrite)
        {
            bool returnResult = false;
            // Any extension on address is replaced, so the existence check, the delete and the
            // save all use the .png path.
            string saveAddress = Path.ChangeExtension(address, ".png");
            Bitmap thumbnail;
            System.Drawing.Point topLeft;
            System.Drawing.Point bottomRight;

            // With overWrite false, an existing file ends the call with an exception. Otherwise
            // the delete below is attempted, and a failure there is only logged before the save
            // goes ahead.
            if (!overWrite && FileUtilities.FileExists(saveAddress))
            {
                throw new System.Exception("Could not take a thumbnail of file, thumbnail of same name already exists");
            }

            // First try to delete the preexisting thumbnail, if it exists
            try
            {
                if (FileUtilities.FileExists(saveAddress))
                    FileUtilities.DeleteFile(saveAddress);  
            }
            catch(System.Exception e)
            {
                Logger.WriteMessage(Logger.LogLevel.error, "Attempted and failed to delete possibly existing thumbnail image of: " + saveAddress + ".");
            }
            
            if (aspectRatio)
            {
                // The image keeps its proportions and is centred inside a width by height bitmap,
                // in the box that ComputeBoundingBox returns.
                ComputeBoundingBox(image.Width, image.Height, width, height, out topLeft, out bottomRight);

                thumbnail = new Bitmap(width, height);

                using (Graphics graphic = Graphics.FromImage(thumbnail))
                {
                    if (highQuality)
                    {
                        graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        graphic.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                        graphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    }
                    else
                    {
                        graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
                        graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
                        graphic.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Default;
                        graphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.Default;
                    }
                    graphic.FillRectangle(Brushes.Transparent, topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y);
                    // The draw size is the box extent; for example, the box (0,64)-(256,192) draws
                    // a 256x128 image starting at y 64.
                    graphic.DrawImage(image, topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
                }
            }
            else
            {
                // Without aspectRatio the image is stretched to exactly width by height.
                System.Drawing.Image thumb = image.GetThumbnailImage(width, height, null, IntPtr.Zero);
                thumbnail = new Bitmap(thumb);
            }

            if (thumbnail != null)
            {
                thumbnail.Save(saveAddress, ImageFormat.Png);
                returnResult = true;
            }

            return returnResult;
        }

        //! Utility function for converting when assigning a preview given Urn to an array of Chars
        public static char[] GdipImageToCharArr(System.Drawing.Image image)
        {
            int width, height, stride, imgSize;
            char[] byteData;
            System.Drawing.Bitmap tempBitmap;
            System.Drawing.Bitmap bitmap;

            if (image == null)
                return null;

            // Redrawing onto a 24bpp bitmap gives a pixel format with three bytes per pixel and no
            // alpha channel.
            tempBitmap = new System.Drawing.Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);

            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(tempBitmap);
            g.FillRectangle(new SolidBrush(System.Drawing.Color.Transparent), 0, 0, image.Width, image.Height);
            g.DrawImage(image, 0, 0);

            bitmap = GeneratePreviewAtWidth(tempBitmap, WIDTH);

            if (bitmap == null)
                return null;

            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, bitmap.PixelFormat);

            width = bitmapData.Width;
            height = bitmapData.Height;
            stride = bitmapData.Stride;
            // imgSize counts three bytes for each pixel of width times height, and that many bytes
            // are copied from Scan0 in one block. For example, 512x300 gives 460800 chars, each
            // holding a value from 0 to 255.
            imgSize = width * height * 3;

            byte[] pixelBytes = new byte[imgSize];

            // Each pixel byte is read once from Scan0 and widened to one char.
            Marshal.Copy(bitmapData.Scan0, pixelBytes, 0, imgSize);
            byteData = Array.ConvertAll(pixelBytes, b => (char)b);
            return byteData;
        }

        //! Utility function for converting GdipImage to a globally created png buffer
        public static GlobalPointer GdipImageToPngBuffer(System.Drawing.Image image)
        {
            MemoryStream outMemStream;
            IntPtr pngAddress;
            GlobalPointer returnData;
            Byte[] byteData;
            int imgSize;

            // A null image yields a GlobalPointer to zero rather than a null reference, so callers
            // test the pointer.
            if (image == null)
                return new GlobalPointer(IntPtr.Zero);

            outMemStream = new MemoryStream();
            image.Save(outMemStream, System.Drawing.Imaging.ImageFormat.Png);
            // A COM reference to the stream is taken here and released once it has been checked.
            pngAddress = Marshal.GetIUnknownForObject(outMemStream);

            if (outMemStream == null || pngAddress == null)
                return new GlobalPointer(IntPtr.Zero);

            Marshal.Release(pngAddress);

            outMemStream.Flush();

            // imgSize is sizeof(char), which is 2, times the PNG length, so the buffer is twice
            // the encoded size and only the first Length bytes are filled. For example, a
            // 1000-byte PNG gets 2000 bytes allocated and 1000 copied.
            imgSize = sizeof(char) * (int)outMemStream.Length;

            byteData = outMemStream.ToArray();

            // AllocHGlobal memory is outside the garbage collector and must be freed with
            // FreeHGlobal by whoever holds the pointer.
            returnData = new GlobalPointer(Marshal.AllocHGlobal((int)imgSize), imgSize);

            Marshal.Copy(byteData, 0, returnData.Ptr, (int)outMemStream.Length);

            return returnData;
        }

        //! Compute the bounding box; assumes image is centered.
        private static void ComputeBoundingBox(int originalWidth, int originalHeight, int thumbnailWidth, int thumbnailHeight, out System.Drawing.Point topLeft, out System.Drawing.Point bottomRight)
        {
            int delta;
            // Each factor is the number of source pixels per thumbnail pixel on that axis; the
            // larger factor sets the scale so the whole image fits.
            float widthFactor = (float)originalWidth / (float)thumbnailWidth;
            float heightFactor = (float)originalHeight / (float)thumbnailHeight;

            if (widthFactor >= heightFactor)
            {
                // Example: 1024x512 into 256x256 gives factors 4 and 2, a scaled height of 128 and
                // a delta of 64, so the box is (0,64)-(256,192).
                delta = (int)((thumbnailHeight - (originalHeight / widthFactor)) / 2);
                topLeft = new System.Drawing.Point(0, delta);
                bottomRight = new System.Drawing.Point(thumbnailWidth, thumbnailHeight - delta);
            }
            else
            {
                // Example: 512x1024 into 256x256 gives factors 2 and 4, a scaled width of 128 and
                // a delta of 64, so the box is (64,0)-(192,256). The int cast drops fractions, so
                // a leftover of 0.5 becomes 0.
                delta = (int)((thumbnailWidth - (originalWidth / heightFactor)) / 2);
                topLeft = new System.Drawing.Point(delta, 0);
                bottomRight = new System.Drawing.Point(thumbnailWidth - delta, thumbnailHeight);
            }
        }
    }
}
