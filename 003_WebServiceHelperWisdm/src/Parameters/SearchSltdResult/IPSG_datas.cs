using System;

namespace WebServiceHelper.Wisdm.Parameters.SearchSltdResult
{
    /// <remarks>The result of a document search: one search, each with the origins holding the documents found.</remarks>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:interpol:ws:sltd:document:list")]
    [System.Xml.Serialization.XmlRootAttribute("result", Namespace = "urn:interpol:ws:sltd:document:list", IsNullable = false)]
    public partial class IPSG_datas
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("search")]
        public IPSG_search[] search { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:interpol:ws:sltd:document:list")]
    public partial class IPSG_search
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("origin")]
        public IPSG_origin[] origin { get; set; }
    }
}
