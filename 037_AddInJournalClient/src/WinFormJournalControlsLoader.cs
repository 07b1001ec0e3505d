/*
 * Extends the journal control registries at runtime from assemblies listed in .jc XML files. Load
 * locates an AddInJrnCtls folder, and LoadDirectory walks every .jc file under it. LoadFile reads
 * the assembly paths each file lists, and LoadAssembly registers every marked journal control type
 * with the WinForms or WPF manager. Failures are logged as journal comments per file and per
 * assembly, so one bad entry does not stop the rest.
 */
using AddInJournalEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace AddInJournalClient
{
    /// <summary>
    /// Marks a journal control class with the UI control type it handles. It is allowed once per
    /// class and is not inherited, so each derived journal control needs its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class JournalControlAttribute : Attribute
    {
        public JournalControlAttribute(Type controlType)
        {
            ControlType = controlType;
        }

        public Type ControlType { get; private set; }
    }

    internal class WinFormJournalControlsLoader
    {
        /// <summary>
        /// Prefers the AddInJrnCtls folder under DataSharing.PlaybackPath. When that path is empty
        /// or has no such folder, it falls back to the folder of the executing assembly; if that
        /// folder lacks it too, nothing is loaded and nothing is logged.
        /// </summary>
        internal static void Load()
        {
            const string JournalControlsDirectory = "AddInJrnCtls";
            string rootPath = DataSharing.PlaybackPath;
            if (string.IsNullOrEmpty(rootPath) || !Directory.Exists(Path.Combine(rootPath, JournalControlsDirectory)))
            {
                rootPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }

            string directoryPath = Path.Combine(rootPath, JournalControlsDirectory);
            if (!Directory.Exists(directoryPath)) return;

            JournalWriter.WriteComment("AddInJournalClient is loading journal controls from path {0}", directoryPath);
            try
            {
                LoadDirectory(directoryPath);

            }
            catch (Exception e)
            {
                JournalWriter.WriteComment("AddInJournalClient fail to load journal controls from path {0} due to {1}", directoryPath, e.ToString());
            }
        }

        private static void LoadDirectory(string directoryPath)
        {
            // SearchOption.AllDirectories includes .jc files in every subfolder, and the per-file
            // catch keeps one unreadable file from stopping the others.
            IEnumerable<string> journalControlFiles = Directory.EnumerateFiles(directoryPath, "*.jc", SearchOption.AllDirectories);

            foreach (string filePath in journalControlFiles)
            {
                try
                {
                    LoadFile(filePath);
                }
                catch (Exception e)
                {
                    JournalWriter.WriteComment("AddInJournalClient fail to load journal control file {0} due to {1}", filePath, e.ToString());
                }
            }
        }

        private static void LoadFile(string filePath)
        {
            // Expected layout is a JournalControls root holding JournalControl elements, each with
            // one or more Assembly elements whose text is a path. A root with any other name
            // yields nothing.
            XDocument document = XDocument.Load(filePath);

            IEnumerable<XElement> journalControlsElements = document.Elements("JournalControls");

            foreach (XElement journalControlsElement in journalControlsElements)
            {
                IEnumerable<XElement> journalControlElements = journalControlsElement.Elements("JournalControl");
                foreach (XElement journalControlElement in journalControlElements)
                {
                    IEnumerable<XElement> assemblyElements = journalControlElement.Elements("Assembly");
                    foreach (XElement assemblyElement in assemblyElements)
                    {
                        string journalControlAssemblyPath = assemblyElement.Value;
                        try
                        {
                            // Relative paths are resolved against the folder of the .jc file, so
                            // the Assembly text sub\Ctl.dll in a file stored in folder F means
                            // F\sub\Ctl.dll.
                            if (!Path.IsPathRooted(journalControlAssemblyPath))
                            {
                                journalControlAssemblyPath = Path.Combine(Path.GetDirectoryName(filePath), journalControlAssemblyPath);
                            }
                            // A missing file is logged and skipped, and the loop moves on to the
                            // next Assembly element.
                            if (!File.Exists(journalControlAssemblyPath))
                            {
                                JournalWriter.WriteComment(
                                    "AddInJournalClient encounter an invalid assembly path {0} when loading journal control file {1}",
                                    journalControlAssemblyPath,
                                    filePath);
                                continue;
                            }
                            LoadAssembly(journalControlAssemblyPath);

                            // The first attribute of the JournalControl element is used only as a
                            // label in the log line.
                            if (journalControlElement.FirstAttribute != null)
                            {
                                JournalWriter.WriteComment("AddInJournalClient load journal control: {0} = {1}",
                                                               journalControlElement.FirstAttribute.Value,
                                                               journalControlAssemblyPath);
                            }
                            else
                            {
                                JournalWriter.WriteComment("AddInJournalClient load journal control: {0}",
                                                               journalControlAssemblyPath);
                            }
                        }
                        catch (Exception e)
                        {
                            JournalWriter.WriteComment("AddInJournalClient fail to load journal control: {0}  due to {1}",
                                                           journalControlAssemblyPath,
                                                           e.ToString());
                        }
                    }
                }
            }

        }

        private static void LoadAssembly(string assemblyPath)
        {
            // A type is registered only if it derives from WinformJournalControl or
            // WPFJournalControl and also carries JournalControlAttribute. The WinForms test runs
            // first, so a type that passes both goes only to the WinForms manager.
            // WinformJournalManager.Register replaces existing entries, and Initialize calls Load
            // after its built-in registrations, so a loaded type overrides the built-in one. An
            // exception from GetTypes lands in LoadFile's catch for that assembly.
            Assembly assembly = Assembly.LoadFrom(assemblyPath);
            foreach (Type type in assembly.GetTypes())
            {
                if (typeof(WinformJournalControl).IsAssignableFrom(type) && Attribute.IsDefined(type, typeof(JournalControlAttribute)))
                {
                    JournalControlAttribute attribute = (JournalControlAttribute)Attribute.GetCustomAttribute(type, typeof(JournalControlAttribute));
                    WinformJournalManager.Register(attribute.ControlType, type);
                }
                else if (typeof(WPFJournalControl).IsAssignableFrom(type) && Attribute.IsDefined(type, typeof(JournalControlAttribute)))
                {
                    JournalControlAttribute attribute = (JournalControlAttribute)Attribute.GetCustomAttribute(type, typeof(JournalControlAttribute));
                    WPFJournalManager.Register(attribute.ControlType, type);
                }
            }
        }
    }
}
