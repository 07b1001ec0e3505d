/*
 * Carries two failures from a C++ module load: the primary exception as InnerException and a later
 * one as NestedException. Both survive serialization through a NestedException entry. ToString
 * prints each of them between start and end marker lines.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails
{
	/// <summary>Thrown when a nested exception occurs after the primary exception that made a C++ module fail to load.</summary>
	[Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		protected ModuleLoadExceptionHandlerException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			// Reads the same key that GetObjectData writes, so renaming it on only one side breaks
			// the serialization round trip.
			this.NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			this.NestedException = nestedException;
		}
        
		public Exception NestedException
		{
			get
			{
				return this.nestedException;
			}
			set
			{
				this.nestedException = value;
			}
		}

		public override string ToString()
		{
			// A missing inner or nested exception becomes an empty string, so its block between
			// the markers is blank instead of the call failing.
			string innerText = (this.InnerException != null) ? this.InnerException.ToString() : string.Empty;
			string nestedText = (this.NestedException != null) ? this.NestedException.ToString() : string.Empty;
			// Example: with the message "load failed", the text starts with a newline, then the
			// type name, a colon and the message, and then each exception inside its own marker
			// pair.
			return string.Format("\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n", new object[]
			{
				base.GetType(),
				(this.Message != null) ? this.Message : string.Empty,
				(innerText != null) ? innerText : string.Empty,
				(nestedText != null) ? nestedText : string.Empty
			});
		}

		[SecurityCritical]
		public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Stores the base data first, so the message and inner exception are saved next to the
			// nested one.
			base.GetObjectData(info, context);
			info.AddValue("NestedException", this.NestedException, typeof(Exception));
		}
        
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";


		private Exception nestedException;
	}
}
