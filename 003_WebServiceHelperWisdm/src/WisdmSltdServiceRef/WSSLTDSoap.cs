namespace WebServiceHelper.Wisdm.WisdmSltdServiceRef {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:interpol:ws:wisdm:sltd", ConfigurationName="WisdmSltdServiceRef.WSSLTDSoap")]
    public interface WSSLTDSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/Actions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ActionsResponse Actions(ActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/Actions", ReplyAction="*")]
        System.Threading.Tasks.Task<ActionsResponse> ActionsAsync(ActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/ChangeRetentionDate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ChangeRetentionDateResponse ChangeRetentionDate(ChangeRetentionDateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/ChangeRetentionDate", ReplyAction="*")]
        System.Threading.Tasks.Task<ChangeRetentionDateResponse> ChangeRetentionDateAsync(ChangeRetentionDateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/Clear", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClearResponse Clear(ClearRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/Clear", ReplyAction="*")]
        System.Threading.Tasks.Task<ClearResponse> ClearAsync(ClearRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/CreateOrUpdateSLTDRecord", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateOrUpdateSLTDRecordResponse CreateOrUpdateSLTDRecord(CreateOrUpdateSLTDRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/CreateOrUpdateSLTDRecord", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateOrUpdateSLTDRecordResponse> CreateOrUpdateSLTDRecordAsync(CreateOrUpdateSLTDRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/DeleteSLTDRecord", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteSLTDRecordResponse DeleteSLTDRecord(DeleteSLTDRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/DeleteSLTDRecord", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteSLTDRecordResponse> DeleteSLTDRecordAsync(DeleteSLTDRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/StartInit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StartInitResponse StartInit(StartInitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/StartInit", ReplyAction="*")]
        System.Threading.Tasks.Task<StartInitResponse> StartInitAsync(StartInitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/FinalizeInit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        FinalizeInitResponse FinalizeInit(FinalizeInitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/FinalizeInit", ReplyAction="*")]
        System.Threading.Tasks.Task<FinalizeInitResponse> FinalizeInitAsync(FinalizeInitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/RetrieveSLTDRecord", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RetrieveSLTDRecordResponse RetrieveSLTDRecord(RetrieveSLTDRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/RetrieveSLTDRecord", ReplyAction="*")]
        System.Threading.Tasks.Task<RetrieveSLTDRecordResponse> RetrieveSLTDRecordAsync(RetrieveSLTDRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/SearchDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SearchDocumentResponse SearchDocument(SearchDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/SearchDocument", ReplyAction="*")]
        System.Threading.Tasks.Task<SearchDocumentResponse> SearchDocumentAsync(SearchDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/GetStatistics", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetStatisticsResponse GetStatistics(GetStatisticsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:sltd/GetStatistics", ReplyAction="*")]
        System.Threading.Tasks.Task<GetStatisticsResponse> GetStatisticsAsync(GetStatisticsRequest request);
    }
}
