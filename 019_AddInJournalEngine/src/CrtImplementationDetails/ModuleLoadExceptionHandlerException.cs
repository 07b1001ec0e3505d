/*
 * Defines the exceptions for a C++ module that fails to load. ModuleLoadException only forwards
 * its constructors to Exception. ModuleLoadExceptionHandlerException also carries a nested
 * exception next to the inner one, saves it under the "NestedException" serialization key, and
 * reads it back from that key. Its ToString prints the message, the inner exception and the nested
 * exception as separate marked sections.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Security;

namespace CrtImplementationDetails
{
    /// <summary>
    /// The attribute and the protected SerializationInfo constructor let the runtime serialize and
    /// rebuild this exception.
    /// </summary>
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        #region Nested Type
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
        #endregion

        #region Constructors
        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
            : base(info, context)
	    {
        }

        public ModuleLoadException(String message, Exception innerException)
      : base(message, innerException)
        {
        }

        public ModuleLoadException(String message)
            : base(message)
        {
        }
        #endregion
    }

    #region Module Load Exception Handler
    /// <summary>
    /// This exception is thrown when an exception occurred invoking the C++ module load exception
    /// handler. This is only thrown for typed handlers (A null handler will never result in this exception.)
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        #region Fields
        /// <summary>
        /// ToString fills {0} with the runtime type, {1} with the message, {2} with the inner
        /// (primary) exception text and {3} with the nested exception text, each between start and
        /// end marker lines.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        #endregion

        #region Private Member Variables
        private Exception _nestedException = null;
        #endregion

        #region Constructors
        /// <summary>
        /// The key and type must match what GetObjectData writes, because GetValue throws when the
        /// entry is absent.
        /// </summary>
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _nestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(String message,
                                                   Exception innerException,
                                                   Exception nestedException)
            : base(message, innerException)
        {
            _nestedException = nestedException;
        }
        #endregion

        #region Public Properties
        public Exception NestedException
        {
            get
            {
                return _nestedException;
            }

            set
            {
                _nestedException = value;
            }
        }
        #endregion

        #region Public Methods (Overrides)
        public override String ToString()
        {
            String primaryString;
            String nestedString;

            // A missing exception becomes an empty section, so the output still has both marker
            // lines with nothing between them.
            if (InnerException != null)
            {
                primaryString = InnerException.ToString();
            }
            else
            {
                primaryString = String.Empty;
            }

            if (NestedException != null)
            {
                nestedString = NestedException.ToString();
            }
            else
            {
                nestedString = String.Empty;
            }

            // GetType() prints the full type name, as in
            // "CrtImplementationDetails.ModuleLoadExceptionHandlerException: message".
            return String.Format(formatString,
                                 GetType(),
                                 (Message != null) ? Message : String.Empty,
                                 (primaryString != null) ? primaryString : String.Empty,
                                 (nestedString != null) ? nestedString : String.Empty);
        }

		/// <summary>
		/// The base call is made first so the message and inner exception are stored before the
		/// nested exception is added.
		/// </summary>
		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
        {	
		    base.GetObjectData(info, context);
            info.AddValue("NestedException", _nestedException, typeof(Exception));
        }
        #endregion
    }
    #endregion
}
