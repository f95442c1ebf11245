using System;
using System.Collections.Generic;

namespace WebServiceHelper.Wisdm.Parameters.SltdRecord
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:interpol:ws:sltd:document")]
    [System.Xml.Serialization.XmlRootAttribute("document", Namespace = "urn:interpol:ws:sltd:document", IsNullable = false)]
    public partial class IPSG_document
    {

        private string nrField;

        private string type_idField;

        private string date_of_issuanceField;

        private string expiry_dateField;

        private string office_referenceField;

        private string national_referenceField;

        private string db_review_dateField;

        private string batch_idField;

        private List<IPSG_theft> theftField;

        private string item_idField;

        /// <remarks/>
        public string nr
        {
            get
            {
                return this.nrField;
            }
            set
            {
                this.nrField = value;
            }
        }

        /// <remarks/>
        public string type_id
        {
            get
            {
                return this.type_idField;
            }
            set
            {
                this.type_idField = value;
            }
        }

        /// <remarks/>
        public string date_of_issuance
        {
            get
            {
                return this.date_of_issuanceField;
            }
            set
            {
                this.date_of_issuanceField = value;
            }
        }

        /// <remarks/>
        public string expiry_date
        {
            get
            {
                return this.expiry_dateField;
            }
            set
            {
                this.expiry_dateField = value;
            }
        }

        /// <remarks/>
        public string office_reference
        {
            get
            {
                return this.office_referenceField;
            }
            set
            {
                this.office_referenceField = value;
            }
        }

        /// <remarks/>
        public string national_reference
        {
            get
            {
                return this.national_referenceField;
            }
            set
            {
                this.national_referenceField = value;
            }
        }

        /// <remarks/>
        public string db_review_date
        {
            get
            {
                return this.db_review_dateField;
            }
            set
            {
                this.db_review_dateField = value;
            }
        }

        /// <remarks/>
        public string batch_id
        {
            get
            {
                return this.batch_idField;
            }
            set
            {
                this.batch_idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("theft")]
        public List<IPSG_theft> theft
        {
            get
            {
                return this.theftField;
            }
            set
            {
                this.theftField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string item_id
        {
            get
            {
                return this.item_idField;
            }
            set
            {
                this.item_idField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:interpol:ws:sltd:document")]
    public partial class IPSG_theft
    {

        private string country_idField;

        private string dateField;

        private string type_idField;

        private List<IPSG_add_info> add_infoField;

        private string item_idField;

        /// <remarks/>
        public string country_id
        {
            get
            {
                return this.country_idField;
            }
            set
            {
                this.country_idField = value;
            }
        }

        /// <remarks/>
        public string date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        public string type_id
        {
            get
            {
                return this.type_idField;
            }
            set
            {
                this.type_idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("add_info")]
        public List<IPSG_add_info> add_info
        {
            get
            {
                return this.add_infoField;
            }
            set
            {
                this.add_infoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string item_id
        {
            get
            {
                return this.item_idField;
            }
            set
            {
                this.item_idField = value;
            }
        }
    }
}
