using System;

namespace WebServiceHelper.Wisdm.Parameters.SltdRecord
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:interpol:ws:sltd:document")]
    public partial class IPSG_add_info
    {
        /// <remarks/>
        public string value { get; set; }
    }
}
