using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using WebServiceHelper.Wisdm;
using WebServiceHelper.Wisdm.Parameters;
using WebServiceHelper.Wisdm.Results;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;
using WisdmServicesStandIn;
using Xunit;

namespace WisdmDesktopApps.Tests
{
    /// <summary>SltdServiceHelper against the stand-in server, started in-process on a free loopback port.</summary>
    public class SltdServiceHelperTests : IDisposable
    {
        private readonly StandInServer _server;
        private readonly IpsgServiceSettings _settings;

        public SltdServiceHelperTests()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _server = StandInServer.Start(port);
            _settings = new IpsgServiceSettings { Url = "http://localhost:" + port + StandInServer.SltdPath, UserId = "user", Password = "secret", UserInfoUserName = "officer" };
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private static SltdRecordParameter Record(string documentNr, string theftTypeId)
        {
            return new SltdRecordParameter
            {
                DocumentNR = documentNr, DocumentTypeId = "PAS", DateOfIssuance = "20200101", ExpiryDate = "20300101",
                OfficeReference = "OR-1", TheftCountryId = "106", TheftDate = "20240201", TheftTypeId = theftTypeId, TheftAddInfo = "bag",
            };
        }

        private string Count(string type)
        {
            StatisticsQueryAnswer answer = SltdServiceHelper.GetStatistics(_settings, true);
            Assert.Equal(Result.NO_ERROR, answer.ResultCode);
            return answer.Statistics.Items.Where(i => i.type == type).Select(i => i.value).SingleOrDefault();
        }

        private static int OnlyErr(AnswerXml answer)
        {
            Assert.Equal(Result.OTHER_ERROR_CODE, answer.ResultCode);
            Assert.True(answer.HasErrorInfos() && answer.HasResultOtherCodeWithErrorInfos());
            Assert.Equal("SLTDItem", answer.ErrorInfos.info.Single().@for);
            return answer.ErrorInfos.info.Single().i.Single().err;
        }

        [Fact]
        public void CreatedRecordIsRefusedAgainWith103ThenFoundUpdatedAndCounted()
        {
            CreateOrUpdateSltdRecordAnswer created = SltdServiceHelper.CreateSLTDRecord(_settings, Record("X1234567", "STL"), true);
            Assert.Equal(Result.NO_ERROR, created.ResultCode);
            Assert.False(string.IsNullOrEmpty(created.Document_Item_Id));

            SltdRecordParameter again = Record("X1234567", "STL");
            again.OfficeReference = "OR-2";
            CreateOrUpdateSltdRecordAnswer refused = SltdServiceHelper.CreateSLTDRecord(_settings, again, true);
            Assert.Equal(103, OnlyErr(refused));
            Assert.Contains("is already searchable", refused.ErrorInfos.info[0].i[0].Value);

            SearchDocumentAnswer search;
            CreateOrUpdateSltdRecordAnswer updated = SltdServiceHelper.FindAndUpdateSltdRecord(_settings, again, out search, waitForAnswerNotRecieved: true);
            Assert.Equal(Result.NO_ERROR, updated.ResultCode);
            Assert.Equal(created.Document_Item_Id, updated.Document_Item_Id);
            Assert.Equal(created.Document_Item_Id, again.DocumentItemId);
            Assert.Equal("OR-1", search.SearchResults.search[0].origin[0].document[0].office_reference);

            SltdServiceHelper.FindAndUpdateSltdRecord(_settings, Record("X1234567", "STL"), out search, true);
            Assert.Equal("OR-2", search.SearchResults.search[0].origin[0].document[0].office_reference);
            Assert.Equal("bag", search.SearchResults.search[0].origin[0].document[0].theft[0].add_info[0].value);

            SltdServiceHelper.CreateSLTDRecord(_settings, Record("Y7654321", "STL"), true);
            Assert.Equal("2", Count("TOTAL"));
            Assert.Equal("2", Count("TOTAL_FOR_PAS"));
        }

        [Fact]
        public void TheftTypeChangeIsRefusedWith209AndDeleteThenCreateReplacesTheRecord()
        {
            string firstId = SltdServiceHelper.CreateSLTDRecord(_settings, Record("X1234567", "STL"), true).Document_Item_Id;

            SltdRecordParameter lost = Record("X1234567", "LOS");
            SearchDocumentAnswer search;
            CreateOrUpdateSltdRecordAnswer updated = SltdServiceHelper.FindAndUpdateSltdRecord(_settings, lost, out search, true);
            Assert.Equal(209, OnlyErr(updated));
            string foundId = search.SearchResults.search[0].origin[0].document[0].item_id;
            Assert.Equal(firstId, foundId);

            Assert.Equal(Result.NO_ERROR, SltdServiceHelper.DeleteSltdRecord(_settings, foundId, true).ResultCode);
            lost.DocumentItemId = "";
            CreateOrUpdateSltdRecordAnswer recreated = SltdServiceHelper.CreateSLTDRecord(_settings, lost, true);
            Assert.Equal(Result.NO_ERROR, recreated.ResultCode);
            Assert.NotEqual(firstId, recreated.Document_Item_Id);
            Assert.Equal("1", Count("TOTAL"));
            Assert.Equal(104, OnlyErr(SltdServiceHelper.DeleteSltdRecord(_settings, firstId, true)));
        }

        [Fact]
        public void FullRefreshKeepsOnlyTheRecordsSentBetweenStartInitAndFinalizeInit()
        {
            SltdServiceHelper.CreateSLTDRecord(_settings, Record("X1234567", "STL"), true);
            SltdServiceHelper.CreateSLTDRecord(_settings, Record("Y7654321", "STL"), true);

            Assert.Equal(Result.NO_ERROR, SltdServiceHelper.StartInit(_settings, true).ResultCode);
            SearchDocumentAnswer search;
            Assert.Equal(Result.NO_ERROR, SltdServiceHelper.FindAndUpdateSltdRecord(_settings, Record("Y7654321", "STL"), out search, true).ResultCode);
            SltdServiceHelper.CreateSLTDRecord(_settings, Record("Z1111111", "STL"), true);
            Assert.Equal(Result.NO_ERROR, SltdServiceHelper.FinalizeInit(_settings, true).ResultCode);

            Assert.Equal("2", Count("TOTAL"));
            Assert.Null(SltdServiceHelper.FindAndUpdateSltdRecord(_settings, Record("X1234567", "STL"), out search, true));
        }

        [Fact]
        public void EmptyDocumentNumberIsRefusedAndAnUnknownRecordIsNotUpdated()
        {
            CreateOrUpdateSltdRecordAnswer refused = SltdServiceHelper.CreateSLTDRecord(_settings, Record("", "STL"), true);
            Assert.NotEqual(Result.NO_ERROR, refused.ResultCode);
            Assert.True(refused.HasErrorInfos());
            Assert.Null(refused.Document_Item_Id);
            Assert.Equal("0", Count("TOTAL"));

            SearchDocumentAnswer search;
            Assert.Null(SltdServiceHelper.FindAndUpdateSltdRecord(_settings, Record("X1234567", "STL"), out search, true));
            Assert.Equal(Result.NO_ANSWER, search.ResultCode);
            Assert.Null(search.SearchResults);
        }
    }
}
