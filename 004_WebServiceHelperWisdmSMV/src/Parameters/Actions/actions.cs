namespace WebServiceHelper.Wisdm.SMV.Parameters.Actions
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:application:ws:smv:actions")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "urn:application:ws:smv:actions", IsNullable = false)]
    public partial class actions
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("action")]
        public actionsAction[] action { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:application:ws:smv:actions")]
    public partial class actionsAction
    {
        /// <remarks/>
        public string vin { get; set; }

        /// <remarks/>
        public string retention_date { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string action_request { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string vehicle_id { get; set; }
    }
}
