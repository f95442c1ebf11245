// Part of the stand-in for the WISDM services (see Program.cs): the SLTD service, with its
// documents kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml;
using VelviRa.Common.Serialization;
using VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos;
using WebServiceHelper.Wisdm.Parameters.SearchSltdResult;
using WebServiceHelper.Wisdm.Parameters.SltdRecord;
using WebServiceHelper.Wisdm.Parameters.Statistics;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;

namespace WisdmServicesStandIn
{
    /// <summary>
    /// A create gives a new item id; a create of a number and type already stored is refused with
    /// err 103 "... is already searchable"; a document with an item id updates that item, refused
    /// with err 209 when it changes the type of theft. Between StartInit and FinalizeInit (a full
    /// refresh) the documents not sent again are removed at FinalizeInit. Statistics count the
    /// stored documents: TOTAL, and TOTAL_FOR_{type_id} per document type.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class SltdStandInService : WSSLTDSoap
    {
        private readonly object _lock = new object();
        private readonly Dictionary<string, IPSG_document> _documents = new Dictionary<string, IPSG_document>();
        private HashSet<string> _sentDuringRefresh;
        private int _lastItemId;

        public CreateOrUpdateSLTDRecordResponse CreateOrUpdateSLTDRecord(CreateOrUpdateSLTDRecordRequest request)
        {
            IPSG_document document = XmlSerializationHelper.Deserialize<IPSG_document>(request.XMLDatas.OuterXml);
            return new CreateOrUpdateSLTDRecordResponse { CreateOrUpdateSLTDRecordResult = CreateOrUpdate(document) };
        }

        private Answer CreateOrUpdate(IPSG_document document)
        {
            if (string.IsNullOrEmpty(document.nr))
            {
                return Refused(101, "The document number (nr) is missing.");
            }
            lock (_lock)
            {
                IPSG_document stored;
                if (string.IsNullOrEmpty(document.item_id))
                {
                    if (_documents.Values.Any(d => d.nr == document.nr && d.type_id == document.type_id))
                    {
                        return Refused(103, string.Format("Document {0} of type {1} is already searchable.", document.nr, document.type_id));
                    }
                    document.item_id = (++_lastItemId).ToString();
                }
                else if (!_documents.TryGetValue(document.item_id, out stored))
                {
                    return Refused(104, "Item " + document.item_id + " does not exist.");
                }
                else if (TheftType(stored) != TheftType(document))
                {
                    return Refused(209, "The type of theft of item " + document.item_id + " cannot be modified.");
                }
                _documents[document.item_id] = document;
                if (_sentDuringRefresh != null)
                {
                    _sentDuringRefresh.Add(document.item_id);
                }
                return Answered(new IPSG_document { item_id = document.item_id });
            }
        }

        /// <summary>Finds the stored documents by the nr and type_id elements of any criteria.</summary>
        public SearchDocumentResponse SearchDocument(SearchDocumentRequest request)
        {
            string nr = ValueOf(request.XMLDatas, "nr"), typeId = ValueOf(request.XMLDatas, "type_id");
            IPSG_document[] found;
            lock (_lock)
            {
                found = _documents.Values.Where(d => d.nr == nr && d.type_id == typeId).ToArray();
            }
            Answer answer = found.Length == 0 ? new Answer { resultCode = Result.NO_ANSWER }
                : Answered(new IPSG_datas { search = new[] { new IPSG_search { origin = new[] { new IPSG_origin { name = "SLTD", document = found } } } } });
            return new SearchDocumentResponse { SearchDocumentResult = answer };
        }

        public DeleteSLTDRecordResponse DeleteSLTDRecord(DeleteSLTDRecordRequest request)
        {
            bool removed;
            lock (_lock)
            {
                removed = _documents.Remove(request.DocumentId ?? "");
            }
            return new DeleteSLTDRecordResponse
            {
                DeleteSLTDRecordResult = removed ? Answered(new IPSG_document { item_id = request.DocumentId })
                    : Refused(104, "Item " + request.DocumentId + " does not exist.")
            };
        }

        public StartInitResponse StartInit(StartInitRequest request)
        {
            lock (_lock)
            {
                _sentDuringRefresh = new HashSet<string>();
            }
            return new StartInitResponse { StartInitResult = Answered<IPSG_document>(null) };
        }

        public FinalizeInitResponse FinalizeInit(FinalizeInitRequest request)
        {
            lock (_lock)
            {
                if (_sentDuringRefresh != null)
                {
                    foreach (string itemId in _documents.Keys.Where(id => !_sentDuringRefresh.Contains(id)).ToList())
                    {
                        _documents.Remove(itemId);
                    }
                    _sentDuringRefresh = null;
                }
            }
            return new FinalizeInitResponse { FinalizeInitResult = Answered<IPSG_document>(null) };
        }

        public GetStatisticsResponse GetStatistics(GetStatisticsRequest request)
        {
            string today = DateTime.Today.ToString("yyyyMMdd");
            List<statisticsIndicator> indicators;
            lock (_lock)
            {
                indicators = _documents.Values.GroupBy(d => d.type_id)
                    .Select(g => new statisticsIndicator { type = "TOTAL_FOR_" + g.Key, date = today, value = g.Count().ToString() }).ToList();
                indicators.Insert(0, new statisticsIndicator { type = "TOTAL", date = today, value = _documents.Count.ToString() });
            }
            return new GetStatisticsResponse { GetStatisticsResult = Answered(new statistics { Items = indicators.ToArray() }) };
        }

        #region - Operations the programs do not call -
        public ActionsResponse Actions(ActionsRequest request) { throw NotServed("Actions"); }
        public ChangeRetentionDateResponse ChangeRetentionDate(ChangeRetentionDateRequest request) { throw NotServed("ChangeRetentionDate"); }
        public ClearResponse Clear(ClearRequest request) { throw NotServed("Clear"); }
        public RetrieveSLTDRecordResponse RetrieveSLTDRecord(RetrieveSLTDRecordRequest request) { throw NotServed("RetrieveSLTDRecord"); }
        #endregion

        #region - Task-based forms of the operations -
        public Task<ActionsResponse> ActionsAsync(ActionsRequest request) { return Task.FromResult(Actions(request)); }
        public Task<ChangeRetentionDateResponse> ChangeRetentionDateAsync(ChangeRetentionDateRequest request) { return Task.FromResult(ChangeRetentionDate(request)); }
        public Task<ClearResponse> ClearAsync(ClearRequest request) { return Task.FromResult(Clear(request)); }
        public Task<CreateOrUpdateSLTDRecordResponse> CreateOrUpdateSLTDRecordAsync(CreateOrUpdateSLTDRecordRequest request) { return Task.FromResult(CreateOrUpdateSLTDRecord(request)); }
        public Task<DeleteSLTDRecordResponse> DeleteSLTDRecordAsync(DeleteSLTDRecordRequest request) { return Task.FromResult(DeleteSLTDRecord(request)); }
        public Task<StartInitResponse> StartInitAsync(StartInitRequest request) { return Task.FromResult(StartInit(request)); }
        public Task<FinalizeInitResponse> FinalizeInitAsync(FinalizeInitRequest request) { return Task.FromResult(FinalizeInit(request)); }
        public Task<RetrieveSLTDRecordResponse> RetrieveSLTDRecordAsync(RetrieveSLTDRecordRequest request) { return Task.FromResult(RetrieveSLTDRecord(request)); }
        public Task<SearchDocumentResponse> SearchDocumentAsync(SearchDocumentRequest request) { return Task.FromResult(SearchDocument(request)); }
        public Task<GetStatisticsResponse> GetStatisticsAsync(GetStatisticsRequest request) { return Task.FromResult(GetStatistics(request)); }
        #endregion

        #region - Private -
        private static string TheftType(IPSG_document document)
        {
            return document.theft == null || document.theft.Count == 0 ? null : document.theft[0].type_id;
        }

        private static string ValueOf(XmlElement criteria, string localName)
        {
            XmlNode node = criteria == null ? null : criteria.SelectSingleNode("descendant-or-self::*[local-name()='" + localName + "']");
            return node == null ? null : node.InnerText;
        }

        private static Answer Answered<T>(T payload) where T : class
        {
            return new Answer { resultCode = Result.NO_ERROR, xmlData = payload == null ? null : XmlSerializationHelper.SerializeToXmlElement(payload) };
        }

        private static Answer Refused(int err, string text)
        {
            infos errorInfos = new infos { info = new[] { new infosInfo { @for = "SLTDItem", i = new[] { new infosInfoI { err = err, Value = text } } } } };
            return new Answer { resultCode = Result.OTHER_ERROR_CODE, resultOtherCode = err, xmlData = XmlSerializationHelper.SerializeToXmlElement(errorInfos) };
        }

        private static Exception NotServed(string operation)
        {
            return new NotSupportedException("The stand-in does not serve " + operation + ".");
        }
        #endregion
    }
}
