/*
 * Console entry point. It loads the Castle configuration, registers this assembly so the framework
 * can find its commands, and installs a console control handler. It then parses the arguments into
 * a command and executes it. Failures become console output: usage errors show the usage text,
 * framework errors print the error and then the usage, and command errors go to the command's
 * HandleException. Any other exception is logged with its stack trace and printed. The parsed
 * command is kept in a static field so the control handler can cancel it, and the finally block
 * removes the handler.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Autodesk.RevitServer.Enterprise.CommandLineFramework;
using Autodesk.RevitServer.Enterprise.CommandServiceClient;
using Autodesk.RevitServer.Enterprise.ToolCommand.Resources;
using Autodesk.Social.Core.InversionOfControl;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
    public static class Program
    {
        /// <summary>
        /// Parameter type of ConsoleCtrHandler, which does not inspect the value and cancels the
        /// command on any event.
        /// </summary>
        public enum ConsoleEvents
        {
            Ctrl_C,
            Ctrl_Break,
            Close,
            Logoff,
            Shutdown
        }

        //
        //  Command Specific
        //

        public static void Main(string[] args)
        {
            //
            // First init Castle and the DI framework
            //
            CastleClassFactory.Instance.AddConfigFile("RevitServerToolCastle.config");

            //
            // force loading of the assembly so the framework can look for the custom commands
            //
            Command.AddCommandAssembly(Assembly.GetAssembly(typeof(Program)));

            try
            {
                // The delegate lives in a static field so it stays reachable while native code
                // holds the callback; a delegate held only in a local could be garbage collected.
                sCtrlDelegate = new ConsoleCtrlDelegate(ConsoleCtrHandler);
                SetCtrlHandler(sCtrlDelegate, true);

                // ParseCommand can return null; in that case nothing executes and Main just
                // removes the handler.
                sCommand = Command.ParseCommand(args);

                if (sCommand != null)
                {
                    // The usage command gets its text here, built with no error message, before it
                    // runs.
                    if (sCommand is CommandUsage)
                    {
                        (sCommand as CommandUsage).Usage = Usage(null);
                    }

                    sCommand.Execute();
                }
            }
            catch (CommandUsageException e)
            {
                // Usage errors show the preamble, the exception message and the usage text, all
                // through a fresh CommandUsage.
                CommandUsage command = new CommandUsage();
                command.Usage = Usage(e);

                command.Execute();
            }
            catch (CommandFrameworkException e)
            {
                // Unlike usage errors, framework errors print the error on its own first and then
                // show the usage text.
                PrintError(e);
                CommandUsage command = new CommandUsage();
                command.Usage = Usage(e);

                command.Execute();
            }
            catch (CommandErrorException exp)
            {
                // sCommand is null if ParseCommand itself threw this, so the error is reported
                // directly in that case.
                if (sCommand != null)
                {
                    sCommand.HandleException(exp);
                }
                else
                {
                    PrintErrorAndLogException(exp);
                }
            }
            catch (System.Exception exception)
            {
                // Any other exception is logged with its inner-exception chain and then printed
                // with the preamble.
                PrintErrorAndLogException(exception);
            }
            finally
            {
                // Passing add as false removes the handler, so it is no longer called once Main
                // has returned.
                SetCtrlHandler(sCtrlDelegate, false);
            }
        }

        /// <summary>
        /// Builds the preamble, then the exception message if there is one, then the localized
        /// usage text; with null it is plain usage.
        /// </summary>
        private static string Usage(System.Exception exception)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(VersionInfo.GetUsagePreamble(Assembly.GetEntryAssembly()));
            sb.AppendLine();

            if (exception != null)
            {
                sb.AppendLine(exception.Message);
                sb.AppendLine();
            }

            sb.AppendLine(LocalStrings.Usage);

            return sb.ToString();
        }

        /// <summary>
        /// Prints nothing at all when exception is null, because the WriteLine call sits inside the
        /// null check.
        /// </summary>
        private static void PrintError(System.Exception exception)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VersionInfo.GetUsagePreamble(Assembly.GetEntryAssembly()));
            if (exception != null)
            {
                sb.AppendLine(exception.Message);
                sb.AppendLine();
                System.Console.WriteLine(sb.ToString());
            }
        }

        /// <summary>
        /// Writes the message, the stack trace and the indented inner exceptions, built by
        /// StackTraceMessage, to the log, then prints the preamble and the message to the console.
        /// </summary>
        private static void PrintErrorAndLogException(System.Exception exception)
        {
            if (exception != null)
            {
                DataStorageClientUtils.LogMessage(exception.StackTraceMessage());
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VersionInfo.GetUsagePreamble(Assembly.GetEntryAssembly()));
            sb.AppendLine();
            sb.AppendLine(exception.Message);
            sb.AppendLine();
            System.Console.WriteLine(sb.ToString());
        }

        /// <summary>
        /// Shape of the native control handler; its return value tells the system whether the event
        /// was handled.
        /// </summary>
        private delegate bool ConsoleCtrlDelegate(ConsoleEvents ctrlType);

        /// <summary>
        /// Adds the handler to the process handler list, or removes it, depending on Add.
        /// </summary>
        [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
        static extern bool SetConsoleCtrlHandler(ConsoleCtrlDelegate HandlerRoutine, bool Add);

        // Without kernel32 (Mono on Linux) the handler cannot be set; Ctrl+C then ends the process.
        private static void SetCtrlHandler(ConsoleCtrlDelegate handler, bool add)
        {
            try
            {
                SetConsoleCtrlHandler(handler, add);
            }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }

        /// <summary>
        /// Set by Main after parsing and read by ConsoleCtrHandler when a console event arrives.
        /// </summary>
        private static Command sCommand;
        private static ConsoleCtrlDelegate sCtrlDelegate;

        /// <summary>
        /// Cancels the running command and passes any failure from Cancel to the command's
        /// HandleException. Returning false hands the event on to the next handler, which by
        /// default ends the process.
        /// </summary>
        private static bool ConsoleCtrHandler(ConsoleEvents ctrlType)
        {
            try
            {
                sCommand.Cancel();
            }
            catch (System.Exception e)
            {
                sCommand.HandleException(e);
            }
            return false;
        }
    }
}
