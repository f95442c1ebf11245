// Part of the stand-in for the WISDM services (see Program.cs): opens one WCF ServiceHost per
// service on loopback.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;

namespace WisdmServicesStandIn
{
    /// <summary>
    /// The open hosts of the stand-in, each with a store of its own; Dispose closes them.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        public const int DefaultPort = 9248;
        public const string SltdPath = "/v2/wisdm/sltd/1.0/sltd.asmx";

        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();

        public IEnumerable<Uri> Addresses
        {
            get { return _hosts.Select(host => host.Description.Endpoints[0].Address.Uri); }
        }

        /// <summary>Opens every service at http://localhost:port/...</summary>
        public static StandInServer Start(int port)
        {
            StandInServer server = new StandInServer();
            server.Open(new SltdStandInService(), typeof(WSSLTDSoap), port, SltdPath);
            return server;
        }

        private void Open(object service, Type contract, int port, string path)
        {
            ServiceHost host = new ServiceHost(service);
            host.AddServiceEndpoint(contract, new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, "http://localhost:" + port + path);
            host.Open();
            _hosts.Add(host);
        }

        public void Dispose()
        {
            foreach (ServiceHost host in _hosts)
            {
                host.Close();
            }
        }
    }
}
