/*
 * Marks a class as a command and matches its name as the first bare token on the command line.
 * Unlike its base, it allows one per class, displays without an identifier prefix and never takes
 * a value.
 */
using System;
using System.Collections.Generic;

using Autodesk.RevitServer.Enterprise.CommandLineFramework.Resources;

namespace Autodesk.RevitServer.Enterprise.CommandLineFramework
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class CommandAttribute : ArgumentAttribute
    {
        public Type CommandType
        {
            get;
            internal set;
        }

        #region Constructors
        public CommandAttribute(string names, ArgumentProperties properties)
            : base(names, properties)
        { }

        public CommandAttribute(string names)
            : base(names)
        { }

        public CommandAttribute()
            : base(null, null)
        { }
        #endregion

        protected override string ArgumentIdentifier
        { get { return string.Empty; } }

        /// <summary>
        /// Returns false for a nameless attribute, an empty list or a token that starts with the
        /// identifier; a match removes only the name token.
        /// </summary>
        public override bool Parse(ref List<string> arguments)
        {
            if (Name == null || arguments == null || arguments.Count == 0 || arguments[0].StartsWith(LocalStrings.ArgumentIdentifier))
            {
                return false;
            }

            if (Equals(arguments[0]))
            {
                arguments.RemoveAt(0);
                return true;
            }

            return false;
        }
    }
}
