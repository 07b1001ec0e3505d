// Stand-in for the host CAD program: one run of the host. It loads the add-ins of the manifests, opens a
// model, runs commands, idles, saves and shuts the add-ins down. It also serves the API calls that reach
// into the host (LoadAddIn, LoadPackageContents, PostCommand).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Host
{
    public partial class Session : IHostServices
    {
        private class LoadedAddIn
        {
            public AddInEntry Entry;
            public object Instance;
        }

        private readonly List<LoadedAddIn> m_applications = new List<LoadedAddIn>();
        private readonly List<AddInEntry> m_commands = new List<AddInEntry>();
        private readonly HashSet<Guid> m_addInIds = new HashSet<Guid>();
        private readonly Queue<RevitCommandId> m_posted = new Queue<RevitCommandId>();
        private HostContext m_context;

        public Session(Options options) { Options = options; }

        public Options Options { get; }

        /// <summary>The open model; null while none is open.</summary>
        public Document Document => m_context?.ActiveDocument;

        /// <summary>The whole run: start, model, commands, idling, save, shutdown. Returns the number of failed commands.</summary>
        public int Run()
        {
            Start();
            if (Options.ModelPath != null) OpenModel(Options.ModelPath);
            Idle();
            int failed = 0;
            foreach (string command in Options.Commands)
            {
                if (!RunCommand(command)) failed++;
                Idle();
            }
            DateTime until = DateTime.Now.AddSeconds(Options.IdleSeconds);
            while (DateTime.Now < until)
            {
                Thread.Sleep(100);
                Idle();
            }
            if (Options.SavePath != null && Document != null) SaveModel(Options.SavePath);
            CloseModel();
            Shutdown();
            return failed;
        }

        /// <summary>
        /// The sign-in hook: called at start with --sign-in USER:TOKEN. The stand-in signs no one in; a
        /// later issue implements this partial method in a file of its own.
        /// </summary>
        partial void SignIn(string user, string token);

        public void Start()
        {
            Directory.CreateDirectory(Options.AddInsFolder);
            Directory.CreateDirectory(Options.UserAddInsFolder);
            m_context = new HostContext(Options.UserAddInsFolder, Options.AddInsFolder, Options.JournalPath, this);
            Autodesk.Revit.ApplicationServices.Application.ModelReader = (app, path) => ModelFile.Read(app.Context, path);
            GivePicksAndLibraries();
            if (Options.MacrosFolder != null) ModelFile.ReadMacroFolder(m_context, Options.MacrosFolder);
            GiveAnswers();
            AddInJournaling.HostJournal.Start(Options.JournalPath, Options.PlaybackPath);
            Console.WriteLine("Host stand-in: add-ins from " + Options.AddInsFolder + " and " + Options.UserAddInsFolder);
            if (Options.SignInUser != null) SignIn(Options.SignInUser, Options.SignInToken);

            foreach (string folder in new[] { Options.AddInsFolder, Options.UserAddInsFolder }.Distinct())
            {
                foreach (string manifest in Directory.GetFiles(folder, "*.addin").OrderBy(p => p, StringComparer.Ordinal))
                {
                    try
                    {
                        LoadAddIn(manifest);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("[AddIn] " + manifest + ": " + e.Message);
                        m_context.WriteJournal("Can't load manifest " + manifest + ": " + e.Message, true);
                    }
                }
            }
            m_context.RaiseApplicationInitialized();
            PrintUi();
        }

        private void PrintUi()
        {
            foreach (RibbonPanel panel in m_context.RibbonPanels)
            {
                foreach (RibbonItem item in panel.GetItems())
                {
                    PushButton button = item as PushButton;
                    Console.WriteLine("[Ribbon] " + panel.TabName + " / " + panel.Name + " / " + item.Name + " \"" + item.ItemText + "\""
                        + (button != null ? " -> " + button.ClassName : ""));
                }
            }
            foreach (AddInCommandBinding binding in m_context.Bindings.Values)
                Console.WriteLine("[Binding] " + binding.FiredCommandId.Name);
            foreach (AddInEntry command in m_commands)
                Console.WriteLine("[Command] " + command);
        }

        /// <summary>Loads every add-in of a manifest: applications start at once, commands are registered.</summary>
        public void LoadAddIn(string manifestPath)
        {
            List<AddInEntry> entries = Manifest.Read(manifestPath);
            foreach (AddInEntry entry in entries)
            {
                if (m_addInIds.Contains(entry.AddInId))
                    throw new InvalidOperationException("The AddInId " + entry.AddInId + " of " + entry + " is loaded already.");
                if (!File.Exists(entry.AssemblyPath))
                    throw new FileNotFoundException("The assembly " + entry.AssemblyPath + " of " + entry + " does not exist.");
            }
            foreach (AddInEntry entry in entries)
            {
                m_addInIds.Add(entry.AddInId);
                if (entry.Type == "Command")
                {
                    m_commands.Add(entry);
                    RevitCommandId.RegisterAddInCommand(entry.AddInId);
                    Console.WriteLine("[AddIn] " + entry + " Command: registered");
                    continue;
                }
                object instance = CreateInstance(entry.AssemblyPath, entry.FullClassName);
                string result;
                m_context.ActiveAddInId = new AddInId(entry.AddInId);
                if (entry.Type == "Application")
                    result = ((IExternalApplication)instance).OnStartup(m_context.UIControlledApplication).ToString();
                else
                    result = ((IExternalDBApplication)instance).OnStartup(m_context.ControlledApplication).ToString();
                Console.WriteLine("[AddIn] " + entry + " " + entry.Type + ": OnStartup -> " + result);
                if (result != "Succeeded") throw new InvalidOperationException(entry + ": OnStartup returned " + result);
                m_applications.Add(new LoadedAddIn { Entry = entry, Instance = instance });
            }
        }

        /// <summary>Loads the manifests that a bundle's PackageContents.xml names (ComponentEntry ModuleName ending .addin).</summary>
        public void LoadPackageContents(string packageContentsPath)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(packageContentsPath));
            foreach (XElement entry in XDocument.Load(packageContentsPath).Descendants("ComponentEntry"))
            {
                string module = (string)entry.Attribute("ModuleName");
                if (module != null && module.EndsWith(".addin", StringComparison.OrdinalIgnoreCase))
                    LoadAddIn(Path.Combine(dir, module.TrimStart('.', '/', '\\')));
            }
        }

        private static object CreateInstance(string assemblyPath, string className)
        {
            Assembly assembly = Assembly.LoadFrom(assemblyPath);
            AddInLoaded(assembly);
            Type type = assembly.GetType(className, true);
            return Activator.CreateInstance(type, true);
        }

        public void OpenModel(string path)
        {
            Document doc = ModelFile.Read(m_context, path);
            m_context.ActiveDocument = doc;
            Console.WriteLine("[Model] opened " + path + " (" + doc.AllElements.Count() + " elements)");
            LoadExternalResources(LoadOperationType.Automatic);
            // Revit raises DocumentOpening before it reads a model; this stub reads the file and
            // loads its external resources without raising it, and then raises only
            // DocumentOpened.
            m_context.RaiseDocumentOpened(doc);
            if (doc.ActiveView != null) m_context.UIControlledApplication.RaiseViewActivated(null, doc.ActiveView);
        }

        public void SaveModel(string path)
        {
            ModelFile.Write(Document, path);
            Document.PathName = path;
            Document.IsModified = false;
            Console.WriteLine("[Model] saved " + path);
            // Revit raises DocumentSaving before it writes a model; this stub writes the file
            // first and raises only the saved event afterwards.
            m_context.RaiseDocumentSaved(Document);
        }

        public void CloseModel()
        {
            Document doc = Document;
            if (doc == null) return;
            m_context.RaiseDocumentClosing(doc);
            m_context.ActiveDocument = null;
            m_context.RaiseDocumentClosed(doc);
        }

        /// <summary>Raises Idling and runs the external events raised so far and what the thread's dispatcher has queued.</summary>
        public void Idle()
        {
            m_context.RaiseIdling();
            ExternalEvent.RunPending(m_context);
            RunDispatcher();
        }

        /// <summary>Runs one command by name, then the commands it posted. False when it could not run or failed.</summary>
        public bool RunCommand(string name)
        {
            Console.WriteLine("> " + name);
            bool ok = Dispatch(name, null);
            while (m_posted.Count > 0)
            {
                RevitCommandId posted = m_posted.Dequeue();
                Console.WriteLine("> (posted) " + posted.Name);
                ok &= Dispatch(posted.Name, posted);
            }
            return ok;
        }

        /// <summary>
        /// Revit allows one posted command at a time and throws when another is posted before the
        /// first has run; this stub queues every post, and RunCommand then runs all of them in
        /// order.
        /// </summary>
        void IHostServices.PostCommand(RevitCommandId commandId) => m_posted.Enqueue(commandId);

        private bool Dispatch(string name, RevitCommandId id)
        {
            try
            {
                if (id == null && TryServerCommand(name, out bool done)) return done;
                if (id == null)
                {
                    AddInEntry command = m_commands.FirstOrDefault(c => c.FullClassName == name || c.Name == name);
                    if (command != null) return IsAvailable(command.AssemblyPath, command.AvailabilityClassName) && Execute(command.AssemblyPath, command.FullClassName);

                    PushButton button = m_context.RibbonPanels.SelectMany(p => p.GetItems()).OfType<PushButton>()
                        .FirstOrDefault(b => b.Name == name || b.ItemText == name);
                    if (button != null) return IsAvailable(button.AssemblyName, button.AvailabilityClassName) && Execute(button.AssemblyName, button.ClassName);

                    id = RevitCommandId.LookupCommandId(name);
                    if (id == null)
                    {
                        Console.WriteLine("  unknown command " + name);
                        return false;
                    }
                }

                if (m_context.Bindings.TryGetValue(id.Id, out AddInCommandBinding binding))
                {
                    if (!binding.RaiseCanExecute(m_context.UIApplication, Document))
                    {
                        Console.WriteLine("  " + id.Name + " cannot execute now");
                        return false;
                    }
                    if (binding.HasExecuted)
                    {
                        binding.RaiseExecuted(m_context.UIApplication, Document);
                        Console.WriteLine("  " + id.Name + " executed through its binding");
                        return true;
                    }
                }
                if (id.IsAddInCommand)
                {
                    AddInEntry command = m_commands.First(c => c.AddInId.ToString("D") == id.Name);
                    return IsAvailable(command.AssemblyPath, command.AvailabilityClassName) && Execute(command.AssemblyPath, command.FullClassName);
                }
                // Revit runs a built-in command that is posted or looked up by its id; this stub
                // runs none of them and still reports success, so the caller gets true whatever
                // that command would have done.
                Console.WriteLine("  " + id.Name + ": a command of the host itself, no action in the stand-in");
                return true;
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.WriteLine("  " + name + " failed: " + inner.GetType().Name + ": " + inner.Message);
                return false;
            }
        }

        private bool Execute(string assemblyPath, string className)
        {
            if (!Path.IsPathRooted(assemblyPath)) assemblyPath = Path.Combine(Options.AddInsFolder, assemblyPath);
            IExternalCommand command = (IExternalCommand)CreateInstance(assemblyPath, className);
            string message = "";
            Result result = command.Execute(new ExternalCommandData(m_context.UIApplication), ref message, new ElementSet());
            Console.WriteLine("  " + className + ": " + result + (string.IsNullOrEmpty(message) ? "" : " (" + message + ")"));
            return result == Result.Succeeded;
        }

        /// <summary>Calls OnShutdown of every application, the last started first.</summary>
        public void Shutdown()
        {
            for (int i = m_applications.Count - 1; i >= 0; i--)
            {
                LoadedAddIn app = m_applications[i];
                string result;
                try
                {
                    if (app.Instance is IExternalApplication ui)
                        result = ui.OnShutdown(m_context.UIControlledApplication).ToString();
                    else
                        result = ((IExternalDBApplication)app.Instance).OnShutdown(m_context.ControlledApplication).ToString();
                }
                catch (Exception e)
                {
                    result = "Failed: " + e.Message;
                }
                Console.WriteLine("[AddIn] " + app.Entry + ": OnShutdown -> " + result);
            }
            m_applications.Clear();
            AddInJournaling.HostJournal.Stop();
        }
    }
}
