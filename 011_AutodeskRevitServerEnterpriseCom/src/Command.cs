/*
 * Finds command classes by reflection, turns a command line into a command instance, and runs it.
 * LoadCommands scans each type in CommandAssemblies for exactly one CommandAttribute and records
 * its ArgumentAttributes in the static Commands map, rejecting duplicate names and second
 * positional arguments. ParseCommand normalizes identifier characters and lets the first
 * CommandAttribute that matches the leading token pick the type. It then creates that type and has
 * the instance consume the remaining tokens with ParseArguments and check them with CanExecute.
 * Subclasses supply ExecuteCommand, and Execute runs it followed by ShowSuccess.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Reflection;

using Autodesk.RevitServer.Enterprise.CommandLineFramework.Resources;

namespace Autodesk.RevitServer.Enterprise.CommandLineFramework
{
    public abstract class Command : ICommand, IDisposable
    {
        #region Static members
        /// <summary>
        /// Seeds the list with the framework's own assembly, so command classes defined here are
        /// found without registration.
        /// </summary>
        static Command()
        {
            CommandAssemblies = new List<Assembly>();
            AddCommandAssembly(Assembly.GetAssembly(typeof(Command)));
        }

        public static List<Assembly> CommandAssemblies
        {
            get;
            private set;
        }

        /// <summary>
        /// Extra assemblies must be added before Commands is loaded, because ParseCommand loads
        /// only while Commands is null; adding the same assembly twice is ignored.
        /// </summary>
        public static void AddCommandAssembly(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new NullReferenceException();
            }

            if (CommandAssemblies.Contains(assembly))
            {
                return;
            }

            CommandAssemblies.Add(assembly);
        }

        //! Mapping of commands to arguments
        public static Dictionary<CommandAttribute, List<ArgumentAttribute>> Commands
        {
            get;
            private set;
        }

        /// <summary>
        /// Rebuilds the map from scratch on every call; classes with no CommandAttribute, or more
        /// than one, are skipped.
        /// </summary>
        public static void LoadCommands()
        {
            Commands = new Dictionary<CommandAttribute, List<ArgumentAttribute>>();
            foreach (Assembly assembly in CommandAssemblies)
            {
                try
                {
                    Type[] types = assembly.GetTypes();
                    foreach (Type type in types)
                    {
                        CommandAttribute[] commandAttributes = type.GetCustomAttributes(typeof(CommandAttribute), true) as CommandAttribute[];
                        if (commandAttributes == null || commandAttributes.Length != 1)
                        {
                            continue;
                        }

                        CommandAttribute commandAttribute = commandAttributes[0];
                        // The attribute records its class so ParseCommand can create an instance
                        // with Activator.
                        commandAttribute.CommandType = type;

                        // Each new command is checked against every earlier one, and a clash
                        // throws and stops loading.
                        foreach (CommandAttribute definedCommand in Commands.Keys)
                        {
                            TestDuplicateCommand(commandAttribute, definedCommand);
                        }

                        List<ArgumentAttribute> arguments = new List<ArgumentAttribute>();
                        // CommandAttribute derives from ArgumentAttribute, so this query also
                        // returns the command's own attribute, which the check below filters out.
                        ArgumentAttribute[] argumentAttributes = type.GetCustomAttributes(typeof(ArgumentAttribute), true) as ArgumentAttribute[];
                        foreach (ArgumentAttribute argumentAttribute in argumentAttributes)
                        {
                            if (!(argumentAttribute is CommandAttribute))
                            {
                                foreach (ArgumentAttribute definedArgument in arguments)
                                {
                                    TestDuplicateArgument(commandAttribute, argumentAttribute, definedArgument);
                                    TestDuplicateNameNotRequiredArgument(commandAttribute, argumentAttribute, definedArgument);
                                }

                                // Positional arguments go to the front so ParseArguments offers a
                                // bare token to them first, while named arguments keep their
                                // order. The duplicate check above allows at most one positional
                                // argument per command.
                                if (argumentAttribute.IsNameNotRequired)
                                {
                                    arguments.Insert(0, argumentAttribute);
                                }
                                else
                                {
                                    arguments.Add(argumentAttribute);
                                }
                            }
                        }

                        Commands.Add(commandAttribute, arguments);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Only the existing command's primary Name is compared against the new attribute's names.
        /// </summary>
        public static void TestDuplicateCommand(CommandAttribute attribute, CommandAttribute existingAttribute)
        {
            if (attribute.Equals(existingAttribute.Name))
            {
                string errorMessage = string.Format("Command {0} already exists.", existingAttribute.Name);
                throw new DuplicateCommandException(errorMessage);
            }
        }

        /// <summary>
        /// Relies on the two-way name match in ArgumentAttribute.Equals.
        /// </summary>
        public static void TestDuplicateArgument(CommandAttribute commandAttribute, ArgumentAttribute attribute, ArgumentAttribute existingAttribute)
        {
            if (attribute.Equals(existingAttribute))
            {
                string errorMessage = string.Format("Command {0} has argument {1} that already exists.",
                    commandAttribute.Name, attribute.Name);
                throw new DuplicateArgumentException(errorMessage);
            }
        }

        public static void TestDuplicateNameNotRequiredArgument(CommandAttribute commandAttribute, ArgumentAttribute attribute, ArgumentAttribute existingAttribute)
        {
            if (attribute.IsNameNotRequired && existingAttribute.IsNameNotRequired)
            {
                string errorMessage = string.Format("Command {0} already has argument {1} that does not require a name.",
                    commandAttribute.Name, attribute.Name);
                throw new DuplicateArgumentException(errorMessage);
            }
        }

        /// <summary>
        /// Returns the registered arguments for a command class, or null for a null type, for a
        /// type without exactly one CommandAttribute, or for a key not in Commands. Commands must
        /// already be loaded.
        /// </summary>
        public static List<ArgumentAttribute> CommandArguments(Type type)
        {
            if (type == null)
            {
                return null;
            }

            CommandAttribute[] commandAttributes = type.GetCustomAttributes(typeof(CommandAttribute), true) as CommandAttribute[];
            if (commandAttributes == null || commandAttributes.Length != 1)
            {
                return null;
            }

            CommandAttribute commandAttribute = commandAttributes[0];
            if (Commands.ContainsKey(commandAttribute))
            {
                return Commands[commandAttribute];
            }

            return null;
        }

        /// <summary>
        /// Returns CommandUsage for a null or empty command line. The token list is shared with the
        /// chosen command, so tokens its ParseArguments cannot consume stay in it. Leftover tokens,
        /// including all of them when no command name matched, throw CommandArgumentException
        /// listing them. A command is returned only when CanExecute approves it, and CanExecute may
        /// throw for a missing required argument; if it returns false with no tokens left,
        /// CommandUsage is returned.
        /// </summary>
        public static Command ParseCommand(string[] args)
        {
            if (Commands == null)
            {
                LoadCommands();
            }

            if (args == null || args.Length == 0)
            {
                return new CommandUsage();
            }

            List<string> arguments = new List<string>(args);

            // After normalizing, the Parse methods only need to test one identifier string.
            normalizeArgumentIdentifiers(arguments);

            // Commands are tried in dictionary order, and only the first whose name matches is
            // used; the loop ends after it either way.
            foreach (CommandAttribute commandAttribute in Commands.Keys)
            {
                if (commandAttribute.Parse(ref arguments))
                {
                    Command command = (Command)Activator.CreateInstance(commandAttribute.CommandType);
                    command.CommandAttribute = commandAttribute;

                    if (!command.ParseArguments(arguments))
                    {
                        break;
                    }

                    if (command.CanExecute())
                    {
                        return command;
                    }

                    break;
                }
            }

            if (arguments.Count > 0)
            {
                StringBuilder errorMessage = new StringBuilder();
                foreach (string argument in arguments)
                {
                    if (errorMessage.Length > 0)
                    {
                        errorMessage.Append(" ");
                    }

                    errorMessage.Append(argument);
                }

                throw new CommandArgumentException(string.Format(LocalStrings.UnexpectedArgumentsFormat, errorMessage.ToString()));
            }

            return new CommandUsage();
        }

        /// <summary>
        /// Every token whose first character appears in LocalStrings.ArgumentIdentifiers has that
        /// character replaced by LocalStrings.ArgumentIdentifier, in place. Null and empty tokens
        /// are left alone.
        /// </summary>
        public static void normalizeArgumentIdentifiers(List<string> arguments)
        {
            List<char> argumentIdentifiers = new List<char>();
            string identifiers = LocalStrings.ArgumentIdentifiers;
            foreach (char identifier in identifiers)
            {
                argumentIdentifiers.Add(identifier);
            }

            for (int i = 0; i < arguments.Count; i++)
            {
                string argument = arguments[i];
                if (!string.IsNullOrEmpty(argument) && argumentIdentifiers.Contains(argument[0]))
                {
                    arguments[i] = LocalStrings.ArgumentIdentifier + argument.Substring(1);
                }
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Arguments actually found on the command line, in parse order; null until the first one
        /// is added.
        /// </summary>
        private List<ArgumentAttribute> mArguments;
        #endregion

        #region Abstract Methods
        protected abstract void ExecuteCommand();
        #endregion

        public Command()
        {
            ParentCommand = null;
            OperationInProcess = false;
            AppendWaitingPostfix = false;
        }

        /// <summary>
        /// Records the command that created this one.
        /// </summary>
        public Command(Command command)
        {
            ParentCommand = command;
            OperationInProcess = false;
            AppendWaitingPostfix = false;
        }

        public List<ArgumentAttribute> Arguments
        {
            get
            {
                return mArguments;
            }
        }

        protected void Add(ArgumentAttribute argument)
        {
            if (mArguments == null)
            {
                mArguments = new List<ArgumentAttribute>();
            }

            if (mArguments.Contains(argument))
            {
                return;
            }

            mArguments.Add(argument);
        }

        /// <summary>
        /// Matches the exact runtime type, so asking for a base type does not find a subclass of
        /// it.
        /// </summary>
        protected ArgumentAttribute Argument(Type type)
        {
            if (Arguments == null)
            {
                return null;
            }

            foreach (ArgumentAttribute argument in Arguments)
            {
                if (argument.GetType() == type)
                {
                    return argument;
                }
            }

            return null;
        }

        #region ICommand Members
        /// <summary>
        /// Repeatedly offers the front of the list to each registered argument in order and records
        /// each argument that consumes tokens, stopping when none matches the front token. Returns
        /// true only when every token was consumed, and a command with no registered arguments
        /// succeeds only when no tokens are left. The recorded objects are the shared instances
        /// held in Commands, so their parsed Values live there.
        /// </summary>
        public virtual bool ParseArguments(List<string> arguments)
        {
            List<ArgumentAttribute> argumentAttributes = Command.CommandArguments(this.GetType());
            if (argumentAttributes == null || argumentAttributes.Count == 0)
            {
                return arguments.Count == 0;
            }

            while (arguments.Count > 0)
            {
                bool foundArgument = false;
                foreach (ArgumentAttribute argumentAttribute in argumentAttributes)
                {
                    if (argumentAttribute.Parse(ref arguments))
                    {
                        foundArgument = true;
                        Add(argumentAttribute);
                        break;
                    }
                }

                if (!foundArgument)
                {
                    break;
                }
            }

            return arguments.Count == 0;
        }

        /// <summary>
        /// Throws MissingRequiredArgumentException for the first named required argument that
        /// ParseArguments did not record; positional arguments are not checked here.
        /// </summary>
        public virtual bool CanExecute()
        {
            List<ArgumentAttribute> argumentAttributes = CommandArguments(this.GetType());
            if (argumentAttributes == null || argumentAttributes.Count == 0)
            {
                return true;
            }

            foreach (ArgumentAttribute argumentAttribute in argumentAttributes)
            {
                if (argumentAttribute.IsRequired && !argumentAttribute.IsNameNotRequired)
                {
                    bool requiredArgumentWasFound = false;
                    if (Arguments != null)
                    {
                        foreach (ArgumentAttribute argument in Arguments)
                        {
                            if (argumentAttribute.Equals(argument))
                            {
                                requiredArgumentWasFound = true;
                                break;
                            }
                        }
                    }

                    if (!requiredArgumentWasFound)
                    {
                        string errorMessage = string.Format("Command is missing the required argument, {0}.", argumentAttribute.Name);
                        throw new MissingRequiredArgumentException(errorMessage);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// ShowSuccess runs only if ExecuteCommand returns without throwing.
        /// </summary>
        public void Execute()
        {
            ExecuteCommand();

            ShowSuccess();
        }

        /// <summary>
        /// Blocks the caller, polling every 500 ms, until OperationInProcess is false, and returns
        /// at once if it already is; other code must clear the flag.
        /// </summary>
        public virtual void Cancel()
        {
            while (OperationInProcess)
            {
                Thread.Sleep(500);
            }
        }

        public virtual void ShowUsage()
        { }

        protected virtual void ShowSuccess()
        { }

        /// <summary>
        /// By default the exception is rethrown to the caller.
        /// </summary>
        public virtual void HandleException(Exception e)
        {
            throw e;
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Dispose pattern: subclasses release resources in Dispose(bool), and finalization is
        /// suppressed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        { }
        #endregion

        #region Public Members
        public Command ParentCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates if the Command has an operation in process, False by default.
        /// </summary>
        public bool OperationInProcess
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates if a waiting postfix should be appended, False by default.
        /// </summary>
        public bool AppendWaitingPostfix
        {
            get;
            set;
        }

        /// <summary>
        /// Set by ParseCommand and stays null for a command created any other way, such as the
        /// fallback CommandUsage.
        /// </summary>
        public CommandAttribute CommandAttribute
        {
            get;
            private set;
        }
        #endregion

        /// <summary>
        /// Writes the command's display name, its registered arguments and the entered arguments to
        /// the console; the argument sections appear only when the command has registered
        /// arguments.
        /// </summary>
        protected void PrintArgumentState()
        {
            StringBuilder stateText = new StringBuilder("Command: ");
            stateText.AppendLine(this.CommandAttribute.ToString());
            stateText.AppendLine();

            List<ArgumentAttribute> definedArguments = Command.CommandArguments(this.GetType());
            if (definedArguments != null && definedArguments.Count > 0)
            {
                stateText.AppendLine("Defined Arguments:");
                foreach (ArgumentAttribute arg in definedArguments)
                {
                    stateText.AppendLine("  " + arg.DefinedString());
                }

                stateText.AppendLine();

                stateText.AppendLine("Entered Arguments:");
                if (Arguments != null && Arguments.Count > 0)
                {
                    foreach (ArgumentAttribute arg in Arguments)
                    {
                        stateText.AppendLine("  " + arg.EnteredString());
                    }
                }
            }

            Console.WriteLine(stateText.ToString());
        }

        public ArgumentAttribute GetArgument(Type type)
        {
            return this.Argument(type);
        }
    }
}
