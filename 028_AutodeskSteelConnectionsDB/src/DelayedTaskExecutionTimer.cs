using System.Timers;

namespace Autodesk.SteelConnectionsDB
{
    //The purpose of this implementation is to wait a minimal amount of time (configurable) from when Process is called
    //for the first time from the outside, before reporting that the requested activity can start.

    //When Process is called, it immediately returns false, then waits at least minDelay.
    //If during that time Process is called again, it also returns false; the wait is not restarted (it is not parallel)
    //After minDelay, Process will return "true". It should be assumed that the requested activity can start.

    //Once the first Process returns true, the underlying mechanism is automatically reset, allowing a new wait cycle to occur.
    internal class DelayedTaskExecutionTimer
    {
        /// <summary>
        /// Process moves the state kNotStarted to kStarted; the timer callback moves it to
        /// kElapsed, and the first Process after that returns it to kNotStarted.
        /// </summary>
        enum State { kNotStarted, kStarted, kElapsed};

        private State _curTimerState = State.kNotStarted;
        private readonly Timer _timer = new Timer();

        internal DelayedTaskExecutionTimer(double minDelay = 5000)
        {
            Init(minDelay);
        }
        void Init(double minDelay)
        {
            // With AutoReset off, the timer fires once per Start, which gives exactly one kElapsed
            // per wait cycle.
            _timer.AutoReset = false;
            _timer.Interval = minDelay;
            _timer.Elapsed += TimerElapsed;

        }

        void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            // This runs on a thread-pool thread because no SynchronizingObject is set, so it can
            // change the state between two Process calls.
            _curTimerState = State.kElapsed;
        }

        internal bool Process()
        {
            switch (_curTimerState)
            {
                case State.kNotStarted:
                    _curTimerState = State.kStarted;
                    _timer.Start();
                    return false;
                case State.kStarted:
                    return false;
                case State.kElapsed:
                    // Returning to kNotStarted means the next Process starts a new full wait, so
                    // only one caller sees true per cycle.
                    _curTimerState = State.kNotStarted;
                    _timer.Stop();
                    break;
            }

            return true;
        }

        /// <summary>
        /// Drops any wait in progress; the next Process call restarts the delay from zero.
        /// </summary>
        internal void Reset()
        {
            _curTimerState = State.kNotStarted;
            if (_timer.Enabled)
            {
                _timer.Stop();
            }
        }
    }
}
