using System;

namespace WebServiceHelper.Wisdm.Parameters.Actions
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:application:ws:sltd:actions")]
    [System.Xml.Serialization.XmlRootAttribute("actions", Namespace = "urn:application:ws:sltd:actions", IsNullable = false)]
    public partial class actions
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("action")]
        public actionsAction[] action { get; set; }
    }
}
