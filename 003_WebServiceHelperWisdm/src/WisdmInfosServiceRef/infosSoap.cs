namespace WebServiceHelper.Wisdm.WisdmInfosServiceRef
{
    using System.ServiceModel;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum Result {
        
        /// <remarks/>
        NO_ERROR,
        
        /// <remarks/>
        NO_ANSWER,
        
        /// <remarks/>
        INVALID_SEARCH_ERROR,
        
        /// <remarks/>
        UNEXPECTED_ERROR,
        
        /// <remarks/>
        TOO_MANY_ANSWERS,
        
        /// <remarks/>
        ACCESS_DENIED,
        
        /// <remarks/>
        OTHER_ERROR_CODE,
        
        /// <remarks/>
        TIME_OUT,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WisdmInfosServiceRef.infosSoap")]
    public interface infosSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSLTDSearchSchema", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WisdmInfosServiceRef.GetSLTDSearchSchemaResponse GetSLTDSearchSchema(WisdmInfosServiceRef.GetSLTDSearchSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSLTDSearchSchema", ReplyAction="*")]
        System.Threading.Tasks.Task<WisdmInfosServiceRef.GetSLTDSearchSchemaResponse> GetSLTDSearchSchemaAsync(WisdmInfosServiceRef.GetSLTDSearchSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSLTDSearchResultSchema", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WisdmInfosServiceRef.GetSLTDSearchResultSchemaResponse GetSLTDSearchResultSchema(WisdmInfosServiceRef.GetSLTDSearchResultSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSLTDSearchResultSchema", ReplyAction="*")]
        System.Threading.Tasks.Task<WisdmInfosServiceRef.GetSLTDSearchResultSchemaResponse> GetSLTDSearchResultSchemaAsync(WisdmInfosServiceRef.GetSLTDSearchResultSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSLTDRecordSchema", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WisdmInfosServiceRef.GetSLTDRecordSchemaResponse GetSLTDRecordSchema(WisdmInfosServiceRef.GetSLTDRecordSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSLTDRecordSchema", ReplyAction="*")]
        System.Threading.Tasks.Task<WisdmInfosServiceRef.GetSLTDRecordSchemaResponse> GetSLTDRecordSchemaAsync(WisdmInfosServiceRef.GetSLTDRecordSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSLTDReviewDateSchema", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WisdmInfosServiceRef.GetSLTDReviewDateSchemaResponse GetSLTDReviewDateSchema(WisdmInfosServiceRef.GetSLTDReviewDateSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSLTDReviewDateSchema", ReplyAction="*")]
        System.Threading.Tasks.Task<WisdmInfosServiceRef.GetSLTDReviewDateSchemaResponse> GetSLTDReviewDateSchemaAsync(WisdmInfosServiceRef.GetSLTDReviewDateSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSLTDStatisticsSchema", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WisdmInfosServiceRef.GetSLTDStatisticsSchemaResponse GetSLTDStatisticsSchema(WisdmInfosServiceRef.GetSLTDStatisticsSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSLTDStatisticsSchema", ReplyAction="*")]
        System.Threading.Tasks.Task<WisdmInfosServiceRef.GetSLTDStatisticsSchemaResponse> GetSLTDStatisticsSchemaAsync(WisdmInfosServiceRef.GetSLTDStatisticsSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSLTDActionsSchema", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WisdmInfosServiceRef.GetSLTDActionsSchemaResponse GetSLTDActionsSchema(WisdmInfosServiceRef.GetSLTDActionsSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSLTDActionsSchema", ReplyAction="*")]
        System.Threading.Tasks.Task<WisdmInfosServiceRef.GetSLTDActionsSchemaResponse> GetSLTDActionsSchemaAsync(WisdmInfosServiceRef.GetSLTDActionsSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListOfSchema", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WisdmInfosServiceRef.ListOfSchemaResponse ListOfSchema(WisdmInfosServiceRef.ListOfSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListOfSchema", ReplyAction="*")]
        System.Threading.Tasks.Task<WisdmInfosServiceRef.ListOfSchemaResponse> ListOfSchemaAsync(WisdmInfosServiceRef.ListOfSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetHtmlSchema", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WisdmInfosServiceRef.GetHtmlSchemaResponse GetHtmlSchema(WisdmInfosServiceRef.GetHtmlSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetHtmlSchema", ReplyAction="*")]
        System.Threading.Tasks.Task<WisdmInfosServiceRef.GetHtmlSchemaResponse> GetHtmlSchemaAsync(WisdmInfosServiceRef.GetHtmlSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSchema", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WisdmInfosServiceRef.GetSchemaResponse GetSchema(WisdmInfosServiceRef.GetSchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSchema", ReplyAction="*")]
        System.Threading.Tasks.Task<WisdmInfosServiceRef.GetSchemaResponse> GetSchemaAsync(WisdmInfosServiceRef.GetSchemaRequest request);
    }
}
