using System.IO;
using Autodesk.ExtractorUtility;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// The exception that is thrown versus a null RCE installation directory.
    /// </summary>
    public class MissingRevitCoreEngineException : AbstractException
    {
        /// <summary>
        /// Gets the RCE installation directory.
        /// </summary>
        /// <value>The RCE installation directory.</value>
        public DirectoryInfo Path { get; private set; }

        /// <inheritdoc />
        public override ErrorCodes Code => ErrorCodes.MissingRevitCoreEngineError;

        /// <summary>
        /// Instantiates a new instance of the <see cref="MissingRevitCoreEngineException"/> class with a specified
        /// error message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public MissingRevitCoreEngineException(string message) : base(message)
        {
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="MissingRevitCoreEngineException"/> class with the specified
        /// RCE installation <see cref="DirectoryInfo" />.
        /// </summary>
        /// <param name="path">The RCE installation path</param>
        public MissingRevitCoreEngineException(DirectoryInfo path) : 
            base("The specified RCE installation path doesn't exist" + (path == null ? "." : $": {path.FullName}"))
        {
            // Path may be null, in which case the text ends with "." instead of the directory. The
            // string-only constructor always leaves Path null. Both constructors report
            // ErrorCodes.MissingRevitCoreEngineError.
            Path = path;
        }
    }
}
