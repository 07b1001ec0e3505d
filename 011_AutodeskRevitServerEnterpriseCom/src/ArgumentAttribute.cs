/*
 * Describes one command-line argument as a class-level attribute and parses it out of a token
 * list. The constructor splits a "|"-separated name string into a primary Name and AlternateNames,
 * and the ArgumentProperties flags decide whether the argument is required, compared
 * case-sensitively, or taken by position without a name. Parse consumes matching tokens from the
 * front of a shared list and stores any converted value in Value, so a parsed instance carries the
 * user's input. The Equals overloads match by any name, and ToString, DefinedString and
 * EnteredString format the argument for help and state output.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;

using Autodesk.RevitServer.Enterprise.CommandLineFramework.Resources;

namespace Autodesk.RevitServer.Enterprise.CommandLineFramework
{
    /// <summary>
    /// Bit flags, so values combine; for example Required | CaseSensitive is 3, and each Is...
    /// property below tests one bit.
    /// </summary>
    [Flags]
    public enum ArgumentProperties
    {
        None = 0,
        Required = 1,
        CaseSensitive = 2,
        NameNotRequired = 4,
        Value = 8
    }

    /// <summary>
    /// AllowMultiple lets one command class carry several arguments, which Command.LoadCommands
    /// reads by reflection.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ArgumentAttribute : Attribute
    {
        #region Constructors
        public ArgumentAttribute(string names, Type dataType, ArgumentProperties properties)
        {
            AlternateNames = null;
            DataType = dataType;
            Properties = properties;
            Value = null;

            // A positional argument with no DataType would report a match without removing any
            // token, so the parse loop in Command.ParseArguments would keep finding it.
            if (IsNameNotRequired && DataType == null)
            {
                throw new CommandFrameworkException("An ArgumentAttribute whose name is not required must define a non-null DataType.");
            }

            // A null or empty names string leaves Name null, which ToString shows as "<No Name>".
            parseNames(names);
        }

        public ArgumentAttribute(string names)
            : this(names, null, ArgumentProperties.None)
        { }

        public ArgumentAttribute(string names, Type dataType)
            : this(names, dataType, ArgumentProperties.None)
        { }

        public ArgumentAttribute(string names, ArgumentProperties properties)
            : this(names, null, properties)
        { }
        #endregion

        /// <summary>
        /// Example: names "file|f" give ArgumentIdentifier + "file (" + ArgumentIdentifier + "f)",
        /// with further alternates joined by "|".
        /// </summary>
        public override string ToString()
        {
            if (Name == null)
            {
                return "<No Name>";
            }

            StringBuilder attributeString = new StringBuilder(ArgumentIdentifier + Name);
            if (AlternateNames != null && AlternateNames.Count > 0)
            {
                attributeString.Append(" (");

                StringBuilder alternateNamesString = new StringBuilder();
                foreach (string alternateName in AlternateNames)
                {
                    if (alternateNamesString.Length > 0)
                    {
                        alternateNamesString.Append("|");
                    }

                    alternateNamesString.Append(ArgumentIdentifier + alternateName);
                }

                attributeString.Append(alternateNamesString.ToString());
                attributeString.Append(")");
            }

            return attributeString.ToString();
        }

        /// <summary>
        /// Prefix put before names in display strings; CommandAttribute overrides it with an empty
        /// string so command names show bare.
        /// </summary>
        protected virtual string ArgumentIdentifier
        { get { return LocalStrings.ArgumentIdentifier; } }

        /// <summary>
        /// Tries to consume this argument from the front of the list, which is changed in place so
        /// the caller sees the removals. It returns false, leaving the list untouched, when the
        /// first token is not this argument. A typed argument takes its value from the next token,
        /// and a missing value, a second occurrence or a value its converter rejects throws.
        /// Example: [identifier + "file", "a.txt"] for Name "file" with DataType string removes
        /// both tokens and sets Value to "a.txt".
        /// </summary>
        public virtual bool Parse(ref List<string> arguments)
        {
            if (arguments == null || arguments.Count == 0)
            {
                return false;
            }

            // A positional argument claims the first token only when it does not begin with the
            // identifier, and leaves it in place to be read as the value below.
            if (IsNameNotRequired)
            {
                if (arguments[0].StartsWith(LocalStrings.ArgumentIdentifier))
                {
                    return false;
                }
            }
            else
            {
                // Leading identifier characters have already been normalized to one character, so
                // dropping the first character leaves the bare name to compare.
                if (!Equals(arguments[0].Substring(1)))
                {
                    return false;
                }

                arguments.RemoveAt(0);
            }

            // Without a DataType the argument is a switch: its presence is the whole result and
            // Value stays null.
            if (DataType == null)
            {
                return true;
            }

            // A following token that begins with the identifier is taken as the next argument, not
            // as this one's value.
            if (arguments.Count == 0 || (arguments.Count > 0 && arguments[0].StartsWith(LocalStrings.ArgumentIdentifier)))
            {
                throw new CommandUsageException(string.Format(LocalStrings.ArgumentMissingRequiredValueFormat, Name));
            }

            // Value is set only by a successful parse, so a non-null Value means the argument was
            // already given once.
            if (Value != null)
            {
                throw new CommandUsageException(string.Format(LocalStrings.ArgumentHasMultipleValuesFormat, Name, Value, arguments[0]));
            }

            if (DataType == typeof(string))
            {
                Value = arguments[0];
                arguments.RemoveAt(0);
                return true;
            }

            // Non-string types go through the component-model converter; for an int DataType, "42"
            // becomes the boxed integer 42.
            TypeConverter converter = TypeDescriptor.GetConverter(DataType);
            if (converter != null)
            {
                if (!converter.IsValid(arguments[0]))
                {
                    throw new CommandArgumentException(string.Format(LocalStrings.ArgumentValueInvalidError, Name));
                }

                Value = converter.ConvertFromString(arguments[0]);
                arguments.RemoveAt(0);
                return true;
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Help text: the display name, then the data type, ", Required" and ", Case Sensitive" as
        /// they apply.
        /// </summary>
        public virtual string DefinedString()
        {
            StringBuilder definedString = new StringBuilder(ToString());

            if (DataType != null)
            {
                definedString.Append(", " + DataType.ToString());
            }

            if (IsRequired)
            {
                definedString.Append(", Required");
            }

            if (IsCaseSensitive)
            {
                definedString.Append(", Case Sensitive");
            }

            return definedString.ToString();
        }

        /// <summary>
        /// A switch has no Value, so an entered switch is shown as "True".
        /// </summary>
        public virtual string EnteredString()
        {
            StringBuilder enteredString = new StringBuilder(ArgumentIdentifier + Name + ": ");
            if (Value == null)
            {
                enteredString.Append("True");
            }
            else
            {
                enteredString.Append(Value.ToString());
            }

            return enteredString.ToString();
        }

        #region Public Members
        public string Name
        {
            get;
            protected set;
        }

        public List<string> AlternateNames
        {
            get;
            protected set;
        }

        public Type DataType
        {
            get;
            protected set;
        }

        public bool IsRequired
        {
            get { return (Properties & ArgumentProperties.Required) == ArgumentProperties.Required; }
        }

        public bool IsCaseSensitive
        {
            get { return (Properties & ArgumentProperties.CaseSensitive) == ArgumentProperties.CaseSensitive; }
        }

        public bool IsNameNotRequired
        {
            get { return (Properties & ArgumentProperties.NameNotRequired) == ArgumentProperties.NameNotRequired; }
        }

        private ArgumentProperties Properties
        {
            get;
            set;
        }

        public object Value
        {
            get;
            protected set;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Two arguments are equal only if each one matches a name of the other; the mirror flag
        /// runs the check in both directions.
        /// </summary>
        public bool Equals(ArgumentAttribute otherArgument)
        {
            return Equals(otherArgument, true);
        }

        /// <summary>
        /// With mirror true, the reverse check runs on the other argument with mirror false, which
        /// stops the recursion after one level. Example: "file|f" and "f" match each way through
        /// "f", so they are equal.
        /// </summary>
        private bool Equals(ArgumentAttribute otherArgument, bool mirror)
        {
            if (Equals(otherArgument.Name))
            {
                return (!mirror) ? true : otherArgument.Equals(this, false);
            }

            if (otherArgument.AlternateNames != null)
            {
                foreach (string name in otherArgument.AlternateNames)
                {
                    if (Equals(name))
                    {
                        return (mirror) ? otherArgument.Equals(this, false) : true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Test for a matching Name or AlternateName.
        /// </summary>
        /// <param name="name">Name to test.</param>
        /// <returns>Returns true if name matches Name or an AlternateName; a null or empty name matches only a null or empty Name.</returns>
        public bool Equals(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.IsNullOrEmpty(Name);
            }

            // The comparison uses the current culture and ignores case unless the CaseSensitive
            // flag is set.
            if (name.Equals(Name, (IsCaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase)))
            {
                return true;
            }

            if (AlternateNames != null)
            {
                foreach (string alternateName in AlternateNames)
                {
                    if (name.Equals(alternateName, (IsCaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase)))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Example: "file|f||x" gives Name "file" and AlternateNames ["f", "x"]; empty segments are
        /// skipped, and AlternateNames stays null when no alternate remains.
        /// </summary>
        private void parseNames(string names)
        {
            if (string.IsNullOrEmpty(names))
            {
                Name = null;
                return;
            }

            if (names.Contains("|"))
            {
                string[] allNames = names.Split('|');
                // An empty first segment, as in "|f", leaves no primary name and is rejected.
                if (string.IsNullOrEmpty(allNames[0]))
                {
                    throw new CommandFrameworkException("Command name is null or empty.");
                }

                Name = allNames[0];
                for (int i = 1; i < allNames.Length; i++)
                {
                    if (!string.IsNullOrEmpty(allNames[i]))
                    {
                        if (AlternateNames == null)
                        {
                            AlternateNames = new List<string>();
                        }

                        AlternateNames.Add(allNames[i]);
                    }
                }
            }
            else
            {
                Name = names;
            }
        }
        #endregion
    }
}
