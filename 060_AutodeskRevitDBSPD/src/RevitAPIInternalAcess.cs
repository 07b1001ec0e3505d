using System;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Visual;

namespace Autodesk.Revit.DB.SPD
{
    /// <summary>
    /// This provides some access to internal properties of the Revit structures that are needed by the Revit SPD export process.
    /// </summary>
    public static class RevitAPIInternalAcess
    {

        /// <summary>
        /// Returns unmanaged memory the caller must release with Marshal.FreeHGlobal, or
        /// IntPtr.Zero with size 0 when nothing was copied.
        /// </summary>
        public static IntPtr GetPropertyBlobBuffer(Autodesk.Revit.DB.Visual.Asset pAsset, out int blobBufferSize)
        {
            if (pAsset.AssetType != AssetType.Appearance)
            {
                blobBufferSize = 0;
                return IntPtr.Zero;
            }
            int bufferSize = 262144; // initial buffer allocation = 1/4 of a Mb

            IntPtr pInfohData = Marshal.AllocHGlobal(bufferSize);
            // The return value is the size the blob needs; a value above bufferSize means the copy
            // did not fit.
            int extractedBufferSize = AssetUtils.ExtractRPCBlobFromAsset(pAsset, pInfohData, bufferSize);
            // need more bytes
            if (extractedBufferSize > bufferSize)
            {
                bufferSize = extractedBufferSize;
                pInfohData = Marshal.ReAllocHGlobal(pInfohData, (IntPtr)bufferSize);
                // Only one retry is made; if the blob still exceeds the enlarged buffer, the check
                // below frees the memory.
                extractedBufferSize = AssetUtils.ExtractRPCBlobFromAsset(pAsset, pInfohData, bufferSize);
            }
            // Zero means no blob was extracted.
            if (extractedBufferSize == 0 || extractedBufferSize > bufferSize)
            {
                Marshal.FreeHGlobal(pInfohData);
                blobBufferSize = 0;
                return IntPtr.Zero;
            }
            else
            {
                blobBufferSize = extractedBufferSize;
                return pInfohData;
            }
        }

    }
}
