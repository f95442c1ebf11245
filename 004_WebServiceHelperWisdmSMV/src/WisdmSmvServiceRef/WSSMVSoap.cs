namespace WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:interpol:ws:wisdm:smv", ConfigurationName="WisdmSmvServiceRef.WSSMVSoap")]
    public interface WSSMVSoap {
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/Actions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ShortUserInformation))]
        ActionsResponse Actions(ActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/Actions", ReplyAction="*")]
        System.Threading.Tasks.Task<ActionsResponse> ActionsAsync(ActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/ChangeRetentionDate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ShortUserInformation))]
        ChangeRetentionDateResponse ChangeRetentionDate(ChangeRetentionDateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/ChangeRetentionDate", ReplyAction="*")]
        System.Threading.Tasks.Task<ChangeRetentionDateResponse> ChangeRetentionDateAsync(ChangeRetentionDateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/CreateOrUpdateSMVRecord", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ShortUserInformation))]
        CreateOrUpdateSMVRecordResponse CreateOrUpdateSMVRecord(CreateOrUpdateSMVRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/CreateOrUpdateSMVRecord", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateOrUpdateSMVRecordResponse> CreateOrUpdateSMVRecordAsync(CreateOrUpdateSMVRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/DeleteSMVRecord", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ShortUserInformation))]
        DeleteSMVRecordResponse DeleteSMVRecord(DeleteSMVRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/DeleteSMVRecord", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteSMVRecordResponse> DeleteSMVRecordAsync(DeleteSMVRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/StartInit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ShortUserInformation))]
        StartInitResponse StartInit(StartInitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/StartInit", ReplyAction="*")]
        System.Threading.Tasks.Task<StartInitResponse> StartInitAsync(StartInitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/FinalizeInit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ShortUserInformation))]
        FinalizeInitResponse FinalizeInit(FinalizeInitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/FinalizeInit", ReplyAction="*")]
        System.Threading.Tasks.Task<FinalizeInitResponse> FinalizeInitAsync(FinalizeInitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/RetrieveSMVRecord", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ShortUserInformation))]
        RetrieveSMVRecordResponse RetrieveSMVRecord(RetrieveSMVRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/RetrieveSMVRecord", ReplyAction="*")]
        System.Threading.Tasks.Task<RetrieveSMVRecordResponse> RetrieveSMVRecordAsync(RetrieveSMVRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/SearchVehicle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ShortUserInformation))]
        SearchVehicleResponse SearchVehicle(SearchVehicleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/SearchVehicle", ReplyAction="*")]
        System.Threading.Tasks.Task<SearchVehicleResponse> SearchVehicleAsync(SearchVehicleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/GetStatistics", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ShortUserInformation))]
        GetStatisticsResponse GetStatistics(GetStatisticsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:interpol:ws:wisdm:smv/GetStatistics", ReplyAction="*")]
        System.Threading.Tasks.Task<GetStatisticsResponse> GetStatisticsAsync(GetStatisticsRequest request);
    }
}
