/*
 * Wraps a raw SLTD service Answer for a document search as a typed result. FromServiceRefAnswer
 * guards against null and delegates to IniailizeFromServiceRefAnswer. That method lets the
 * AnswerXml base load the answer first and then deserializes XmlData into IPSG_datas. Exceptions
 * in either method are logged rather than propagated.
 */
using VelviRa.Common;
using System;
using WebServiceHelper.WebSrviceAnswers;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;
using WebServiceHelper.Wisdm.Parameters;
using WebServiceHelper.Wisdm.Parameters.SltdRecord;
using System.Xml.Serialization;
using WebServiceHelper.Wisdm.Parameters.SearchSltdResult;

namespace WebServiceHelper.Wisdm.Results
{
    public class SearchDocumentAnswer : AnswerXml
    {
        public IPSG_datas SearchResults { get; set; }

        #region - Static constructors -
        /// <summary>
        /// Null input is logged and yields null, and an exception caught here also yields null
        /// after logging.
        /// </summary>
        public static SearchDocumentAnswer FromServiceRefAnswer(Answer serviceAnswer)
        {
            try
            {
                if (serviceAnswer == null)
                {
                    Logger.WriteError("In SearchDocumentAnswer.FromServiceRefAnswer(serviceAnswer);  The serviceAnswer given was null.");
                    return null;
                }

                SearchDocumentAnswer retAnswer = new SearchDocumentAnswer();
                retAnswer.IniailizeFromServiceRefAnswer(serviceAnswer);
                return retAnswer;
            }
            catch (Exception exc)
            {
                Logger.WriteException(exc);
            }
            return null;
        }
        #endregion

        #region - Methods -
        public void IniailizeFromServiceRefAnswer(WebServiceHelper.Wisdm.WisdmSltdServiceRef.Answer serviceAnswer)
        {
            try
            {
                base.IniailizeFromServiceRefAnswer(serviceAnswer);

                // For example, an answer with error infos, or one with empty XmlData, skips
                // deserialization. SearchResults then stays null, while the factory still returns
                // the object.
                if (!this.HasErrorInfos() && !this.HasResultOtherCodeWithErrorInfos() && !string.IsNullOrEmpty(this.XmlData))
                {
                    this.SearchResults = GeneralXmlDeserializer<IPSG_datas>(this.XmlData);
                }
            }
            catch (Exception exc)
            {
                Logger.WriteException(exc);
            }

        }
        #endregion

    }

}
