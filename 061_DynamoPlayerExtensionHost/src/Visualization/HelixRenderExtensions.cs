/*
 * Packs Helix vector and color collections into Base64 strings of raw binary values. Each method
 * writes elements in collection order through a BinaryWriter into a memory stream, then encodes
 * the whole buffer. An empty collection gives an empty string.
 */
using System;
using System.IO;
using HelixToolkit.Wpf.SharpDX;

namespace DynamoPlayerExtension.Host.Visualization
{
    internal static class HelixRenderExtensions
    {
        public static String EncodedArray(this Vector2Collection collection)
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter binaryWriter = new BinaryWriter(ms))
            {
                foreach (var vector2 in collection)
                {
                    binaryWriter.Write(vector2.X);
                    binaryWriter.Write(vector2.Y);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }
        /// <summary>
        /// Each vector becomes 12 bytes with axes reordered to (X, -Z, Y). For example, (1, 2, 3)
        /// is written as 1, -3, 2.
        /// </summary>
        public static String EncodedArrayWithYZCorrection(this Vector3Collection collection)
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter binaryWriter = new BinaryWriter(ms))
            {
                foreach (var vector3 in collection)
                {
                    binaryWriter.Write(vector3.X);
                    binaryWriter.Write(-vector3.Z);
                    binaryWriter.Write(vector3.Y);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }
        /// <summary>
        /// Each channel is scaled to 0..255 and stored as one byte, so 4 bytes per color.
        /// Convert.ToByte rounds, so 0.5 becomes 127.5 and then 128. It throws OverflowException
        /// for channels outside roughly 0..1.
        /// </summary>
        public static String EncodedArray(this Color4Collection collection)
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter binaryWriter = new BinaryWriter(ms))
            {
                foreach (var color in collection)
                {
                    binaryWriter.Write(Convert.ToByte(color.Red * 255));
                    binaryWriter.Write(Convert.ToByte(color.Green * 255));
                    binaryWriter.Write(Convert.ToByte(color.Blue * 255));
                    binaryWriter.Write(Convert.ToByte(color.Alpha * 255));
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
