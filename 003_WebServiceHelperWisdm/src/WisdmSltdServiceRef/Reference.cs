/*
 * Describes the client side of the SLTD SOAP contract: XmlSerializer data types, a request and a
 * response message class per operation, and a client that forwards each operation to its channel.
 * Every request carries the same two headers, user information and a username token. Payloads
 * travel as a caller-built XmlElement or, for delete and retrieve, as a bare id string. Every
 * response wraps one Answer whose xmlData holds the operation's own payload. Element names come
 * from field names and attributes, so renaming a field changes the XML on the wire.
 */
namespace WebServiceHelper.Wisdm.WisdmSltdServiceRef {
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading.Tasks;
    using System.Xml;
    
    
    /// <remarks>The answer every operation of the service returns.</remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
    public partial class Answer {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Result resultCode { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int resultOtherCode { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string errorMessage { get; set; }
        
        /// <remarks>The payload: a document, a search result, statistics or an infos element.</remarks>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public XmlElement xmlData { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
    public partial class UsernameToken {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Username { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Password { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
    public partial class UserInformation {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Username { get; set; }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="Actions", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class ActionsRequest {
        
        /// <summary>
        /// Goes into the SOAP header rather than into the Actions wrapper. The field name gives the
        /// header element's name in the service namespace.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UserInformation UserInformation;
        
        /// <summary>
        /// Username and Password travel as child elements of this header, in the order their
        /// XmlElement Order values give.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UsernameToken UsernameToken;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActionsResponse", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class ActionsResponse {
        
        /// <summary>
        /// This is the single body member of the reply. Its field name is the element looked for
        /// inside the ActionsResponse wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public Answer ActionsResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ChangeRetentionDate", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class ChangeRetentionDateRequest {
        
        /// <summary>
        /// The same header pair appears on every request message in this contract.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UserInformation UserInformation;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UsernameToken UsernameToken;
        
        /// <summary>
        /// The body part of the request: the caller's element is carried inside an XMLDatas element
        /// within the ChangeRetentionDate wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public XmlElement XMLDatas;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ChangeRetentionDateResponse", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class ChangeRetentionDateResponse {
        
        /// <summary>
        /// The Answer is read from this member of the ChangeRetentionDateResponse wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public Answer ChangeRetentionDateResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="Clear", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class ClearRequest {
        
        /// <summary>
        /// Clear sends only headers; its wrapper element has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UserInformation UserInformation;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UsernameToken UsernameToken;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ClearResponse", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class ClearResponse {
        
        /// <summary>
        /// The Answer for a clear comes back here, with the same four fields as every other reply.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public Answer ClearResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateOrUpdateSLTDRecord", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class CreateOrUpdateSLTDRecordRequest {
        
        /// <summary>
        /// SltdServiceHelper fills this from settings.UserInfoUserName when creating or updating a
        /// record.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UserInformation UserInformation;
        
        /// <summary>
        /// Filled from settings.UserId and settings.Password, with a fresh token object built for
        /// each request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UsernameToken UsernameToken;
        
        /// <summary>
        /// Holds the serialized IPSG_document that SltdServiceHelper.BuildDocument produces from
        /// the record.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public XmlElement XMLDatas;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateOrUpdateSLTDRecordResponse", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class CreateOrUpdateSLTDRecordResponse {
        
        /// <summary>
        /// CreateOrUpdateSltdRecordAnswer reads this Answer. A document in its xmlData supplies the
        /// item id.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public Answer CreateOrUpdateSLTDRecordResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteSLTDRecord", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class DeleteSLTDRecordRequest {
        
        /// <summary>
        /// Filled the same way as for create and update, by the helper's UserInfo method.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UserInformation UserInformation;
        
        /// <summary>
        /// The token is again built by the helper's Token method from the settings.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UsernameToken UsernameToken;
        
        /// <summary>
        /// The item id is plain text, not an XML payload. SltdServiceHelper passes its
        /// documentItemId argument through unchanged.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public string DocumentId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteSLTDRecordResponse", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class DeleteSLTDRecordResponse {
        
        /// <summary>
        /// Also read as a CreateOrUpdateSltdRecordAnswer, so an echoed document yields
        /// Document_Item_Id.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public Answer DeleteSLTDRecordResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="StartInit", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class StartInitRequest {
        
        /// <summary>
        /// StartInit and FinalizeInit are header-only requests, so their wrapper elements stay
        /// empty.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UserInformation UserInformation;
        
        /// <summary>
        /// Built per call by the helper, exactly as for the record operations.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UsernameToken UsernameToken;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="StartInitResponse", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class StartInitResponse {
        
        /// <summary>
        /// The helper wraps this as a plain AnswerXml. Any xmlData is kept only as XmlData text or
        /// as error infos.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public Answer StartInitResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="FinalizeInit", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class FinalizeInitRequest {
        
        /// <summary>
        /// FinalizeInit needs the same identity headers as StartInit.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UserInformation UserInformation;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UsernameToken UsernameToken;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="FinalizeInitResponse", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class FinalizeInitResponse {
        
        /// <summary>
        /// Also wrapped by ToAnswerXml, which turns a missing Answer into null.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public Answer FinalizeInitResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetrieveSLTDRecord", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class RetrieveSLTDRecordRequest {
        
        /// <summary>
        /// Retrieve carries the same two headers as delete.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UserInformation UserInformation;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UsernameToken UsernameToken;
        
        /// <summary>
        /// This is the same id-as-string body member as in the delete request.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public string DocumentId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetrieveSLTDRecordResponse", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class RetrieveSLTDRecordResponse {
        
        /// <summary>
        /// The retrieved record, if any, arrives as the document element in this Answer's xmlData.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public Answer RetrieveSLTDRecordResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SearchDocument", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class SearchDocumentRequest {
        
        /// <summary>
        /// Search requests are authenticated like every other operation.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UserInformation UserInformation;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UsernameToken UsernameToken;
        
        /// <summary>
        /// Holds the search criteria. SltdServiceHelper sends an IPSG_document with only the number
        /// and the type id set.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public XmlElement XMLDatas;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SearchDocumentResponse", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class SearchDocumentResponse {
        
        /// <summary>
        /// Read by SearchDocumentAnswer. FindAndUpdateSltdRecord takes the first document's item id
        /// from it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public Answer SearchDocumentResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetStatistics", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class GetStatisticsRequest {
        
        /// <summary>
        /// GetStatistics sends headers only and no criteria.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UserInformation UserInformation;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:interpol:ws:wisdm:sltd")]
        public UsernameToken UsernameToken;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetStatisticsResponse", WrapperNamespace="urn:interpol:ws:wisdm:sltd", IsWrapped=true)]
    public partial class GetStatisticsResponse {
        
        /// <summary>
        /// Read by StatisticsQueryAnswer.FromServiceRefAnswer.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:interpol:ws:wisdm:sltd", Order=0)]
        public Answer GetStatisticsResult;
    }
    
    /// <remarks>Built from the service URL: new WSSLTDSoapClient(new BasicHttpBinding(), new EndpointAddress(url)).</remarks>
    public partial class WSSLTDSoapClient : System.ServiceModel.ClientBase<WSSLTDSoap>, WSSLTDSoap {
        
        /// <summary>
        /// Takes the binding and address from the caller. SltdServiceHelper.Call passes a
        /// BasicHttpBinding and settings.Url.
        /// </summary>
        public WSSLTDSoapClient(Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// A synchronous method blocks until the reply arrives or the binding's SendTimeout passes.
        /// A SOAP fault surfaces as an exception that is not caught here.
        /// </summary>
        public ActionsResponse Actions(ActionsRequest request) {
            // ClientBase creates base.Channel on first use and opens it automatically on the first
            // call.
            return base.Channel.Actions(request);
        }
        
        /// <summary>
        /// This task-based variant of the same operation completes with the response or faults with
        /// the call's exception.
        /// </summary>
        public Task<ActionsResponse> ActionsAsync(ActionsRequest request) {
            return base.Channel.ActionsAsync(request);
        }
        
        /// <summary>
        /// Returns the whole response message; the caller takes the Answer from
        /// ChangeRetentionDateResult.
        /// </summary>
        public ChangeRetentionDateResponse ChangeRetentionDate(ChangeRetentionDateRequest request) {
            return base.Channel.ChangeRetentionDate(request);
        }
        
        public Task<ChangeRetentionDateResponse> ChangeRetentionDateAsync(ChangeRetentionDateRequest request) {
            return base.Channel.ChangeRetentionDateAsync(request);
        }
        
        /// <summary>
        /// Header-only call; its Answer comes back in ClearResult.
        /// </summary>
        public ClearResponse Clear(ClearRequest request) {
            return base.Channel.Clear(request);
        }
        
        public Task<ClearResponse> ClearAsync(ClearRequest request) {
            return base.Channel.ClearAsync(request);
        }
        
        /// <summary>
        /// SltdServiceHelper.CreateSLTDRecord calls this, both directly and through
        /// FindAndUpdateSltdRecord.
        /// </summary>
        public CreateOrUpdateSLTDRecordResponse CreateOrUpdateSLTDRecord(CreateOrUpdateSLTDRecordRequest request) {
            return base.Channel.CreateOrUpdateSLTDRecord(request);
        }
        
        public Task<CreateOrUpdateSLTDRecordResponse> CreateOrUpdateSLTDRecordAsync(CreateOrUpdateSLTDRecordRequest request) {
            return base.Channel.CreateOrUpdateSLTDRecordAsync(request);
        }
        
        /// <summary>
        /// Called by SltdServiceHelper.DeleteSltdRecord with the id in DocumentId.
        /// </summary>
        public DeleteSLTDRecordResponse DeleteSLTDRecord(DeleteSLTDRecordRequest request) {
            return base.Channel.DeleteSLTDRecord(request);
        }
        
        public Task<DeleteSLTDRecordResponse> DeleteSLTDRecordAsync(DeleteSLTDRecordRequest request) {
            return base.Channel.DeleteSLTDRecordAsync(request);
        }
        
        /// <summary>
        /// Called by SltdServiceHelper.StartInit.
        /// </summary>
        public StartInitResponse StartInit(StartInitRequest request) {
            return base.Channel.StartInit(request);
        }
        
        public Task<StartInitResponse> StartInitAsync(StartInitRequest request) {
            return base.Channel.StartInitAsync(request);
        }
        
        /// <summary>
        /// Called by SltdServiceHelper.FinalizeInit.
        /// </summary>
        public FinalizeInitResponse FinalizeInit(FinalizeInitRequest request) {
            return base.Channel.FinalizeInit(request);
        }
        
        public Task<FinalizeInitResponse> FinalizeInitAsync(FinalizeInitRequest request) {
            return base.Channel.FinalizeInitAsync(request);
        }
        
        /// <summary>
        /// Returns the response untouched; reading the record from xmlData is left to the caller.
        /// </summary>
        public RetrieveSLTDRecordResponse RetrieveSLTDRecord(RetrieveSLTDRecordRequest request) {
            return base.Channel.RetrieveSLTDRecord(request);
        }
        
        public Task<RetrieveSLTDRecordResponse> RetrieveSLTDRecordAsync(RetrieveSLTDRecordRequest request) {
            return base.Channel.RetrieveSLTDRecordAsync(request);
        }
        
        /// <summary>
        /// Called by FindAndUpdateSltdRecord before the update.
        /// </summary>
        public SearchDocumentResponse SearchDocument(SearchDocumentRequest request) {
            return base.Channel.SearchDocument(request);
        }
        
        public Task<SearchDocumentResponse> SearchDocumentAsync(SearchDocumentRequest request) {
            return base.Channel.SearchDocumentAsync(request);
        }
        
        /// <summary>
        /// Called by SltdServiceHelper.GetStatistics.
        /// </summary>
        public GetStatisticsResponse GetStatistics(GetStatisticsRequest request) {
            return base.Channel.GetStatistics(request);
        }
        
        public Task<GetStatisticsResponse> GetStatisticsAsync(GetStatisticsRequest request) {
            // Like the other forwarders, this adds no handling of its own, so timeouts and faults
            // come from the binding and channel.
            return base.Channel.GetStatisticsAsync(request);
        }
    }
}
