namespace WebServiceHelper.Wisdm.SMV.WisdmSmvInfosServiceRef {
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="WisdmSmvInfosServiceRef.infosSoap")]
    public interface infosSoap {
        
        [OperationContractAttribute(Action="http://tempuri.org/ListOfSchema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        ListOfSchemaResponse ListOfSchema(ListOfSchemaRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/GetHtmlSchema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        GetHtmlSchemaResponse GetHtmlSchema(GetHtmlSchemaRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/GetSchema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSchemaResponse GetSchema(GetSchemaRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/GetSMVActionsSchema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSMVActionsSchemaResponse GetSMVActionsSchema(GetSMVActionsSchemaRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/GetSMVRecordSchema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSMVRecordSchemaResponse GetSMVRecordSchema(GetSMVRecordSchemaRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/GetSMVReviewDateSchema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSMVReviewDateSchemaResponse GetSMVReviewDateSchema(GetSMVReviewDateSchemaRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/GetSMVSearchResultSchema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSMVSearchResultSchemaResponse GetSMVSearchResultSchema(GetSMVSearchResultSchemaRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/GetSMVStatisticsSchema", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSMVStatisticsSchemaResponse GetSMVStatisticsSchema(GetSMVStatisticsSchemaRequest request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UsernameToken {
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public string Username { get; set; }
        
        /// <remarks/>
        [XmlElementAttribute(Order=1)]
        public string Password { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SChemaDesc {
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public string Key { get; set; }
        
        /// <remarks/>
        [XmlElementAttribute(Order=1)]
        public string Description { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Answer {
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public System.Xml.XmlElement xmlData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="ListOfSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListOfSchemaRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UsernameToken UsernameToken;
        
        public ListOfSchemaRequest() {
        }
        
        public ListOfSchemaRequest(UsernameToken UsernameToken) {
            this.UsernameToken = UsernameToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="ListOfSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListOfSchemaResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public SChemaDesc[] ListOfSchemaResult;
        
        public ListOfSchemaResponse() {
        }
        
        public ListOfSchemaResponse(SChemaDesc[] ListOfSchemaResult) {
            this.ListOfSchemaResult = ListOfSchemaResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetHtmlSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetHtmlSchemaRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UsernameToken UsernameToken;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string key;
        
        public GetHtmlSchemaRequest() {
        }
        
        public GetHtmlSchemaRequest(UsernameToken UsernameToken, string key) {
            this.UsernameToken = UsernameToken;
            this.key = key;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetHtmlSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetHtmlSchemaResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GetHtmlSchemaResult;
        
        public GetHtmlSchemaResponse() {
        }
        
        public GetHtmlSchemaResponse(string GetHtmlSchemaResult) {
            this.GetHtmlSchemaResult = GetHtmlSchemaResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSchemaRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UsernameToken UsernameToken;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string key;
        
        public GetSchemaRequest() {
        }
        
        public GetSchemaRequest(UsernameToken UsernameToken, string key) {
            this.UsernameToken = UsernameToken;
            this.key = key;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSchemaResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.XmlElement GetSchemaResult;
        
        public GetSchemaResponse() {
        }
        
        public GetSchemaResponse(System.Xml.XmlElement GetSchemaResult) {
            this.GetSchemaResult = GetSchemaResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSMVActionsSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSMVActionsSchemaRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UsernameToken UsernameToken;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool includeDocumentation;
        
        public GetSMVActionsSchemaRequest() {
        }
        
        public GetSMVActionsSchemaRequest(UsernameToken UsernameToken, bool includeDocumentation) {
            this.UsernameToken = UsernameToken;
            this.includeDocumentation = includeDocumentation;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSMVActionsSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSMVActionsSchemaResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Answer GetSMVActionsSchemaResult;
        
        public GetSMVActionsSchemaResponse() {
        }
        
        public GetSMVActionsSchemaResponse(Answer GetSMVActionsSchemaResult) {
            this.GetSMVActionsSchemaResult = GetSMVActionsSchemaResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSMVRecordSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSMVRecordSchemaRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UsernameToken UsernameToken;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool includeDocumentation;
        
        public GetSMVRecordSchemaRequest() {
        }
        
        public GetSMVRecordSchemaRequest(UsernameToken UsernameToken, bool includeDocumentation) {
            this.UsernameToken = UsernameToken;
            this.includeDocumentation = includeDocumentation;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSMVRecordSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSMVRecordSchemaResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Answer GetSMVRecordSchemaResult;
        
        public GetSMVRecordSchemaResponse() {
        }
        
        public GetSMVRecordSchemaResponse(Answer GetSMVRecordSchemaResult) {
            this.GetSMVRecordSchemaResult = GetSMVRecordSchemaResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSMVReviewDateSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSMVReviewDateSchemaRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UsernameToken UsernameToken;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool includeDocumentation;
        
        public GetSMVReviewDateSchemaRequest() {
        }
        
        public GetSMVReviewDateSchemaRequest(UsernameToken UsernameToken, bool includeDocumentation) {
            this.UsernameToken = UsernameToken;
            this.includeDocumentation = includeDocumentation;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSMVReviewDateSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSMVReviewDateSchemaResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Answer GetSMVReviewDateSchemaResult;
        
        public GetSMVReviewDateSchemaResponse() {
        }
        
        public GetSMVReviewDateSchemaResponse(Answer GetSMVReviewDateSchemaResult) {
            this.GetSMVReviewDateSchemaResult = GetSMVReviewDateSchemaResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSMVSearchResultSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSMVSearchResultSchemaRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UsernameToken UsernameToken;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool includeDocumentation;
        
        public GetSMVSearchResultSchemaRequest() {
        }
        
        public GetSMVSearchResultSchemaRequest(UsernameToken UsernameToken, bool includeDocumentation) {
            this.UsernameToken = UsernameToken;
            this.includeDocumentation = includeDocumentation;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSMVSearchResultSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSMVSearchResultSchemaResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Answer GetSMVSearchResultSchemaResult;
        
        public GetSMVSearchResultSchemaResponse() {
        }
        
        public GetSMVSearchResultSchemaResponse(Answer GetSMVSearchResultSchemaResult) {
            this.GetSMVSearchResultSchemaResult = GetSMVSearchResultSchemaResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSMVStatisticsSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSMVStatisticsSchemaRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UsernameToken UsernameToken;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool includeDocumentation;
        
        public GetSMVStatisticsSchemaRequest() {
        }
        
        public GetSMVStatisticsSchemaRequest(UsernameToken UsernameToken, bool includeDocumentation) {
            this.UsernameToken = UsernameToken;
            this.includeDocumentation = includeDocumentation;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSMVStatisticsSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSMVStatisticsSchemaResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Answer GetSMVStatisticsSchemaResult;
        
        public GetSMVStatisticsSchemaResponse() {
        }
        
        public GetSMVStatisticsSchemaResponse(Answer GetSMVStatisticsSchemaResult) {
            this.GetSMVStatisticsSchemaResult = GetSMVStatisticsSchemaResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface infosSoapChannel : infosSoap, IClientChannel {
    }
    
    /// <summary>
    /// The endpoint comes from the client section of the program's .config (contract
    /// WisdmSmvInfosServiceRef.infosSoap). Each *Async method runs the synchronous operation on a
    /// task, because Task-based operations of a contract fail under Mono.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class infosSoapClient : ClientBase<infosSoap>, infosSoap {
        
        public infosSoapClient() {
        }
        
        ListOfSchemaResponse infosSoap.ListOfSchema(ListOfSchemaRequest request) {
            return base.Channel.ListOfSchema(request);
        }
        
        public Task<ListOfSchemaResponse> ListOfSchemaAsync(UsernameToken UsernameToken) {
            ListOfSchemaRequest inValue = new ListOfSchemaRequest(UsernameToken);
            return Task.Run(() => ((infosSoap)(this)).ListOfSchema(inValue));
        }
        
        GetHtmlSchemaResponse infosSoap.GetHtmlSchema(GetHtmlSchemaRequest request) {
            return base.Channel.GetHtmlSchema(request);
        }
        
        public Task<GetHtmlSchemaResponse> GetHtmlSchemaAsync(UsernameToken UsernameToken, string key) {
            GetHtmlSchemaRequest inValue = new GetHtmlSchemaRequest(UsernameToken, key);
            return Task.Run(() => ((infosSoap)(this)).GetHtmlSchema(inValue));
        }
        
        GetSchemaResponse infosSoap.GetSchema(GetSchemaRequest request) {
            return base.Channel.GetSchema(request);
        }
        
        public Task<GetSchemaResponse> GetSchemaAsync(UsernameToken UsernameToken, string key) {
            GetSchemaRequest inValue = new GetSchemaRequest(UsernameToken, key);
            return Task.Run(() => ((infosSoap)(this)).GetSchema(inValue));
        }
        
        GetSMVActionsSchemaResponse infosSoap.GetSMVActionsSchema(GetSMVActionsSchemaRequest request) {
            return base.Channel.GetSMVActionsSchema(request);
        }
        
        public Task<GetSMVActionsSchemaResponse> GetSMVActionsSchemaAsync(UsernameToken UsernameToken, bool includeDocumentation) {
            GetSMVActionsSchemaRequest inValue = new GetSMVActionsSchemaRequest(UsernameToken, includeDocumentation);
            return Task.Run(() => ((infosSoap)(this)).GetSMVActionsSchema(inValue));
        }
        
        GetSMVRecordSchemaResponse infosSoap.GetSMVRecordSchema(GetSMVRecordSchemaRequest request) {
            return base.Channel.GetSMVRecordSchema(request);
        }
        
        public Task<GetSMVRecordSchemaResponse> GetSMVRecordSchemaAsync(UsernameToken UsernameToken, bool includeDocumentation) {
            GetSMVRecordSchemaRequest inValue = new GetSMVRecordSchemaRequest(UsernameToken, includeDocumentation);
            return Task.Run(() => ((infosSoap)(this)).GetSMVRecordSchema(inValue));
        }
        
        GetSMVReviewDateSchemaResponse infosSoap.GetSMVReviewDateSchema(GetSMVReviewDateSchemaRequest request) {
            return base.Channel.GetSMVReviewDateSchema(request);
        }
        
        public Task<GetSMVReviewDateSchemaResponse> GetSMVReviewDateSchemaAsync(UsernameToken UsernameToken, bool includeDocumentation) {
            GetSMVReviewDateSchemaRequest inValue = new GetSMVReviewDateSchemaRequest(UsernameToken, includeDocumentation);
            return Task.Run(() => ((infosSoap)(this)).GetSMVReviewDateSchema(inValue));
        }
        
        GetSMVSearchResultSchemaResponse infosSoap.GetSMVSearchResultSchema(GetSMVSearchResultSchemaRequest request) {
            return base.Channel.GetSMVSearchResultSchema(request);
        }
        
        public Task<GetSMVSearchResultSchemaResponse> GetSMVSearchResultSchemaAsync(UsernameToken UsernameToken, bool includeDocumentation) {
            GetSMVSearchResultSchemaRequest inValue = new GetSMVSearchResultSchemaRequest(UsernameToken, includeDocumentation);
            return Task.Run(() => ((infosSoap)(this)).GetSMVSearchResultSchema(inValue));
        }
        
        GetSMVStatisticsSchemaResponse infosSoap.GetSMVStatisticsSchema(GetSMVStatisticsSchemaRequest request) {
            return base.Channel.GetSMVStatisticsSchema(request);
        }
        
        public Task<GetSMVStatisticsSchemaResponse> GetSMVStatisticsSchemaAsync(UsernameToken UsernameToken, bool includeDocumentation) {
            GetSMVStatisticsSchemaRequest inValue = new GetSMVStatisticsSchemaRequest(UsernameToken, includeDocumentation);
            return Task.Run(() => ((infosSoap)(this)).GetSMVStatisticsSchema(inValue));
        }
    }
}
