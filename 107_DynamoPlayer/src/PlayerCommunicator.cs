/*
 * Base transport for the player server. A subclass binds a local port in Start, passes each
 * incoming message to HandleRequest, and sends replies through RespondToClient. The defaults
 * report no client and a failed start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;



namespace DynamoPlayer
{
    public class PlayerCommunicator
    {
        /// <summary>
        /// A value of -1 or any value at or below zero means pick a free port. A positive value
        /// pins the transport to that port.
        /// </summary>
        public int DesiredPort { get; set; } = -1;   
        protected const int _portRangeStart = 55000;
        protected const int _portRangeEnd = 56000;
        protected const int _serverRetryMax = 50;
        

        public Action<string> HandleRequest;
        public virtual void RespondToClient(string message) { }
        public virtual bool ClientConnected() { return false; }

        public virtual bool Start() { return false;  }

        public virtual int Port { get;  }
        public bool IsRunning { get; protected set; }
        /// <summary>
        /// Collects the local ports of active TCP connections, TCP listeners and UDP listeners. It
        /// then returns the first candidate not in that set and not in rangeExceptions.
        /// Enumerable.Range takes a start and a count, so (55000, 56000) yields 55000 through
        /// 110999. If no candidate is left, FirstOrDefault gives 0.
        /// </summary>
        protected int GetFreePort(int rangeStart, int rangeEnd,IEnumerable<int> rangeExceptions)
        {
            IPGlobalProperties ipGlobal = IPGlobalProperties.GetIPGlobalProperties();
            IEnumerable<System.Net.IPEndPoint> tcpConnInfoArray = from connaction in ipGlobal.GetActiveTcpConnections() select connaction.LocalEndPoint;
            var udpConnInfoArray = ipGlobal.GetActiveTcpListeners();
            var upConnActiveList = ipGlobal.GetActiveUdpListeners();
            var usedPorts = from endPoint in tcpConnInfoArray.Concat(udpConnInfoArray).Concat(upConnActiveList) select endPoint.Port;
            var unoccupiedPorts =  (from port in Enumerable.Range(rangeStart, rangeEnd) select port).Except(usedPorts).Except(rangeExceptions);
            return unoccupiedPorts.FirstOrDefault();

        }


    }
}
