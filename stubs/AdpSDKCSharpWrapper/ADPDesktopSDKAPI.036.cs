// Stand-in for Autodesk.ADPDesktopSDK.ADPDesktopSDKAPI, the analytics desktop SDK's entry points
// (native-backed, not available here). It sends nothing anywhere: it keeps the opt-in in memory
// (off until set) and records each session it opens, with the user and the events, crashes and
// uninitialize it is sent, so a run can read them back through Sessions.
using System;
using System.Collections.Generic;
using Autodesk.ADPDesktopSDK.Facets;

namespace Autodesk.ADPDesktopSDK
{
    public static partial class ADPDesktopSDKAPI
    {
        // Status codes: 0 success, 1 refused (not opted in, disabled or unknown session);
        // IsOptedIn(JsonValue) gives 0 when opted in and 4 when not.
        const int Ok = 0, Refused = 1, NotOptedIn = 4;

        static readonly object gate = new object();
        static bool optedIn;
        static bool disabled;
        static readonly List<Session> sessions = new List<Session>();
        static readonly List<string> dialogs = new List<string>();

        /// <summary>Every session opened so far, in order.</summary>
        public static IList<Session> Sessions { get { lock (gate) return sessions.ToArray(); } }

        /// <summary>The languages of the consent dialogs asked for (no window is shown here).</summary>
        public static IList<string> DialogsShown { get { lock (gate) return dialogs.ToArray(); } }

        public static int DisplayDADialog(string lang, bool isDuringAppStartup, IntPtr? parentWindow)
        {
            lock (gate) dialogs.Add(lang);
            return Ok;
        }

        public static bool IsOptedIn()
        {
            lock (gate) return optedIn;
        }

        public static int IsOptedIn(JsonValue options)
        {
            lock (gate) return optedIn ? Ok : NotOptedIn;
        }

        public static int SetOptedIn(bool value)
        {
            lock (gate) optedIn = value;
            return Ok;
        }

        public static int DisableADP()
        {
            lock (gate) disabled = true;
            return Ok;
        }

        public static int Initialize(Product product, out string sessionId)
        {
            lock (gate)
            {
                sessionId = null;
                if (disabled || !optedIn)
                    return Refused;
                var session = new Session(Guid.NewGuid().ToString(), product);
                sessions.Add(session);
                sessionId = session.Id;
                return Ok;
            }
        }

        public static int SetUserInformation(User user)
        {
            lock (gate)
            {
                var session = sessions.FindLast(s => s.IsOpen);
                if (session == null)
                    return Refused;
                session.User = user;
                return Ok;
            }
        }

        public static int UnInitialize(string sessionId)
        {
            lock (gate)
            {
                var session = Open(sessionId);
                if (session == null)
                    return Refused;
                session.IsOpen = false;
                return Ok;
            }
        }

        public static int IsCollectionEnabled(string sessionId, string key, string value)
        {
            lock (gate) return Open(sessionId) != null && optedIn ? Ok : Refused;
        }

        public static int TrackEvent(string sessionId, Core core)
        {
            lock (gate)
            {
                var session = Open(sessionId);
                if (session == null || !optedIn)
                    return Refused;
                session.Events.Add(core);
                return Ok;
            }
        }

        public static int OnCrash(string sessionId, uint crashCount, long upTime, long callUpTime, string userGUID)
        {
            lock (gate)
            {
                var session = Open(sessionId);
                if (session == null)
                    return Refused;
                session.Crashes++;
                return Ok;
            }
        }

        static Session Open(string sessionId) =>
            disabled ? null : sessions.Find(s => s.IsOpen && s.Id == sessionId);
    }

    /// <summary>What one session was sent (read-back side of the stand-in).</summary>
    public class Session
    {
        internal Session(string id, Product product)
        {
            Id = id;
            Product = product;
        }

        public string Id { get; }
        public Product Product { get; }
        public User User { get; internal set; }
        public bool IsOpen { get; internal set; } = true;
        public int Crashes { get; internal set; }
        public List<Core> Events { get; } = new List<Core>();
    }

    public class JsonValue
    {
    }
}
