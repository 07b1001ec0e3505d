// Stand-in for the engine's command-line runner (DynamoCLI). Usage:
//   mono DynamoCLI.exe [--extensions DIR] [--trust DIR] [other options the extensions read]
// Each DIR/*_ExtensionDefinition.xml (default: extensions/ beside the exe) names an extension:
//   <ExtensionDefinition><AssemblyPath>Ext.dll</AssemblyPath><TypeName>Ns.Class</TypeName></ExtensionDefinition>
// (AssemblyPath relative to the file). --trust adds a trusted graph folder to the model's preferences.
// The extensions get Startup, then Ready with the model; then the dispatcher of the main thread runs
// until standard input closes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;
using System.Xml.Linq;
using Dynamo.Configuration;
using Dynamo.Extensions;
using Dynamo.Models;

namespace DynamoCLI
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            WpfTypeShim.Resolver.Install();
            string extensionsDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "extensions");
            var preferences = new PreferenceSettings();
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "--extensions") extensionsDir = args[++i];
                else if (args[i] == "--trust") preferences.AddTrustedLocation(args[++i]);
            }

            var model = new DynamoModel(new DynamoModel.StartConfiguration
            {
                CLIMode = true,
                Preferences = preferences,
                PreferenceFilePath = Path.Combine(Path.GetTempPath(), "DynamoCLI.Preferences.xml"),
            });

            var extensions = new List<IExtension>();
            if (Directory.Exists(extensionsDir))
            {
                foreach (string file in Directory.GetFiles(extensionsDir, "*_ExtensionDefinition.xml"))
                {
                    XElement definition = XElement.Load(file);
                    string assemblyPath = Path.Combine(Path.GetDirectoryName(file), (string)definition.Element("AssemblyPath"));
                    Type type = Assembly.LoadFrom(assemblyPath).GetType((string)definition.Element("TypeName"), true);
                    var extension = (IExtension)Activator.CreateInstance(type);
                    extensions.Add(extension);
                    model.ExtensionManager.Add(extension);
                    extension.Startup(new StartupParams());
                    Console.WriteLine("Extension loaded: " + extension.Name);
                }
            }
            foreach (IExtension extension in extensions) extension.Ready(new ReadyParams(model));
            Console.WriteLine("Ready");

            Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
            var reader = new Thread(() =>
            {
                while (Console.In.ReadLine() != null) { }
                foreach (IExtension extension in extensions) extension.Shutdown();
                Environment.Exit(0);
            }) { IsBackground = true };
            reader.Start();
            Dispatcher.Run();
            return 0;
        }
    }
}
