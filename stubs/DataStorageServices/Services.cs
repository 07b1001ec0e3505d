// Stand-in for the host program's data storage services (namespace DataStorageServices) that the
// host-side central-model client calls.
using System;
using System.Configuration;
using System.Diagnostics;
using System.Threading;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace DataStorageServices
{
    /// <summary>The host's options: appSettings "section:key", else the caller's default.</summary>
    public static class OptionsService
    {
        public static string getProfileString(string section, string key)
        {
            return ConfigurationManager.AppSettings[section + ":" + key];
        }

        public static int getProfileInt(string section, string key, int defaultValue)
        {
            int value;
            return int.TryParse(getProfileString(section, key), out value) ? value : defaultValue;
        }
    }

    /// <summary>The host's journal: no journal is played back here; comments go to the trace.</summary>
    public static class JournalService
    {
        public static bool isJournalPlaying()
        {
            return false;
        }

        public static void outputComment(string comment)
        {
            Trace.WriteLine(comment);
        }
    }

    public static class AutoNameService
    {
        public static string getInstalledDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }

    /// <summary>The host's rules for reaching the server: plain (unsecured) access, always allowed.</summary>
    public static class RevitDBService
    {
        public static bool accessServerSecured()
        {
            return false;
        }

        public static bool serverBasedOperationIsAllowed()
        {
            return true;
        }

        public static string getRevitServerPathForCloudModel(ModelLocation modelLocation)
        {
            return modelLocation.RelativePath;
        }

        public static string getUserVisiblePathFromModelLocation(ModelLocation modelLocation)
        {
            return "RSN://" + modelLocation.CentralServer + "/" + (modelLocation.RelativePath ?? string.Empty).Replace('\\', '/');
        }
    }

    /// <summary>An operation that the host retries patiently while the central model is busy.</summary>
    public interface IAccessSurrogate
    {
        void doAccess();
        bool IsDone { get; }
        bool Succeeded { get; }
        void cancel();
    }

    /// <summary>Told while the host waits for a busy central model (the host shows this to the user).</summary>
    public class CentralLockedCallBackWrapper
    {
        public virtual void centralLocked(string server, string modelPath, string accessDescription, int attempt)
        {
        }
    }

    public static class PatientModelAccessService
    {
        public const int MaxAttempts = 10;
        public static readonly TimeSpan WaitBetweenAttempts = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Runs the access until it is done; between tries it tells the callback and waits. After
        /// MaxAttempts it cancels the access.
        /// </summary>
        public static void invokePatientModelAccess(IAccessSurrogate access, string server, string modelPath, string accessDescription, CentralLockedCallBackWrapper callBack)
        {
            for (int attempt = 1; ; attempt++)
            {
                access.doAccess();
                if (access.IsDone)
                    return;
                if (attempt >= MaxAttempts)
                {
                    access.cancel();
                    return;
                }
                if (callBack != null)
                    callBack.centralLocked(server, modelPath, accessDescription, attempt);
                Thread.Sleep(WaitBetweenAttempts);
            }
        }
    }
}

namespace RSEnterpriseClientRevitService
{
    // The host's client-service namespace: the central-model client imports it and calls nothing of it.
    internal static class NamespaceMarker { }
}
