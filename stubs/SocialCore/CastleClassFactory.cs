// Stand-in for Autodesk.Social.Core.InversionOfControl.CastleClassFactory, the maker's wrapper around
// the Castle Windsor container: it loads Windsor XML config files and resolves the components they name.
using System;
using System.IO;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Castle.Windsor.Installer;
using Autodesk.Social.BaseEntities.Patterns;

namespace Autodesk.Social.Core.InversionOfControl
{
    public class CastleClassFactory
    {
        private readonly IWindsorContainer m_container = new WindsorContainer();

        public static CastleClassFactory Instance
        {
            get { return Singleton<CastleClassFactory>.Instance; }
        }

        /// <summary>
        /// Installs the components of a Windsor XML config file. A relative name is taken from the
        /// program's own folder.
        /// </summary>
        public void AddConfigFile(string configFile)
        {
            string path = Path.IsPathRooted(configFile)
                ? configFile
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFile);
            m_container.Install(Configuration.FromXmlFile(path));
        }

        public T Resolve<T>()
        {
            return m_container.Resolve<T>();
        }

        public bool IsRegistered<T>()
        {
            return m_container.Kernel.HasComponent(typeof(T));
        }
    }
}
