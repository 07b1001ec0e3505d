using System;
using System.Runtime.InteropServices;

namespace Autodesk.SteelConnectionsDB.Utils
{
    /// <summary>
    /// An unmanaged buffer handed to the host's steel services, which fill it or read it. It is
    /// freed on Dispose.
    /// </summary>
    internal class MarshalBufferManager : IDisposable
    {
        public MarshalBufferManager(int bufferSize)
        {
            BufferSize = bufferSize;
            Buffer = bufferSize > 0 ? Marshal.AllocHGlobal(bufferSize) : IntPtr.Zero;
        }

        public MarshalBufferManager(byte[] data) : this(data?.Length ?? 0)
        {
            if (BufferSize > 0)
                Marshal.Copy(data, 0, Buffer, BufferSize);
        }

        public IntPtr Buffer { get; private set; }
        public int BufferSize { get; private set; }

        public byte[] GetBytes() => Buffer2Bytes(Buffer, BufferSize);

        public void Dispose()
        {
            Free(Buffer);
            Buffer = IntPtr.Zero;
            BufferSize = 0;
        }

        public static void Free(IntPtr buffer)
        {
            if (buffer != IntPtr.Zero)
                Marshal.FreeHGlobal(buffer);
        }

        public static IntPtr Bytes2Buffer(byte[] binaryData)
        {
            if (binaryData == null || binaryData.Length == 0)
                return IntPtr.Zero;
            IntPtr buffer = Marshal.AllocHGlobal(binaryData.Length);
            Marshal.Copy(binaryData, 0, buffer, binaryData.Length);
            return buffer;
        }

        public static byte[] Buffer2Bytes(IntPtr buffer, int size)
        {
            var bytes = new byte[Math.Max(0, size)];
            if (buffer != IntPtr.Zero && size > 0)
                Marshal.Copy(buffer, bytes, 0, size);
            return bytes;
        }
    }

    /// <summary>A file path whose file is deleted when the object is disposed.</summary>
    internal class TemporaryFile : IDisposable
    {
        public TemporaryFile(string filePath) { FilePath = filePath; }

        public string FilePath { get; }

        public void Dispose()
        {
            try
            {
                if (!string.IsNullOrEmpty(FilePath) && System.IO.File.Exists(FilePath))
                    System.IO.File.Delete(FilePath);
            }
            catch (System.IO.IOException) { }
            catch (UnauthorizedAccessException) { }
        }
    }

    /// <summary>The application the add-in was started with, and the journal and debug switches it offers.</summary>
    internal static class ApplicationUtilities
    {
        public static Autodesk.Revit.ApplicationServices.ControlledApplication App { get; set; }

        public static void WriteJournalComment(string comment) => WriteJournalComment(comment, false);

        /// <summary>Writes to the host journal; without an application there is no journal to write.</summary>
        public static void WriteJournalComment(string comment, bool blocked)
        {
            App?.WriteJournalComment(comment, blocked);
        }

        /// <summary>A debug switch is on when the environment variable of that name is "1" or "true".</summary>
        public static bool IsDebugModeEnabled(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }
    }

    internal static class Utils
    {
        /// <summary>Two directions are the same when they are equal within the host's tolerance.</summary>
        public static bool IsXYZSame(Autodesk.Revit.DB.XYZ first, Autodesk.Revit.DB.XYZ second)
        {
            return first != null && second != null && first.IsAlmostEqualTo(second);
        }
    }
}
