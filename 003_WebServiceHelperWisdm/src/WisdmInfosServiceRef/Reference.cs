namespace WebServiceHelper.Wisdm.WisdmInfosServiceRef
{
    // The message types of the infos contract; nothing in the programs calls this service, so
    // they carry only their wrapper names.
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSLTDSearchSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSLTDSearchSchemaRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSLTDSearchSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSLTDSearchSchemaResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSLTDSearchResultSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSLTDSearchResultSchemaRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSLTDSearchResultSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSLTDSearchResultSchemaResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSLTDRecordSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSLTDRecordSchemaRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSLTDRecordSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSLTDRecordSchemaResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSLTDReviewDateSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSLTDReviewDateSchemaRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSLTDReviewDateSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSLTDReviewDateSchemaResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSLTDStatisticsSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSLTDStatisticsSchemaRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSLTDStatisticsSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSLTDStatisticsSchemaResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSLTDActionsSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSLTDActionsSchemaRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSLTDActionsSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSLTDActionsSchemaResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListOfSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListOfSchemaRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListOfSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListOfSchemaResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetHtmlSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetHtmlSchemaRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetHtmlSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetHtmlSchemaResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSchemaRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSchemaResponse {
    }
}
