// Stands in for the native types behind part 069 (ExtractorToolkitInterop): the design metadata
// tree of the document structure, the toolkit's logger and the native pointer holder.
namespace autodesk.cloudplatform.designmetadata
{
    public struct DesignMetadata { }
    public struct DesignTreeNode
    {
        public enum MessageType { Info, Warning, Error }
    }
    public struct DesignTreeFolderNode { }
}

namespace std
{
    public struct ce { }
}

namespace autodesk.cloudplatform.core
{
    //! Levels of the toolkit's logger.
    public enum LogLevel { debug, info, warning, error, fatal }

}

namespace ExtractorToolkitInterop
{
    using log4net;
    using CoreLevel = autodesk.cloudplatform.core.LogLevel;

    //! The toolkit's logger, here writing through the log4net logger it wraps.
    public class Logger
    {
        //! Levels of the toolkit's native logger.
        public enum LogLevel { debug, info, warning, error, fatal }

        private static readonly ILog s_native = LogManager.GetLogger("ExtractorToolkit");

        //! The native toolkit's logger.
        public static void WriteMessage(LogLevel level, string message)
        {
            if (level >= LogLevel.error) s_native.Error(message); else s_native.Info(message);
        }

        private readonly ILog _log;
        private CoreLevel _level = CoreLevel.info;
        private int _errors;

        public Logger(ILog log) { _log = log; }

        public CoreLevel GetLevelEnabled() => _level;
        public int GetErrorCount() => _errors;
        public void SetLevelEnabled(CoreLevel lvl) { _level = lvl; }
        public void SetModuleVersion(string version) { _log.Info("Module version " + version); }

        public void WriteMessage(CoreLevel level, string message)
        {
            if (level < _level) return;
            if (level >= CoreLevel.error) _errors++;
            switch (level)
            {
                case CoreLevel.debug: _log.Debug(message); break;
                case CoreLevel.info: _log.Info(message); break;
                case CoreLevel.warning: _log.Warn(message); break;
                case CoreLevel.error: _log.Error(message); break;
                default: _log.Fatal(message); break;
            }
        }

        private static string Format(string function, string format, object[] args) =>
            function + ": " + (args == null || args.Length == 0 ? format : string.Format(format, args));

        public void Msg(CoreLevel type, string function, string format) => WriteMessage(type, Format(function, format, null));
        public void Info(string function, string format, params object[] args) => WriteMessage(CoreLevel.info, Format(function, format, args));
        public void Warn(string function, string format, params object[] args) => WriteMessage(CoreLevel.warning, Format(function, format, args));
        public void Err(string function, string format, params object[] args) => WriteMessage(CoreLevel.error, Format(function, format, args));
        public void Err(string function, System.Exception e) => WriteMessage(CoreLevel.error, function + ": " + e);
        public void Fatal(string function, string format, params object[] args) => WriteMessage(CoreLevel.fatal, Format(function, format, args));
        public void Result(string function, string format, params object[] args) => WriteMessage(CoreLevel.info, Format(function, format, args));
        public void SetInfoMsg(string comment, object value) => WriteMessage(CoreLevel.info, comment + ": " + value);
        public void Log2(CoreLevel lvl, string file, string function, int line, string format, params object[] args) =>
            WriteMessage(lvl, file + "(" + line + ") " + Format(function, format, args));
    }

    //! The native toolkit's file helpers.
    public static class FileUtilities
    {
        public static bool FileExists(string path) => System.IO.File.Exists(path);
        public static void DeleteFile(string path) => System.IO.File.Delete(path);
    }

    //! A native memory pointer handed between the toolkit's native and managed halves.
    public class GlobalPointer
    {
        public GlobalPointer(System.IntPtr ptr) { Ptr = ptr; }
        public GlobalPointer(System.IntPtr ptr, int size) { Ptr = ptr; Size = size; }
        public System.IntPtr Ptr { get; }
        public int Size { get; }
        public bool NonNull() => Ptr != System.IntPtr.Zero;
    }
}

namespace ATL
{
    //! The native image class that receives a model file's preview (no preview reader here: no bitmap).
    public class CImage
    {
        public System.IntPtr Hbitmap() => System.IntPtr.Zero;
    }
}
