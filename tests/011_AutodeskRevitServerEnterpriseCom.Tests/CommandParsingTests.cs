/*
 * Declares a copy command through attribute classes and tests how the command-line framework
 * parses it. The constructor registers this assembly and reloads the commands, so each test starts
 * from freshly loaded attributes. ParseCommand picks the command by its name, reads named
 * arguments after any of the identifier characters shown (/, : and -), converts each value to the
 * argument's declared type and returns a Command. An empty line, or the usage word, returns
 * CommandUsage. A missing required argument, a leftover word or a value that fails conversion
 * throws.
 */
using System;
using System.Reflection;
using Autodesk.RevitServer.Enterprise.CommandLineFramework;
using Xunit;

namespace Autodesk.RevitServer.Enterprise.CommandLineFramework.Tests
{
    // Commands and arguments are declared as the programs declare them: one attribute class each.
    public class CopyCommandAttribute : CommandAttribute
    {
        /// <summary>
        /// The command's name is "copy", yet the tests parse "COPY" successfully, so the name match
        /// ignores case.
        /// </summary>
        public CopyCommandAttribute() : base("copy") { }
    }

    public class CountArgumentAttribute : ArgumentAttribute
    {
        /// <summary>
        /// Two names, "count" or "c", with an int type; the argument is required and takes a value,
        /// so "/c 3" parses to the integer 3.
        /// </summary>
        public CountArgumentAttribute() : base("count|c", typeof(int), ArgumentProperties.Required | ArgumentProperties.Value) { }
    }

    public class ForceArgumentAttribute : ArgumentAttribute
    {
        /// <summary>
        /// Only a name is given, so the argument takes no value and being present is enough.
        /// </summary>
        public ForceArgumentAttribute() : base("force") { }
    }

    [CopyCommand]
    [CountArgument]
    [ForceArgument]
    public class CopyCommand : Command
    {
        /// <summary>
        /// ExecuteCommand sets this flag so a test can see that Execute reached the override.
        /// </summary>
        public bool Ran;

        protected override void ExecuteCommand()
        {
            Ran = true;
        }
    }

    /// <summary>
    /// The command line as a program registers its assembly and parses: commands, named arguments
    /// with values, identifier characters, and the errors the framework reports.
    /// </summary>
    public class CommandParsingTests
    {
        public CommandParsingTests()
        {
            Command.AddCommandAssembly(Assembly.GetExecutingAssembly());
            // Parsed values live on the loaded attributes: a fresh load for each test.
            Command.LoadCommands();
        }

        [Fact]
        public void ParseCommand_ReadsNamedArgumentsAfterAnyIdentifier()
        {
            // "/c" selects count and takes "3" as its value, then ":force" sets the flag, which
            // shows that both identifier characters work.
            Command command = Command.ParseCommand(new[] { "COPY", "/c", "3", ":force" });

            CopyCommand copy = Assert.IsType<CopyCommand>(command);
            Assert.Equal(3, copy.GetArgument(typeof(CountArgumentAttribute)).Value);
            Assert.NotNull(copy.GetArgument(typeof(ForceArgumentAttribute)));
            copy.Execute();
            Assert.True(copy.Ran);
        }

        [Fact]
        public void ParseCommand_NoArgumentsOrUsageWordGiveUsage()
        {
            Assert.IsType<CommandUsage>(Command.ParseCommand(new string[0]));
            Assert.IsType<CommandUsage>(Command.ParseCommand(new[] { "usage" }));
        }

        [Fact]
        public void ParseCommand_MissingRequiredArgumentThrows()
        {
            // The force flag alone leaves count unset, so parsing throws, and the message names
            // the missing argument.
            Exception e = Assert.Throws<MissingRequiredArgumentException>(() => Command.ParseCommand(new[] { "copy", "-force" }));
            Assert.Contains("count", e.Message);
        }

        [Fact]
        public void ParseCommand_ReportsUnexpectedAndInvalidValues()
        {
            Exception unexpected = Assert.Throws<CommandArgumentException>(() => Command.ParseCommand(new[] { "copy", "-count", "1", "extra" }));
            Assert.Contains("Unexpected argument(s). extra", unexpected.Message);

            // The first parse has already stored count = 1 on the loaded attribute, so the
            // commands are reloaded before parsing again.
            Command.LoadCommands();
            Exception invalid = Assert.Throws<CommandArgumentException>(() => Command.ParseCommand(new[] { "copy", "-count", "many" }));
            Assert.Contains("Invalid value for argument 'count'", invalid.Message);
        }
    }
}
