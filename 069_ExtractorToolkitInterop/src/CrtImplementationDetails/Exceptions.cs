/*
 * Defines three serializable exception types for module-load failures and general errors. This
 * namespace declares its own class named Exception, so every reference to the framework base type
 * is written as System.Exception. ModuleLoadExceptionHandlerException adds a second, nested
 * exception next to the usual inner one and prints both in ToString. It saves the nested exception
 * through GetObjectData and restores it in its protected constructor, and both must use the same
 * key.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace CrtImplementationDetails
{
    [ 
        Serializable()
    ]
    class ModuleLoadException : System.Exception
    {
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
        
        public ModuleLoadException(
            string message
            )
            : 
            base (message)
        {
        }
        
        public ModuleLoadException(
            string message,
            System.Exception innerException
            )
            : 
            base(message, innerException)
        {
        }
        
        /// <summary>
        /// Deserialization constructor. The base restores the message and inner exception from
        /// info.
        /// </summary>
        protected ModuleLoadException(
            SerializationInfo info,
            StreamingContext context
            )
            : 
            base(info, context)
        {
        }
    }
    
    [ 
        Serializable()
    ]
    class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// The verbatim string keeps its line breaks, so the output starts with a newline. The
        /// slots are {0} runtime type, {1} message, {2} inner exception text and {3} nested
        /// exception text; the two exception blocks sit between start and end marker lines.
        /// </summary>
        private const string formatString = @"
{0}: {1}
--- Start of primary exception ---
{2}
--- End of primary exception ---

--- Start of nested exception ---
{3}
--- End of nested exception ---
";

        /// <summary>
        /// A second failure, kept apart from InnerException; it may be null.
        /// </summary>
        private System.Exception nestedException;

        public System.Exception NestedException
        {
            get
            {
                return nestedException;
            }
            set
            {
                nestedException = value;
            }
        }

        public ModuleLoadExceptionHandlerException(
            string message,
            System.Exception innerException,
            System.Exception nestedException
            )
            : 
            base(message, innerException)
        {
            NestedException = nestedException;
        }
        
        /// <summary>
        /// A missing inner or nested exception gives an empty block between its markers; the
        /// markers themselves are still printed. Example: message "load failed", inner null, nested
        /// an InvalidOperationException. The result is the type and message line, an empty primary
        /// block, and the nested exception's own ToString in the second block.
        /// </summary>
        public override string ToString()
        {
            string innerExceptionString = (InnerException == null
                ? string.Empty
                : InnerException.ToString());

            string nestedExceptionString = (NestedException == null
                ? string.Empty
                : NestedException.ToString());

            return string.Format(
                formatString,
                GetType(),
                Message == null ? string.Empty : Message,
                innerExceptionString == null ? string.Empty : innerExceptionString,
                nestedExceptionString == null ? string.Empty : nestedExceptionString
                );
        }
        
        /// <summary>
        /// The key "NestedException" has to match the one written in GetObjectData, because
        /// SerializationInfo.GetValue throws when the name is absent.
        /// </summary>
        protected ModuleLoadExceptionHandlerException(
            SerializationInfo info,
            StreamingContext context
            )
            :
            base(info, context)
        {
            NestedException = (System.Exception)info.GetValue(
                "NestedException", typeof(System.Exception)
                );
        }

        [
            SecurityCritical
        ]
        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context
            )
        {
            // The base saves its own data (message, inner exception and so on) before the nested
            // exception is added under its own key.
            base.GetObjectData(info, context);

            info.AddValue(
                "NestedException",
                NestedException,
                typeof(System.Exception)
                );
        }
    }
    
    /// <summary>
    /// Adds no members. It has only the three standard constructors, each forwarding to
    /// System.Exception.
    /// </summary>
    [ 
        Serializable()
    ]
    class Exception : System.Exception
    {
        public Exception(
            string message
            )
            :
            base(message)
        {
        }
        
        public Exception(
            string message, 
            System.Exception innerException
            )
            : 
            base(message, innerException)
        {
        }
        
        protected Exception(
            SerializationInfo info,
            StreamingContext context
            )
            : 
            base(info, context)
        {
        }
    }
}
