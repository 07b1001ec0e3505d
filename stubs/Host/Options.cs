// Stand-in for the host CAD program: its command line.
using System;
using System.Collections.Generic;
using System.IO;

namespace Host
{
    public partial class Options
    {
        public static readonly string ExeDirectory = Path.GetDirectoryName(typeof(Options).Assembly.Location);

        /// <summary>The all-users add-ins folder (--addins); default: "addins" beside Host.exe.</summary>
        public string AddInsFolder = Path.Combine(ExeDirectory, "addins");
        /// <summary>The current user's add-ins folder (--user-addins); default: a folder in the user's application data.</summary>
        public string UserAddInsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "HostStandIn", "Addins");
        /// <summary>The journal log file (--journal); default: journal.txt beside Host.exe.</summary>
        public string JournalPath = Path.Combine(ExeDirectory, "journal.txt");
        public string ModelPath;
        public string SavePath;
        /// <summary>Seconds the host stays idle (raising Idling) after the commands, before shutdown (--idle).</summary>
        public double IdleSeconds;
        /// <summary>--sign-in USER:TOKEN, handed to the sign-in hook (Session.SignIn).</summary>
        public string SignInUser;
        public string SignInToken;
        public List<string> Commands = new List<string>();

        public static Options Parse(string[] args)
        {
            Options o = new Options();
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                switch (a)
                {
                    case "--addins": o.AddInsFolder = Path.GetFullPath(args[++i]); break;
                    case "--user-addins": o.UserAddInsFolder = Path.GetFullPath(args[++i]); break;
                    case "--journal": o.JournalPath = Path.GetFullPath(args[++i]); break;
                    case "--model": o.ModelPath = Path.GetFullPath(args[++i]); break;
                    case "--save": o.SavePath = Path.GetFullPath(args[++i]); break;
                    case "--pick": o.Picks.Add(args[++i]); break;
                    case "--answer": o.Answers.Add(ParseAnswer(args[++i])); break;
                    case "--library": o.Libraries.Add(args[++i]); break;
                    case "--playback": o.PlaybackPath = Path.GetFullPath(args[++i]); break;
                    case "--macros": o.MacrosFolder = Path.GetFullPath(args[++i]); break;
                    case "--idle": o.IdleSeconds = double.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture); break;
                    case "--sign-in":
                        string[] parts = args[++i].Split(new[] { ':' }, 2);
                        o.SignInUser = parts[0];
                        if (o.SignInUser == "") throw new ArgumentException("--sign-in " + args[i] + ": a user name is needed to sign in (USER:TOKEN)");
                        o.SignInToken = parts.Length > 1 ? parts[1] : "";
                        break;
                    default:
                        if (a.StartsWith("--")) throw new ArgumentException("Unknown option " + a);
                        o.Commands.Add(a);
                        break;
                }
            }
            return o;
        }

        public const string Usage =
            "Host.exe [--addins DIR] [--user-addins DIR] [--journal FILE] [--model FILE] [--save FILE]\n" +
            "         [--idle SECONDS] [--sign-in USER:TOKEN] [--pick X,Y,Z|#ID|FILE ...] [--answer ID ...]\n         [--library NAME=DIR ...] [--playback JOURNAL] [--macros DIR] [COMMAND ...]\n" +
            "COMMAND: an external command class or AddInId of a manifest, a ribbon button name, or a command id (e.g. ID_MEP_SPACE_NAMING_UTILITY).";
    }
}
