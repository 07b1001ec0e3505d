/*
 * An exception whose Code is always ErrorCodes.MissingSeedRVTFileError; it is built from a raw
 * message or from an optional file path.
 */
using System.IO;

namespace Autodesk.ExtractorUtility
{
    public class MissingSeedRVTFileException : AbstractException
    {
        public override ErrorCodes Code { get { return ErrorCodes.MissingSeedRVTFileError; } }

        public MissingSeedRVTFileException(string message) : base(message)
        {
        }

        /// <summary>
        /// A null path gives "Seed RVT file cannot be found." and any other path gives that text
        /// followed by ": " and the full path.
        /// </summary>
        public MissingSeedRVTFileException(FileInfo path) : base("Seed RVT file cannot be found" + (path == null ? "." : ": " + path.FullName))
        {
        }
    }
}
