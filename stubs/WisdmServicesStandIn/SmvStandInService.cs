// Part of the stand-in for the WISDM services (see Program.cs): the SMV service, with its vehicles
// kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml;
using VelviRa.Common.Serialization;
using VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos;
using WebServiceHelper.Wisdm.SMV.Parameters;
using WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef;

namespace WisdmServicesStandIn
{
    /// <summary>
    /// A create gives a new item id; a create of a vin already stored is refused (OTHER_ERROR_CODE)
    /// with already_exist="1" on the vehicle it answers; a vehicle with an item id updates that item
    /// (err 104 for an unknown one). SearchVehicle finds the stored vehicles by vin. Between StartInit
    /// and FinalizeInit (a full refresh) the vehicles not sent again are removed at FinalizeInit.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class SmvStandInService : WSSMVSoap
    {
        public const string VehicleListNamespace = "urn:interpol:ws:smv:vehicle:list";

        private readonly object _lock = new object();
        private readonly Dictionary<string, SmvRecordParameter> _vehicles = new Dictionary<string, SmvRecordParameter>();
        private HashSet<string> _sentDuringRefresh;
        private int _lastItemId;

        /// <summary>A copy of the list of stored vehicles.</summary>
        public List<SmvRecordParameter> Vehicles
        {
            get { lock (_lock) { return _vehicles.Values.ToList(); } }
        }

        public CreateOrUpdateSMVRecordResponse CreateOrUpdateSMVRecord(CreateOrUpdateSMVRecordRequest request)
        {
            SmvRecordParameter vehicle = XmlSerializationHelper.Deserialize<SmvRecordParameter>(request.XMLDatas.OuterXml);
            // A vehicle without a vin is refused (err 101).
            if (string.IsNullOrEmpty(vehicle.vin))
            {
                return new CreateOrUpdateSMVRecordResponse(Refused(101, "The vin is required."));
            }
            lock (_lock)
            {
                if (string.IsNullOrEmpty(vehicle.item_id))
                {
                    SmvRecordParameter stored = _vehicles.Values.FirstOrDefault(v => v.vin == vehicle.vin);
                    if (stored != null)
                    {
                        return new CreateOrUpdateSMVRecordResponse(Answered(Result.OTHER_ERROR_CODE, stored.item_id, "1"));
                    }
                    vehicle.item_id = "V" + (++_lastItemId);
                }
                else if (!_vehicles.ContainsKey(vehicle.item_id))
                {
                    return new CreateOrUpdateSMVRecordResponse(Refused(104, "Item " + vehicle.item_id + " does not exist."));
                }
                _vehicles[vehicle.item_id] = vehicle;
                if (_sentDuringRefresh != null)
                {
                    _sentDuringRefresh.Add(vehicle.item_id);
                }
            }
            return new CreateOrUpdateSMVRecordResponse(Answered(Result.NO_ERROR, vehicle.item_id, "0"));
        }

        /// <summary>Finds the stored vehicles by the vin element of any criteria.</summary>
        public SearchVehicleResponse SearchVehicle(SearchVehicleRequest request)
        {
            XmlNode vin = request.XMLDatas == null ? null : request.XMLDatas.SelectSingleNode("descendant-or-self::*[local-name()='vin']");
            XmlDocument document = new XmlDocument();
            XmlElement result = document.CreateElement("result", VehicleListNamespace);
            lock (_lock)
            {
                foreach (SmvRecordParameter vehicle in _vehicles.Values.Where(v => vin != null && v.vin == vin.InnerText))
                {
                    result.AppendChild(document.ImportNode(XmlSerializationHelper.SerializeToXmlElement(vehicle), true));
                }
            }
            return new SearchVehicleResponse(new Answer { resultCode = result.HasChildNodes ? Result.NO_ERROR : Result.NO_ANSWER, xmlData = result.HasChildNodes ? result : null });
        }

        public StartInitResponse StartInit(StartInitRequest request)
        {
            lock (_lock)
            {
                _sentDuringRefresh = new HashSet<string>();
            }
            return new StartInitResponse(new Answer { resultCode = Result.NO_ERROR });
        }

        public FinalizeInitResponse FinalizeInit(FinalizeInitRequest request)
        {
            lock (_lock)
            {
                if (_sentDuringRefresh != null)
                {
                    foreach (string itemId in _vehicles.Keys.Where(id => !_sentDuringRefresh.Contains(id)).ToList())
                    {
                        _vehicles.Remove(itemId);
                    }
                    _sentDuringRefresh = null;
                }
            }
            return new FinalizeInitResponse(new Answer { resultCode = Result.NO_ERROR });
        }

        #region - Operations the programs do not call -
        public ActionsResponse Actions(ActionsRequest request) { throw NotServed("Actions"); }
        public ChangeRetentionDateResponse ChangeRetentionDate(ChangeRetentionDateRequest request) { throw NotServed("ChangeRetentionDate"); }
        public DeleteSMVRecordResponse DeleteSMVRecord(DeleteSMVRecordRequest request) { throw NotServed("DeleteSMVRecord"); }
        public RetrieveSMVRecordResponse RetrieveSMVRecord(RetrieveSMVRecordRequest request) { throw NotServed("RetrieveSMVRecord"); }
        public GetStatisticsResponse GetStatistics(GetStatisticsRequest request) { throw NotServed("GetStatistics"); }
        #endregion

        #region - Task-based forms of the operations -
        public Task<ActionsResponse> ActionsAsync(ActionsRequest request) { return Task.FromResult(Actions(request)); }
        public Task<ChangeRetentionDateResponse> ChangeRetentionDateAsync(ChangeRetentionDateRequest request) { return Task.FromResult(ChangeRetentionDate(request)); }
        public Task<CreateOrUpdateSMVRecordResponse> CreateOrUpdateSMVRecordAsync(CreateOrUpdateSMVRecordRequest request) { return Task.FromResult(CreateOrUpdateSMVRecord(request)); }
        public Task<DeleteSMVRecordResponse> DeleteSMVRecordAsync(DeleteSMVRecordRequest request) { return Task.FromResult(DeleteSMVRecord(request)); }
        public Task<StartInitResponse> StartInitAsync(StartInitRequest request) { return Task.FromResult(StartInit(request)); }
        public Task<FinalizeInitResponse> FinalizeInitAsync(FinalizeInitRequest request) { return Task.FromResult(FinalizeInit(request)); }
        public Task<RetrieveSMVRecordResponse> RetrieveSMVRecordAsync(RetrieveSMVRecordRequest request) { return Task.FromResult(RetrieveSMVRecord(request)); }
        public Task<SearchVehicleResponse> SearchVehicleAsync(SearchVehicleRequest request) { return Task.FromResult(SearchVehicle(request)); }
        public Task<GetStatisticsResponse> GetStatisticsAsync(GetStatisticsRequest request) { return Task.FromResult(GetStatistics(request)); }
        #endregion

        #region - Private -
        /// <summary>The answer to a create or update: the vehicle's item id and already_exist flag.</summary>
        private static Answer Answered(Result resultCode, string itemId, string alreadyExist)
        {
            XmlDocument document = new XmlDocument();
            XmlElement vehicle = document.CreateElement("vehicle", SmvRecordParameter.VehicleNamespace);
            vehicle.SetAttribute("item_id", itemId);
            vehicle.SetAttribute("already_exist", alreadyExist);
            return new Answer { resultCode = resultCode, xmlData = vehicle };
        }

        private static Answer Refused(int err, string text)
        {
            infos errorInfos = new infos { info = new[] { new infosInfo { @for = "SMVItem", i = new[] { new infosInfoI { err = err, Value = text } } } } };
            return new Answer { resultCode = Result.OTHER_ERROR_CODE, resultOtherCode = err, xmlData = XmlSerializationHelper.SerializeToXmlElement(errorInfos) };
        }

        private static Exception NotServed(string operation)
        {
            return new NotSupportedException("The stand-in does not serve " + operation + ".");
        }
        #endregion
    }
}
