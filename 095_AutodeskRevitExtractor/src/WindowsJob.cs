using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Autodesk.RevitExtractor
{
    /// <summary>
    /// Groups the client processes of one extraction: the processes still running when the job is
    /// disposed are killed with it.
    /// </summary>
    internal sealed class WindowsJob : IDisposable
    {
        private readonly List<Process> m_processes = new List<Process>();

        public void AddProcess(Process process)
        {
            if (process == null)
            {
                throw new ArgumentNullException(nameof(process));
            }
            lock (m_processes)
            {
                m_processes.Add(process);
            }
        }

        public void Dispose()
        {
            lock (m_processes)
            {
                foreach (var process in m_processes)
                {
                    try
                    {
                        if (!process.HasExited)
                        {
                            process.Kill();
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // already gone
                    }
                }
                m_processes.Clear();
            }
        }
    }
}
