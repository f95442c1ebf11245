using System;

namespace WebServiceHelper.Wisdm.Parameters.Statistics
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:application:ws:sltd:statistics")]
    [System.Xml.Serialization.XmlRootAttribute("statistics", Namespace = "urn:application:ws:sltd:statistics", IsNullable = false)]
    public partial class statistics
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("indicator")]
        public statisticsIndicator[] Items { get; set; }
    }
}
