namespace WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:interpol:ws:wisdm:smv")]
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
}
