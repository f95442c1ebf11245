/*
 * Starts StandInServer on a free loopback port over a temporary folder holding two schema files,
 * then checks what SmvInfosServiceHelper lists and returns once the client configuration points at
 * that server. Each test gets its own folder and server, both removed in Dispose.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Configuration;
using System.Xml;
using WebServiceHelper.Wisdm.SMV;
using WisdmServicesStandIn;
using Xunit;

namespace WisdmDesktopApps.Tests
{
    /// <summary>SmvInfosServiceHelper against the stand-in server, started in-process on a free loopback port.</summary>
    public class SmvServiceHelperTests : IDisposable
    {
        /// <summary>
        /// A random name under the temp folder, so each instance gets a folder of its own.
        /// </summary>
        private readonly string _schemaFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly StandInServer _server;
        private readonly int _port;

        public SmvServiceHelperTests()
        {
            Directory.CreateDirectory(_schemaFolder);
            // The files are named SMV_ plus a key plus .xml; the keys the test expects are these
            // names without prefix and extension.
            File.WriteAllText(Path.Combine(_schemaFolder, "SMV_smv_record.xml"),
                "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:simpleType name=\"IPSGT_Colors\"><xs:restriction base=\"xs:string\"><xs:enumeration value=\"RED\"/></xs:restriction></xs:simpleType></xs:schema>");
            File.WriteAllText(Path.Combine(_schemaFolder, "SMV_review_date_smv.xml"), "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"/>");

            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // server can bind to it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _server = StandInServer.Start(_port, _schemaFolder);
        }

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_schemaFolder, true);
        }

        [Fact]
        public void InfosListsTheSchemasServesTheRecordSchemaAndNothingForAnUnknownKey()
        {
            // The infos client reads its endpoint from the program's .config; point it at the stand-in.
            ClientSection client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            ChannelEndpointElement endpoint = new ChannelEndpointElement { Address = new Uri("http://localhost:" + _port + StandInServer.SmvInfosPath), Binding = "basicHttpBinding", Contract = "WisdmSmvInfosServiceRef.infosSoap" };
            // Added to the configuration section already loaded in memory, so the change holds for
            // the whole process until it is removed in finally.
            client.Endpoints.Add(endpoint);
            try
            {
                // Result blocks until the call completes; the keys are sorted so the comparison
                // doesn't depend on listing order.
                Assert.Equal(new[] { "review_date_smv", "smv_record" }, SmvInfosServiceHelper.ListOfSchema().Result.Select(s => s.Key).OrderBy(k => k).ToArray());

                XmlNode recordSchema = SmvInfosServiceHelper.GetSMVRecordSchema().Result;
                // local-name() matches the simpleType element whatever namespace prefix the
                // returned node uses.
                Assert.Equal("IPSGT_Colors", recordSchema.SelectSingleNode("*[local-name()='simpleType']/@name").Value);

                Assert.Equal("schema", SmvInfosServiceHelper.GetSchema("review_date_smv").Result.LocalName);
                // An unknown key yields a null node rather than an exception.
                Assert.Null(SmvInfosServiceHelper.GetSchema("no_such_schema").Result);
            }
            finally
            {
                client.Endpoints.Remove(endpoint);
            }
        }
    }
}
