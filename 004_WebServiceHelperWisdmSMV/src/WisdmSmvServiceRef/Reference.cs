namespace WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef {
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
    public partial class Answer {
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public Result resultCode { get; set; }
        
        /// <remarks/>
        [XmlElementAttribute(Order=1)]
        public int resultOtherCode { get; set; }
        
        /// <remarks/>
        [XmlElementAttribute(Order=2)]
        public string errorMessage { get; set; }
        
        /// <remarks/>
        [XmlElementAttribute(Order=3)]
        public System.Xml.XmlElement xmlData { get; set; }
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
    public partial class UsernameToken {
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public string Username { get; set; }
        
        /// <remarks/>
        [XmlElementAttribute(Order=1)]
        public string Password { get; set; }
        
    }
    
    /// <remarks/>
    [XmlIncludeAttribute(typeof(ShortUserInformation))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
    public partial class UserInformation {
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public string Username { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
    public partial class ShortUserInformation : UserInformation {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="Actions", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class ActionsRequest {
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UserInformation UserInformation;
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UsernameToken UsernameToken;
        
        public ActionsRequest() {
        }
        
        public ActionsRequest(UserInformation UserInformation, UsernameToken UsernameToken) {
            this.UserInformation = UserInformation;
            this.UsernameToken = UsernameToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="ActionsResponse", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class ActionsResponse {
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public Answer ActionsResult;
        
        public ActionsResponse() {
        }
        
        public ActionsResponse(Answer ActionsResult) {
            this.ActionsResult = ActionsResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="ChangeRetentionDate", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class ChangeRetentionDateRequest {
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UserInformation UserInformation;
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UsernameToken UsernameToken;
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public System.Xml.XmlElement XMLDatas;
        
        public ChangeRetentionDateRequest() {
        }
        
        public ChangeRetentionDateRequest(UserInformation UserInformation, UsernameToken UsernameToken, System.Xml.XmlElement XMLDatas) {
            this.UserInformation = UserInformation;
            this.UsernameToken = UsernameToken;
            this.XMLDatas = XMLDatas;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="ChangeRetentionDateResponse", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class ChangeRetentionDateResponse {
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public Answer ChangeRetentionDateResult;
        
        public ChangeRetentionDateResponse() {
        }
        
        public ChangeRetentionDateResponse(Answer ChangeRetentionDateResult) {
            this.ChangeRetentionDateResult = ChangeRetentionDateResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="CreateOrUpdateSMVRecord", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class CreateOrUpdateSMVRecordRequest {
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UserInformation UserInformation;
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UsernameToken UsernameToken;
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public System.Xml.XmlElement XMLDatas;
        
        public CreateOrUpdateSMVRecordRequest() {
        }
        
        public CreateOrUpdateSMVRecordRequest(UserInformation UserInformation, UsernameToken UsernameToken, System.Xml.XmlElement XMLDatas) {
            this.UserInformation = UserInformation;
            this.UsernameToken = UsernameToken;
            this.XMLDatas = XMLDatas;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="CreateOrUpdateSMVRecordResponse", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class CreateOrUpdateSMVRecordResponse {
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public Answer CreateOrUpdateSMVRecordResult;
        
        public CreateOrUpdateSMVRecordResponse() {
        }
        
        public CreateOrUpdateSMVRecordResponse(Answer CreateOrUpdateSMVRecordResult) {
            this.CreateOrUpdateSMVRecordResult = CreateOrUpdateSMVRecordResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="DeleteSMVRecord", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class DeleteSMVRecordRequest {
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UserInformation UserInformation;
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UsernameToken UsernameToken;
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public string VehicleId;
        
        public DeleteSMVRecordRequest() {
        }
        
        public DeleteSMVRecordRequest(UserInformation UserInformation, UsernameToken UsernameToken, string VehicleId) {
            this.UserInformation = UserInformation;
            this.UsernameToken = UsernameToken;
            this.VehicleId = VehicleId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="DeleteSMVRecordResponse", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class DeleteSMVRecordResponse {
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public Answer DeleteSMVRecordResult;
        
        public DeleteSMVRecordResponse() {
        }
        
        public DeleteSMVRecordResponse(Answer DeleteSMVRecordResult) {
            this.DeleteSMVRecordResult = DeleteSMVRecordResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="StartInit", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class StartInitRequest {
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UserInformation UserInformation;
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UsernameToken UsernameToken;
        
        public StartInitRequest() {
        }
        
        public StartInitRequest(UserInformation UserInformation, UsernameToken UsernameToken) {
            this.UserInformation = UserInformation;
            this.UsernameToken = UsernameToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="StartInitResponse", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class StartInitResponse {
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public Answer StartInitResult;
        
        public StartInitResponse() {
        }
        
        public StartInitResponse(Answer StartInitResult) {
            this.StartInitResult = StartInitResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="FinalizeInit", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class FinalizeInitRequest {
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UserInformation UserInformation;
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UsernameToken UsernameToken;
        
        public FinalizeInitRequest() {
        }
        
        public FinalizeInitRequest(UserInformation UserInformation, UsernameToken UsernameToken) {
            this.UserInformation = UserInformation;
            this.UsernameToken = UsernameToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="FinalizeInitResponse", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class FinalizeInitResponse {
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public Answer FinalizeInitResult;
        
        public FinalizeInitResponse() {
        }
        
        public FinalizeInitResponse(Answer FinalizeInitResult) {
            this.FinalizeInitResult = FinalizeInitResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="RetrieveSMVRecord", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class RetrieveSMVRecordRequest {
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UserInformation UserInformation;
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UsernameToken UsernameToken;
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public string VehicleId;
        
        public RetrieveSMVRecordRequest() {
        }
        
        public RetrieveSMVRecordRequest(UserInformation UserInformation, UsernameToken UsernameToken, string VehicleId) {
            this.UserInformation = UserInformation;
            this.UsernameToken = UsernameToken;
            this.VehicleId = VehicleId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="RetrieveSMVRecordResponse", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class RetrieveSMVRecordResponse {
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public Answer RetrieveSMVRecordResult;
        
        public RetrieveSMVRecordResponse() {
        }
        
        public RetrieveSMVRecordResponse(Answer RetrieveSMVRecordResult) {
            this.RetrieveSMVRecordResult = RetrieveSMVRecordResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SearchVehicle", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class SearchVehicleRequest {
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UserInformation UserInformation;
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UsernameToken UsernameToken;
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public System.Xml.XmlElement XMLDatas;
        
        public SearchVehicleRequest() {
        }
        
        public SearchVehicleRequest(UserInformation UserInformation, UsernameToken UsernameToken, System.Xml.XmlElement XMLDatas) {
            this.UserInformation = UserInformation;
            this.UsernameToken = UsernameToken;
            this.XMLDatas = XMLDatas;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SearchVehicleResponse", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class SearchVehicleResponse {
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public Answer SearchVehicleResult;
        
        public SearchVehicleResponse() {
        }
        
        public SearchVehicleResponse(Answer SearchVehicleResult) {
            this.SearchVehicleResult = SearchVehicleResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetStatistics", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class GetStatisticsRequest {
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UserInformation UserInformation;
        
        [MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
        public UsernameToken UsernameToken;
        
        public GetStatisticsRequest() {
        }
        
        public GetStatisticsRequest(UserInformation UserInformation, UsernameToken UsernameToken) {
            this.UserInformation = UserInformation;
            this.UsernameToken = UsernameToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetStatisticsResponse", WrapperNamespace="urn:interpol:ws:wisdm:smv", IsWrapped=true)]
    public partial class GetStatisticsResponse {
        
        [MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:smv", Order=0)]
        public Answer GetStatisticsResult;
        
        public GetStatisticsResponse() {
        }
        
        public GetStatisticsResponse(Answer GetStatisticsResult) {
            this.GetStatisticsResult = GetStatisticsResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface WSSMVSoapChannel : WSSMVSoap, IClientChannel {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WSSMVSoapClient : ClientBase<WSSMVSoap>, WSSMVSoap {
        
        public WSSMVSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        ActionsResponse WSSMVSoap.Actions(ActionsRequest request) {
            return base.Channel.Actions(request);
        }
        
        System.Threading.Tasks.Task<ActionsResponse> WSSMVSoap.ActionsAsync(ActionsRequest request) {
            return base.Channel.ActionsAsync(request);
        }
        
        ChangeRetentionDateResponse WSSMVSoap.ChangeRetentionDate(ChangeRetentionDateRequest request) {
            return base.Channel.ChangeRetentionDate(request);
        }
        
        System.Threading.Tasks.Task<ChangeRetentionDateResponse> WSSMVSoap.ChangeRetentionDateAsync(ChangeRetentionDateRequest request) {
            return base.Channel.ChangeRetentionDateAsync(request);
        }
        
        CreateOrUpdateSMVRecordResponse WSSMVSoap.CreateOrUpdateSMVRecord(CreateOrUpdateSMVRecordRequest request) {
            return base.Channel.CreateOrUpdateSMVRecord(request);
        }
        
        System.Threading.Tasks.Task<CreateOrUpdateSMVRecordResponse> WSSMVSoap.CreateOrUpdateSMVRecordAsync(CreateOrUpdateSMVRecordRequest request) {
            return base.Channel.CreateOrUpdateSMVRecordAsync(request);
        }
        
        public Answer CreateOrUpdateSMVRecord(UserInformation UserInformation, UsernameToken UsernameToken, System.Xml.XmlElement XMLDatas) {
            CreateOrUpdateSMVRecordRequest inValue = new CreateOrUpdateSMVRecordRequest(UserInformation, UsernameToken, XMLDatas);
            CreateOrUpdateSMVRecordResponse retVal = ((WSSMVSoap)(this)).CreateOrUpdateSMVRecord(inValue);
            return retVal.CreateOrUpdateSMVRecordResult;
        }
        
        DeleteSMVRecordResponse WSSMVSoap.DeleteSMVRecord(DeleteSMVRecordRequest request) {
            return base.Channel.DeleteSMVRecord(request);
        }
        
        System.Threading.Tasks.Task<DeleteSMVRecordResponse> WSSMVSoap.DeleteSMVRecordAsync(DeleteSMVRecordRequest request) {
            return base.Channel.DeleteSMVRecordAsync(request);
        }
        
        StartInitResponse WSSMVSoap.StartInit(StartInitRequest request) {
            return base.Channel.StartInit(request);
        }
        
        System.Threading.Tasks.Task<StartInitResponse> WSSMVSoap.StartInitAsync(StartInitRequest request) {
            return base.Channel.StartInitAsync(request);
        }
        
        public Answer StartInit(UserInformation UserInformation, UsernameToken UsernameToken) {
            StartInitRequest inValue = new StartInitRequest(UserInformation, UsernameToken);
            StartInitResponse retVal = ((WSSMVSoap)(this)).StartInit(inValue);
            return retVal.StartInitResult;
        }
        
        FinalizeInitResponse WSSMVSoap.FinalizeInit(FinalizeInitRequest request) {
            return base.Channel.FinalizeInit(request);
        }
        
        System.Threading.Tasks.Task<FinalizeInitResponse> WSSMVSoap.FinalizeInitAsync(FinalizeInitRequest request) {
            return base.Channel.FinalizeInitAsync(request);
        }
        
        public Answer FinalizeInit(UserInformation UserInformation, UsernameToken UsernameToken) {
            FinalizeInitRequest inValue = new FinalizeInitRequest(UserInformation, UsernameToken);
            FinalizeInitResponse retVal = ((WSSMVSoap)(this)).FinalizeInit(inValue);
            return retVal.FinalizeInitResult;
        }
        
        RetrieveSMVRecordResponse WSSMVSoap.RetrieveSMVRecord(RetrieveSMVRecordRequest request) {
            return base.Channel.RetrieveSMVRecord(request);
        }
        
        System.Threading.Tasks.Task<RetrieveSMVRecordResponse> WSSMVSoap.RetrieveSMVRecordAsync(RetrieveSMVRecordRequest request) {
            return base.Channel.RetrieveSMVRecordAsync(request);
        }
        
        SearchVehicleResponse WSSMVSoap.SearchVehicle(SearchVehicleRequest request) {
            return base.Channel.SearchVehicle(request);
        }
        
        System.Threading.Tasks.Task<SearchVehicleResponse> WSSMVSoap.SearchVehicleAsync(SearchVehicleRequest request) {
            return base.Channel.SearchVehicleAsync(request);
        }
        
        public Answer SearchVehicle(UserInformation UserInformation, UsernameToken UsernameToken, System.Xml.XmlElement XMLDatas) {
            SearchVehicleRequest inValue = new SearchVehicleRequest(UserInformation, UsernameToken, XMLDatas);
            SearchVehicleResponse retVal = ((WSSMVSoap)(this)).SearchVehicle(inValue);
            return retVal.SearchVehicleResult;
        }
        
        GetStatisticsResponse WSSMVSoap.GetStatistics(GetStatisticsRequest request) {
            return base.Channel.GetStatistics(request);
        }
        
        System.Threading.Tasks.Task<GetStatisticsResponse> WSSMVSoap.GetStatisticsAsync(GetStatisticsRequest request) {
            return base.Channel.GetStatisticsAsync(request);
        }
    }
}
