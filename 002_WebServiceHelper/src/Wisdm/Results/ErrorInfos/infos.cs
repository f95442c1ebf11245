namespace VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos
{
    /// <remarks>
    /// The error information a WISDM service answer carries in its xml data:
    /// &lt;infos&gt;&lt;info for="SLTDItem"&gt;&lt;i err="103"&gt;text&lt;/i&gt;&lt;/info&gt;&lt;/infos&gt;
    /// </remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("infos", Namespace = "", IsNullable = false)]
    public partial class infos
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("info")]
        public infosInfo[] info { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class infosInfo
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("i")]
        public infosInfoI[] i { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("for")]
        public string @for { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class infosInfoI
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int err { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }
    }
}
