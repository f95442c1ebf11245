using System;

namespace WebServiceHelper.Wisdm.Parameters.Actions
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:application:ws:sltd:actions")]
    public partial class actionsAction
    {

        private string dinField;

        private string retention_dateField;

        private string type_of_documentField;

        private string action_requestField;

        private string document_idField;

        /// <remarks/>
        public string din
        {
            get
            {
                return this.dinField;
            }
            set
            {
                this.dinField = value;
            }
        }

        /// <remarks/>
        public string retention_date
        {
            get
            {
                return this.retention_dateField;
            }
            set
            {
                this.retention_dateField = value;
            }
        }

        /// <remarks/>
        public string type_of_document
        {
            get
            {
                return this.type_of_documentField;
            }
            set
            {
                this.type_of_documentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string action_request
        {
            get
            {
                return this.action_requestField;
            }
            set
            {
                this.action_requestField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string document_id
        {
            get
            {
                return this.document_idField;
            }
            set
            {
                this.document_idField = value;
            }
        }
    }
}
