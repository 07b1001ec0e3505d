// Stands in for the lightbox DB add-in (Autodesk.LightboxDB): its start, which sets LightboxCore's data
// engine, rules manager, rules executor and changes tracker, and the storage helper that gives each
// host document its lightbox project. The repositories are kept in memory for the session (the
// stand-in writes nothing into the document); a commit tells the UI proxy that they changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using LightboxCoreImpl.UnitOfWork;

namespace Autodesk.LightboxDB
{
    public class LightboxDBApplication : IExternalDBApplication
    {
        /// <summary>The rules file read at start, beside this assembly.</summary>
        public const string RulesFileName = "LightboxRules.xml";

        public ExternalDBApplicationResult OnStartup(ControlledApplication application)
        {
            LightboxCoreImpl.DataEngine.Register();
            string rulesPath = Path.Combine(Path.GetDirectoryName(typeof(LightboxDBApplication).Assembly.Location), RulesFileName);
            LightboxCore.Engine.RulesManager = RulesManager.Load(rulesPath);
            LightboxCore.Engine.RulesExecutor = new RulesEngine();
            LightboxCore.Engine.ChangesTracker = new ChangesTracker();
            return ExternalDBApplicationResult.Succeeded;
        }

        public ExternalDBApplicationResult OnShutdown(ControlledApplication application)
        {
            RevitRepoStorageHelper.Instance.CloseAll();
            return ExternalDBApplicationResult.Succeeded;
        }
    }

    public class RevitRepoStorageHelper : IRepositoryStorage
    {
        public static RevitRepoStorageHelper Instance { get; } = new RevitRepoStorageHelper();

        private readonly Dictionary<Document, string> m_projectIds = new Dictionary<Document, string>();

        /// <summary>The lightbox project of the document, made on first use.</summary>
        public static string GetOrCreateLightboxProjectId(Document doc)
        {
            if (doc == null) return null;
            lock (Instance.m_projectIds)
            {
                if (!Instance.m_projectIds.TryGetValue(doc, out string id))
                {
                    LightboxCoreImpl.DataEngine.Register();
                    Instance.m_projectIds[doc] = id = "lb-" + Guid.NewGuid().ToString("N");
                }
                return id;
            }
        }

        /// <summary>The document of the lightbox project; null when no open document has it.</summary>
        public static Document GetRevitDocument(string lightboxProjectId)
        {
            lock (Instance.m_projectIds)
            {
                return Instance.m_projectIds.FirstOrDefault(p => p.Value == lightboxProjectId).Key;
            }
        }

        public void Committed(string lightboxProjectId)
        {
            LightboxClientManager.GetInstance().UIProxy?.LighboxReposUpdated(lightboxProjectId);
        }

        internal void CloseAll()
        {
            lock (m_projectIds)
            {
                foreach (string id in m_projectIds.Values) LightboxCore.Engine.CloseProject(id);
                m_projectIds.Clear();
            }
        }
    }
}

namespace Autodesk.LightboxDB
{
    using System.Configuration;
    using System.Diagnostics;

    /// <summary>The add-in's settings in the host program's .config file (the model changes page).</summary>
    public class ConfigurationHelper
    {
        public static ConfigurationHelper Instance { get; } = new ConfigurationHelper();

        private bool m_initialized;

        public string ModelChangesPagePath { get; private set; }

        /// <summary>Reads the setting "ModelChangesPagePath" once; a missing file or key leaves it null.</summary>
        public void Initialize()
        {
            if (m_initialized) return;
            m_initialized = true;
            try
            {
                var map = new ExeConfigurationFileMap { ExeConfigFilename = Process.GetCurrentProcess().MainModule.FileName + ".config" };
                ModelChangesPagePath = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings["ModelChangesPagePath"]?.Value;
            }
            catch (Exception)
            {
            }
        }
    }
}
