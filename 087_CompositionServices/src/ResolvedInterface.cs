/*
 * Resolves T lazily from the shared container and releases that export on Dispose. If the
 * container does not hold exactly one export of T, the error is caught and Object is null.
 */
using System;
using System.ComponentModel.Composition.Hosting;

namespace CompositionServices
{
    public sealed class ResolvedInterface<T> : IDisposable where T : class
    {
        private Lazy<T> m_export = null;

        public T Object
        {
            get
            {
                // The first read of Value is what creates the part.
                return m_export?.Value;
            }
        }

        public ResolvedInterface()
        {
            try
            {
                m_export = CompositionBase.Container.GetExport<T>();
            }
            catch
            {
                m_export = null;
            }
        }

        public void Dispose()
        {
            if (m_export != null)
            {
                CompositionBase.Container.ReleaseExport(m_export);
            }
        }
    }
}
