/*
 * Reaches COM classes through a helper COM server, REX.Application, that is driven entirely by
 * late-bound calls. REXApplicationServer wraps that server in a COMObject and creates it lazily at
 * the start of every member. If its class id cannot be created, it runs REX.exe /regserver from
 * the REX folder and retries once. When the server stays unavailable, each member returns null,
 * false, -1 or nothing. REXProxyCOMServer and REXx86Proxy each keep one static
 * REXApplicationServer created on first use; REXx86Proxy uses it only in a 64-bit process and
 * otherwise creates objects directly. REXApplicationServer2015 repeats the same start-up with
 * another class id and the 2015 REX folder.
 */
using System;
using Autodesk.REX.Framework;

namespace REX.Common
{
    public class REXProxyCOMServer
    {
        /// <summary>
        /// Shared by all callers and created on the first request; nothing here resets it.
        /// </summary>
        public static REXApplicationServer appServer;

        public static object CreateObjectByCLSID(string ClassID)
        {
            if (appServer == null) appServer = new REXApplicationServer();
            // Asks the server for a server-side object, whereas REXx86Proxy calls the server's
            // CreateObjectByCLSID.
            return appServer.CreateServerObjectByCLSID(ClassID);
        }

        public static object CreateObjectByProgID(string ProgID)
        {
            if (appServer == null) appServer = new REXApplicationServer();
            return appServer.CreateServerObjectByProgID(ProgID);
        }
    }

    public class REXx86Proxy
    {
        public static REXApplicationServer appServer;

        public static object CreateObjectByCLSID(string ClassID)
        {
            // Only a 64-bit process is routed to the server; a 32-bit or Other process creates the
            // class in-process below.
            if (REXLibrary.GetProcessArchitectureByEnum() == REXEnums.ProcessArchitecture.x64)
            {
                if (appServer == null) appServer = new REXApplicationServer();
                return appServer.CreateObjectByCLSID(ClassID);
            }
            // Unlike COMObject.CreateClassId, a malformed ClassID or a failed CreateInstance
            // throws here instead of yielding null.
            System.Type t = System.Type.GetTypeFromCLSID(new System.Guid(ClassID), false);
            if (t != null)
                return Activator.CreateInstance(t);
            return null;
        }

        public static object CreateObjectByProgID(string ProgID)
        {
            if (REXLibrary.GetProcessArchitectureByEnum() == REXEnums.ProcessArchitecture.x64)
            {
                if (appServer == null) appServer = new REXApplicationServer();
                return appServer.CreateObjectByProgID(ProgID);
            }
            System.Type t = Type.GetTypeFromProgID(ProgID);
            if (t != null)
                return Activator.CreateInstance(t);
            return null;
        }
    }

    public class REXApplicationServer
    {
        protected COMObject AREXAppRef;

        public object Connect(string Name)
        {
            // 600000 ms, i.e. ten minutes, is the default wait passed to the server's Connect.
            return Connect(Name, "", 600000);
        }

        public object Connect(string Name, string Arguments)
        {
            return Connect(Name, Arguments, 600000);
        }

        public object Connect(string Name, string Arguments, long WaitTime)
        {
            // Every public member starts with Create, so the first call of any of them creates, or
            // registers and creates, the server.
            if (!Create()) return null;
            return AREXAppRef.Invoke("Connect", Name, Arguments, WaitTime);
        }

        public bool RegisterCOMObject(string Name, object Obj)
        {
            if (!Create()) return false;
            // The unboxing cast throws if the server returns null or a value that is not a bool.
            return (bool)AREXAppRef.Invoke("RegisterObject", Name, Obj);
        }

        public void UnRegisterCOMObject(string Name)
        {
            if (!Create()) return;
            AREXAppRef.Invoke("UnRegisterObject", Name);
        }

        public object GetObject(string Name)
        {
            if (!Create()) return null;
            return AREXAppRef.Invoke("GetObject", Name);
        }

        public object WaitForObject(string Name, long WaitTime)
        {
            if (!Create()) return null;
            return AREXAppRef.Invoke("WaitForObject", Name, WaitTime);
        }

        public void BreakWaiting()
        {
            if (!Create()) return;
            // Sends the name "break" through Connect with no arguments and the ten-minute default
            // wait.
            Connect("break");
        }

        public int Language
        {
            get
            {
                if (!Create()) return -1;
                // -1 is returned when the server is unavailable; otherwise the server's value is
                // unboxed as int.
                return (int)AREXAppRef.Get("Language");
            }
            set
            {
                if (!Create()) return;
                AREXAppRef.Put("Language", value);
            }
        }

        public void ReleaseApplication()
        {
            if (!Create()) return;
            AREXAppRef.Invoke("ReleaseApplication");
        }

        public object CreateServerObjectByCLSID(string ClassID)
        {
            if (!Create()) return null;
            // Braces are added when missing, e.g. "ABC" becomes "{ABC}"; a null ClassID throws on
            // StartsWith.
            if (!ClassID.StartsWith("{")) ClassID = "{" + ClassID + "}";
            return AREXAppRef.Invoke("CreateServerObjectByCLSID", ClassID);
        }

        public object CreateServerObjectByProgID(string ProgID)
        {
            if (!Create()) return null;
            return AREXAppRef.Invoke("CreateServerObjectByProgID", ProgID);
        }

        public object CreateObjectByCLSID(string ClassID)
        {
            if (!Create()) return null;
            if (!ClassID.StartsWith("{")) ClassID = "{" + ClassID + "}";
            return AREXAppRef.Invoke("CreateObjectByCLSID", ClassID);
        }

        public object CreateObjectByProgID(string ProgID)
        {
            if (!Create()) return null;
            return AREXAppRef.Invoke("CreateObjectByProgID", ProgID);
        }

        protected virtual bool Create()
        {
            // A new server is made only when none is held, so one whose Object has been cleared is
            // created afresh.
            if (AREXAppRef == null || AREXAppRef.Object == null)
            {
                AREXAppRef = new COMObject();
                if (!AREXAppRef.CreateClassId("{682E6CE1-633D-4842-8EE4-EBCA0CEEEF44}"))
                {
                    // For registration, REX.exe in the dedicated version's REX folder runs with
                    // /regserver, and this thread blocks until it exits before the single retry.
                    System.Diagnostics.Process p = System.Diagnostics.Process.Start(
                        System.IO.Path.Combine(new REXEnvironment(REXConst.ENG_DedicatedVersionName)
                            .GetPath(REXEnvironment.PathType.REX), "REX.exe"), "/regserver");
                        p.WaitForExit();
                        if (!AREXAppRef.CreateClassId("{682E6CE1-633D-4842-8EE4-EBCA0CEEEF44}"))
                        {
                            // A second failure is only logged at Debug level; Create then returns
                            // false and callers get their fallback values.
                            REXLogger.Set("Engine");
                            REXLogger.Log(REXLogger.Level.Debug, "Can't create REX.Application COM server!");
                        }
                }
            }
            return AREXAppRef.Object != null;
        }
    }

    public class REXApplicationServer2015 : REXApplicationServer
    {
        /// <summary>
        /// Follows the base Create step by step but uses its own class id and a REX path in which
        /// the dedicated version name is replaced by "2015".
        /// </summary>
        protected override bool Create()
        {
            if (AREXAppRef == null || AREXAppRef.Object == null)
            {
                AREXAppRef = new COMObject();
                if (!AREXAppRef.CreateClassId("{BAB78A1C-56DF-430E-A3EF-E31C887F175E}"))
                {
                    System.Diagnostics.Process p = System.Diagnostics.Process.Start(
                        System.IO.Path.Combine(new REXEnvironment("2015")
                            .GetPath(REXEnvironment.PathType.REX).Replace(REXConst.ENG_DedicatedVersionName,"2015"), "REX.exe"), "/regserver");
                        p.WaitForExit();
                        if (!AREXAppRef.CreateClassId("{BAB78A1C-56DF-430E-A3EF-E31C887F175E}"))
                        {
                            REXLogger.Set("Engine");
                            REXLogger.Log(REXLogger.Level.Debug, "Can't create REX.Application COM server!");
                        }
                }
            }
            return AREXAppRef.Object != null;
        }
    }
}
