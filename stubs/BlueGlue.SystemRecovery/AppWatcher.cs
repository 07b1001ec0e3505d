// Stands in for Autodesk.BlueGlue.SystemRecovery.AppWatcher and TimeBomb: the time keeper that
// raises OnTimeout when a task armed with NewBomb is not stopped within its time.
using System;
using System.Threading;

namespace Autodesk.BlueGlue.SystemRecovery
{
    public delegate void TimeoutHandler(TimeBomb bomb);

    public sealed class TimeBomb
    {
        internal Timer Timer;

        internal TimeBomb(string type, int timeoutSeconds, string desc)
        {
            Type = type;
            TimeoutSeconds = timeoutSeconds;
            Desc = desc;
        }

        public string Type { get; }
        public string Desc { get; }
        public int TimeoutSeconds { get; }
        public bool Exploded { get; internal set; }
    }

    public sealed class AppWatcher
    {
        private static readonly AppWatcher s_instance = new AppWatcher();
        private readonly object m_lock = new object();

        public static AppWatcher GetInstance() => s_instance;

        public event TimeoutHandler OnTimeout;

        public bool Enabled { get; private set; }

        public void Enable()
        {
            Enabled = true;
        }

        /// <summary>Arms a bomb; only an enabled watcher counts its time.</summary>
        public TimeBomb NewBomb(string type, int timeoutSeconds, string desc)
        {
            var bomb = new TimeBomb(type, timeoutSeconds, desc);
            if (Enabled && timeoutSeconds > 0)
            {
                bomb.Timer = new Timer(_ => Explode(bomb), null, TimeSpan.FromSeconds(timeoutSeconds), Timeout.InfiniteTimeSpan);
            }
            return bomb;
        }

        public void StopBomb(TimeBomb bomb)
        {
            if (bomb == null) return;
            lock (m_lock)
            {
                bomb.Timer?.Dispose();
                bomb.Timer = null;
            }
        }

        private void Explode(TimeBomb bomb)
        {
            lock (m_lock)
            {
                if (bomb.Timer == null) return;
                bomb.Timer.Dispose();
                bomb.Timer = null;
                bomb.Exploded = true;
            }
            OnTimeout?.Invoke(bomb);
        }
    }
}
