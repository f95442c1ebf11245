// Part of the stand-in for the WISDM services (see Program.cs): opens one WCF ServiceHost per
// service on loopback.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;
using WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef;
using WebServiceHelper.Wisdm.SMV.WisdmSmvInfosServiceRef;

namespace WisdmServicesStandIn
{
    /// <summary>
    /// The open hosts of the stand-in, each with a store of its own; Dispose closes them.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        public const int DefaultPort = 9248;
        public const string SltdPath = "/v2/wisdm/sltd/1.0/sltd.asmx";
        public const string SmvPath = "/v2/wisdm/smv/1.0/smv.asmx";
        public const string SmvInfosPath = "/v2/wisdm/smv/1.0/infos.asmx";

        public SmvStandInService Smv { get; private set; }

        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();

        public IEnumerable<Uri> Addresses
        {
            get { return _hosts.Select(host => host.Description.Endpoints[0].Address.Uri); }
        }

        /// <summary>Opens every service at http://localhost:port/...; SMV infos serves the SMV_*.xml files of smvSchemaFolder.</summary>
        public static StandInServer Start(int port, string smvSchemaFolder = null)
        {
            StandInServer server = new StandInServer();
            server.Open(new SltdStandInService(), typeof(WSSLTDSoap), port, SltdPath);
            server.Open(server.Smv = new SmvStandInService(), typeof(WSSMVSoap), port, SmvPath);
            server.Open(new SmvInfosStandInService(smvSchemaFolder), typeof(infosSoap), port, SmvInfosPath);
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
