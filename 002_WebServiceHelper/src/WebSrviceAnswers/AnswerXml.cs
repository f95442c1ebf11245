using System.Xml;
using VelviRa.Common.Serialization;
using VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos;

namespace WebServiceHelper.WebSrviceAnswers
{
    /// <summary>
    /// What every WISDM service answer holds, whichever service sent it; TResult is that service's
    /// own Result enumeration (the SLTD and SMV ones share the same eight names).
    /// </summary>
    public abstract class AnswerXml<TResult> where TResult : struct
    {
        public TResult ResultCode { get; set; }
        public int ResultOtherCode { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>Null unless the answer's xml data was an infos element with at least one info.</summary>
        public infos ErrorInfos { get; set; }
        /// <summary>OuterXml of the answer's xml data (the payload root element), or null.</summary>
        public string XmlData { get; set; }

        #region - Methods -
        public bool HasErrorInfos()
        {
            return this.ErrorInfos != null;
        }

        public bool HasErrorMessage()
        {
            return !string.IsNullOrEmpty(this.ErrorMessage);
        }

        public bool HasResultOtherCodeWithErrorInfos()
        {
            return this.ResultCode.ToString() == "OTHER_ERROR_CODE" && this.ErrorInfos != null;
        }

        /// <summary>
        /// Fills the common members from the fields of a service reference's Answer; an infos
        /// payload becomes ErrorInfos.
        /// </summary>
        protected void InitializeFromAnswerFields(TResult resultCode, int resultOtherCode, string errorMessage, XmlElement xmlData)
        {
            this.ResultCode = resultCode;
            this.ResultOtherCode = resultOtherCode;
            this.ErrorMessage = errorMessage;
            this.XmlData = xmlData == null ? null : xmlData.OuterXml;
            if (xmlData != null && xmlData.LocalName == "infos")
            {
                infos errorInfos = GeneralXmlDeserializer<infos>(this.XmlData);
                this.ErrorInfos = errorInfos.info == null ? null : errorInfos;
            }
        }

        protected T GeneralXmlDeserializer<T>(string xml)
        {
            return XmlSerializationHelper.Deserialize<T>(xml);
        }
        #endregion
    }
}
