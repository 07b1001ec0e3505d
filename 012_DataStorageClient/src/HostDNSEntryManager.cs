/*
 * Caches DNS lookups per host name behind a lazily created, process-wide instance. GetHostDNSName
 * lowercases its input and returns the HostName of a cached IPHostEntry when one exists. Otherwise
 * it resolves through Dns.GetHostEntry and stores only successful results. One lock guards both
 * the cache and the lookup, so concurrent callers resolve one at a time.
 */
using System.Net;
using System.Collections.Generic;

namespace DataStorageClient
{
    /// <summary>
    /// This manager is to manage host dns entry.
    /// </summary>
    public class HostDNSEntryManager
    {
        #region Private Members

        /// <summary>
        /// The map which maps host name to DNS entry.
        /// </summary>
        private Dictionary<string, IPHostEntry> m_hostNameToDNSEntryMap;

        #endregion

        #region Constructor

        /// <summary>
        /// Private constructor for singleton.
        /// </summary>
        private HostDNSEntryManager()
        {
            m_hostNameToDNSEntryMap = new Dictionary<string, IPHostEntry>();
        }

        /// <summary>
        /// Singleton accessor.
        /// </summary>
        public static HostDNSEntryManager Instance
        {
            get
            {
                // Double-checked locking: the unlocked test skips the lock once the instance
                // exists, and the volatile field keeps other threads from seeing a half-built
                // instance.
                if (null == sHostDNSEntryManager)
                {
                    lock (HostDNSEntryManager.lockForCreateInstance)
                    {
                        if (null == sHostDNSEntryManager)
                        {
                            sHostDNSEntryManager = new HostDNSEntryManager();
                        }
                    }
                }

                return sHostDNSEntryManager;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets host DNS name.
        /// </summary>
        /// <param name="hostNameOrAddress">Host name or ip address.</param>
        /// <returns></returns>
        public string GetHostDNSName(string hostNameOrAddress)
        {
            // Null or empty input returns an empty string without touching the cache or DNS.
            if(string.IsNullOrEmpty(hostNameOrAddress))
            {
                return string.Empty;
            }

            // host name or DNS name is case insensitive.
            string key = hostNameOrAddress.ToLower();

            // Lowercased keys make "ServerA" and "servera" share one entry. The lock is held
            // across the DNS call, so a slow lookup blocks every other caller, including those
            // that would hit the cache.
            lock(HostDNSEntryManager.lockForAccessMap)
            {
                if (m_hostNameToDNSEntryMap.ContainsKey(key))
                {
                    return m_hostNameToDNSEntryMap[key].HostName;
                }

                IPHostEntry ipEntry = null;
                try
                {
                    ipEntry = Dns.GetHostEntry(key);
                }
                catch (System.Exception ex)
                {
                    string log = string.Format(
                        "Failed to resolve DNS entry of Host {0}: {1}",
                        hostNameOrAddress, ex.Message);
                    DataStorageClientUtils.LogMessage(log);
                    // Failures are logged and the caller's original text is returned. Nothing is
                    // cached, so the next call for the same name tries DNS again.
                    return hostNameOrAddress;
                }
                m_hostNameToDNSEntryMap[key] = ipEntry;

                return ipEntry.HostName;
            }
        }

        #endregion

        #region Private Static Members

        private static volatile HostDNSEntryManager sHostDNSEntryManager = null;

        private static object lockForCreateInstance = new object();

        private static object lockForAccessMap = new object();

        #endregion
    }
}
