/*
 * Turns the raw command-line words into one HostCommand object: the first word picks the command
 * type and the remaining words become that command's argument list. Command constructors in this
 * document check their arguments as they are built, so a bad argument surfaces as an exception
 * from Process rather than at execution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ATFRevitBroker.Commands;

namespace ATFRevitBroker
{
    internal sealed class CommandLineProcessor
    {
        private List<string> Args { get; }
        private string Command { get; }

        public CommandLineProcessor(string[] args)
        {
            // With no words at all both Command and Args stay null, and Process then falls through
            // to the usage command.
            if (args.Length > 0)
            {
                // Lowercasing with the invariant culture makes the command word case-insensitive,
                // e.g. "Translate" and "TRANSLATE" both become "translate".
                Command = args[0].ToLowerInvariant();
                if (args.Length > 1)
                    Args = args.Skip(1).ToList();
                else
                    Args = new List<string>();
            }
        }

        public HostCommand Process()
        {
            switch (Command)
            {
                case "init":
                    return new RceInitHostCommand(Args);
                case "open":
                    return new OpenRvtHostCommand(Args);
                case "save":
                    return new SaveRvtHostCommand(Args);
                case "create3dview":
                    return new Create3dViewHostCommand(Args);
                case "views":
                    return new Available3DViewsCommand(Args);
                case "image":
                    return new ImageHostCommand(Args);
                case "translate":
                    return new TranslateHostCommand(Args);
                case "incrementaltranslate":
                    return new IncrementalTranslateHostCommand(Args);
                case "close":
                    return new CloseRvtHostCommand(Args);
                case "info":
                    return new InfoCommand(Args);
                case "references":
                    return new GetReferencesCommand(Args);
                case "viewinfo":
                    return new ViewInfoHostCommand(Args);
                case "excludecategories":
                    return new ExcludeCategoriesCommand(Args);
                case "shutdown":
                    return new ShutdownHostCommand(Args);
                case "creatervt":
                    return new CreateRvtHostCommand(Args);
                case "updatervt":
                    return new UpdateRvtHostCommand(Args);
                case "createrfa":
                    return new CreateRfaHostCommand(Args);
                case "version":
                    return new VersionHostCommand(Args);
                case "gettranslationinfo":
                    return new GetTranslationInfoCommand(Args);
                case "getcoordinates":
                    return new CoordinatesCommand(Args);
            }
            // Any word that matches no case, including a null Command, yields the usage command.
            return new UsageCommand(Args);
        }

        public override string ToString()
        {
            return String.Join(" ", Args);
        }
    }
}
