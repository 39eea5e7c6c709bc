// Stand-in for the maker's utilities library (Cyretix.As.Oib.Common.Utilities), which cannot be had:
// hosts a callback receiver on a thread of its own.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.ServiceModel;
using System.Threading;

namespace Cyretix.As.Oib.Common.Utilities
{
    public static class ThreadedCallbackHost
    {
        private static readonly Dictionary<int, HostThread> s_hosts = new Dictionary<int, HostThread>();

        /// <summary>
        /// Opens a host for the singleton receiver with one endpoint of the contract on strEndpoint, or,
        /// when that is null, on a free port of this machine. Returns the id of the hosting thread.
        /// </summary>
        public static int StartCallback(string strEndpoint, object receiver, Type contract, bool bReliable, out string callbackUri)
        {
            string strAddress = strEndpoint ?? string.Format("http://{0}:{1}/{2}/{3}", Dns.GetHostName(), GetFreePort(),
                                                             contract.Name, Guid.NewGuid());
            ServiceHost host = new ServiceHost(receiver);
            host.AddServiceEndpoint(contract, EndpointHelper.CreateBindingFromEndpointString(strAddress, string.Empty, bReliable),
                                    strAddress);

            HostThread hostThread = new HostThread { Host = host };
            hostThread.Thread = new Thread(hostThread.Run) { IsBackground = true, Name = "Callback host " + strAddress };
            hostThread.Thread.Start();
            hostThread.Opened.WaitOne();
            if (hostThread.Error != null)
            {
                ExceptionDispatchInfo.Capture(hostThread.Error).Throw();
            }

            lock (s_hosts)
            {
                s_hosts[hostThread.Thread.ManagedThreadId] = hostThread;
            }
            callbackUri = strAddress;
            return hostThread.Thread.ManagedThreadId;
        }

        /// <summary>
        /// Closes the host that StartCallback returned the id of and ends its thread; an unknown id is ignored.
        /// </summary>
        public static void StopCallback(int nThreadId)
        {
            HostThread hostThread;
            lock (s_hosts)
            {
                if (!s_hosts.TryGetValue(nThreadId, out hostThread))
                    return;
                s_hosts.Remove(nThreadId);
            }
            hostThread.Stop.Set();
            hostThread.Thread.Join();
        }

        private static int GetFreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int nPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return nPort;
        }

        private class HostThread
        {
            public ServiceHost Host;
            public Thread Thread;
            public Exception Error;
            public readonly ManualResetEvent Opened = new ManualResetEvent(false);
            public readonly ManualResetEvent Stop = new ManualResetEvent(false);

            public void Run()
            {
                try
                {
                    Host.Open();
                }
                catch (Exception ex)
                {
                    Error = ex;
                    Host.Abort();
                    return;
                }
                finally
                {
                    Opened.Set();
                }

                Stop.WaitOne();
                try
                {
                    Host.Close();
                }
                catch
                {
                    Host.Abort();
                }
            }
        }
    }
}
