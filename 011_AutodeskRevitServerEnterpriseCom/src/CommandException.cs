/*
 * Exception types for the command-line framework, every one of them deriving from
 * CommandException, so catching it catches them all. CommandFrameworkException covers bad
 * definitions and bad input, with subclasses for rejected values or leftover tokens, duplicate
 * commands, duplicate arguments and missing required arguments. CommandUsageException reports a
 * missing or repeated argument value, and CommandErrorException wraps its message in the
 * LocalStrings.Error format.
 */
using System;
using System.Runtime.Serialization;

namespace Autodesk.RevitServer.Enterprise.CommandLineFramework
{
    public class CommandException : Exception
    {
        public CommandException()
        {
        }

        public CommandException(string message)
            : base(message)
        {
        }

        public CommandException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor, so the exception can be rebuilt from serialized data.
        /// </summary>
        public CommandException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Also thrown directly by ArgumentAttribute for a positional argument without a DataType or a
    /// name string with an empty first part.
    /// </summary>
    public class CommandFrameworkException : CommandException
    {
        public CommandFrameworkException()
        {
        }

        public CommandFrameworkException(string message)
            : base(message)
        {
        }

        public CommandFrameworkException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public CommandFrameworkException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Thrown by ParseCommand for tokens left unconsumed and by ArgumentAttribute.Parse for a value
    /// its converter rejects.
    /// </summary>
    public class CommandArgumentException : CommandFrameworkException
    {
        public CommandArgumentException()
        {
        }

        public CommandArgumentException(string message)
            : base(message)
        {
        }

        public CommandArgumentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public CommandArgumentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Thrown by ArgumentAttribute.Parse when a typed argument has no value or is given twice.
    /// </summary>
    public class CommandUsageException : CommandException
    {
        public CommandUsageException()
        {
        }

        public CommandUsageException(string message)
            : base(message)
        {
        }

        public CommandUsageException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public CommandUsageException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Each constructor formats its message through LocalStrings.Error, so errorMessage "x" becomes
    /// string.Format(LocalStrings.Error, "x"). The parameterless one passes
    /// LocalStrings.UnknownError as the message.
    /// </summary>
    public class CommandErrorException : CommandException
    {
        public CommandErrorException()
            : base(string.Format(Resources.LocalStrings.Error, Resources.LocalStrings.UnknownError))
        { }

        public CommandErrorException(string errorMessage)
            : base(string.Format(Resources.LocalStrings.Error, errorMessage))
        { }

        public CommandErrorException(string errorMessage, Exception innerException)
            : base(string.Format(Resources.LocalStrings.Error, errorMessage), innerException)
        { }
    }

    /// <summary>
    /// Thrown by Command.LoadCommands when a new command's names include an earlier command's
    /// primary name.
    /// </summary>
    public class DuplicateCommandException : CommandFrameworkException
    {
        public DuplicateCommandException()
        {
        }

        public DuplicateCommandException(string message)
            : base(message)
        {
        }

        public DuplicateCommandException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public DuplicateCommandException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Thrown during loading for two arguments that share a name, or for a second positional
    /// argument on one command.
    /// </summary>
    public class DuplicateArgumentException : CommandFrameworkException
    {
        public DuplicateArgumentException()
        {
        }

        public DuplicateArgumentException(string message)
            : base(message)
        {
        }

        public DuplicateArgumentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public DuplicateArgumentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Thrown by Command.CanExecute for a named required argument that was not entered.
    /// </summary>
    public class MissingRequiredArgumentException : CommandFrameworkException
    {
        public MissingRequiredArgumentException()
        {
        }

        public MissingRequiredArgumentException(string message)
            : base(message)
        {
        }

        public MissingRequiredArgumentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public MissingRequiredArgumentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
