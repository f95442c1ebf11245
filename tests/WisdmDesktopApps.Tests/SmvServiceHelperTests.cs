using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Configuration;
using System.Xml;
using WebServiceHelper.Wisdm;
using WebServiceHelper.Wisdm.SMV;
using WebServiceHelper.Wisdm.SMV.Parameters;
using WebServiceHelper.Wisdm.SMV.Results;
using WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef;
using WisdmServicesStandIn;
using Xunit;

namespace WisdmDesktopApps.Tests
{
    /// <summary>SmvServiceHelper and SmvInfosServiceHelper against the stand-in server, started in-process on a free loopback port.</summary>
    public class SmvServiceHelperTests : IDisposable
    {
        private readonly string _schemaFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly StandInServer _server;
        private readonly IpsgServiceSettings _settings;
        private readonly int _port;

        public SmvServiceHelperTests()
        {
            Directory.CreateDirectory(_schemaFolder);
            File.WriteAllText(Path.Combine(_schemaFolder, "SMV_smv_record.xml"),
                "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:simpleType name=\"IPSGT_Colors\"><xs:restriction base=\"xs:string\"><xs:enumeration value=\"RED\"/></xs:restriction></xs:simpleType></xs:schema>");
            File.WriteAllText(Path.Combine(_schemaFolder, "SMV_review_date_smv.xml"), "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"/>");

            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _server = StandInServer.Start(_port, _schemaFolder);
            _settings = new IpsgServiceSettings { Url = "http://localhost:" + _port + StandInServer.SmvPath, UserId = "user", Password = "secret", UserInfoUserName = "officer" };
        }

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_schemaFolder, true);
        }

        private static SmvRecordParameter Vehicle(string vin, string colorId)
        {
            SmvRecordParameter vehicle = new SmvRecordParameter { vin = vin, make = "FORD", model = "Focus", color_id = colorId, theft_country_id = "106", theft_date = "20240201" };
            vehicle.numbers.Add(new SmvVehicleNumberParameter { number = "E123", type_id = "ENG", sequence = "1" });
            return vehicle;
        }

        private string[] StoredVins()
        {
            return _server.Smv.Vehicles.Select(v => v.vin).OrderBy(v => v).ToArray();
        }

        [Fact]
        public void CreatedVehicleAlreadyExistsWhenCreatedAgainAndIsThenFoundAndUpdated()
        {
            CreateOrUpdateSmvRecordAnswer created = SmvServiceHelper.CreateOrUpdateSMVRecord(_settings, Vehicle("VIN0001", "RED"), true);
            Assert.Equal(Result.NO_ERROR, created.ResultCode);
            Assert.False(string.IsNullOrEmpty(created.Vehicle_Item_Id));
            SmvRecordParameter stored = _server.Smv.Vehicles.Single();
            Assert.Equal(created.Vehicle_Item_Id, stored.item_id);
            Assert.Equal("E123", stored.numbers.Single().number);

            SmvRecordParameter again = Vehicle("VIN0001", "BLU");
            CreateOrUpdateSmvRecordAnswer refused = SmvServiceHelper.CreateOrUpdateSMVRecord(_settings, again, true);
            Assert.NotEqual(Result.NO_ERROR, refused.ResultCode);
            Assert.Equal("1", refused.already_exist);

            CreateOrUpdateSmvRecordAnswer updated = SmvServiceHelper.FindAndUpdateSmvRecord(_settings, again, true);
            Assert.Equal(Result.NO_ERROR, updated.ResultCode);
            Assert.Equal(created.Vehicle_Item_Id, updated.Vehicle_Item_Id);
            Assert.Equal(created.Vehicle_Item_Id, again.item_id);
            Assert.Equal("BLU", _server.Smv.Vehicles.Single().color_id);

            CreateOrUpdateSmvRecordAnswer notFound = SmvServiceHelper.FindAndUpdateSmvRecord(_settings, Vehicle("VIN0002", "RED"), true);
            Assert.Equal(Result.NO_ANSWER, notFound.ResultCode);
            Assert.Equal(new[] { "VIN0001" }, StoredVins());
        }

        [Fact]
        public void FullRefreshKeepsOnlyTheVehiclesSentBetweenStartInitAndFinalizeInit()
        {
            SmvServiceHelper.CreateOrUpdateSMVRecord(_settings, Vehicle("VIN0001", "RED"), true);
            SmvServiceHelper.CreateOrUpdateSMVRecord(_settings, Vehicle("VIN0002", "RED"), true);

            Assert.Equal(Result.NO_ERROR, SmvServiceHelper.StartInit(_settings, true).ResultCode);
            Assert.Equal(Result.NO_ERROR, SmvServiceHelper.FindAndUpdateSmvRecord(_settings, Vehicle("VIN0002", "RED"), true).ResultCode);
            Assert.Equal(Result.NO_ERROR, SmvServiceHelper.CreateOrUpdateSMVRecord(_settings, Vehicle("VIN0003", "RED"), true).ResultCode);
            Assert.Equal(new[] { "VIN0001", "VIN0002", "VIN0003" }, StoredVins());
            Assert.Equal(Result.NO_ERROR, SmvServiceHelper.FinalizeInit(_settings, true).ResultCode);

            Assert.Equal(new[] { "VIN0002", "VIN0003" }, StoredVins());
        }

        [Fact]
        public void InfosListsTheSchemasServesTheRecordSchemaAndNothingForAnUnknownKey()
        {
            // The infos client reads its endpoint from the program's .config; point it at the stand-in.
            ClientSection client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            ChannelEndpointElement endpoint = new ChannelEndpointElement { Address = new Uri("http://localhost:" + _port + StandInServer.SmvInfosPath), Binding = "basicHttpBinding", Contract = "WisdmSmvInfosServiceRef.infosSoap" };
            client.Endpoints.Add(endpoint);
            try
            {
                Assert.Equal(new[] { "review_date_smv", "smv_record" }, SmvInfosServiceHelper.ListOfSchema().Result.Select(s => s.Key).OrderBy(k => k).ToArray());

                XmlNode recordSchema = SmvInfosServiceHelper.GetSMVRecordSchema().Result;
                Assert.Equal("IPSGT_Colors", recordSchema.SelectSingleNode("*[local-name()='simpleType']/@name").Value);

                Assert.Equal("schema", SmvInfosServiceHelper.GetSchema("review_date_smv").Result.LocalName);
                Assert.Null(SmvInfosServiceHelper.GetSchema("no_such_schema").Result);
            }
            finally
            {
                client.Endpoints.Remove(endpoint);
            }
        }
    }
}
