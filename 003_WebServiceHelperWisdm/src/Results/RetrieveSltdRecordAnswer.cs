/*
 * Turns a raw SLTD service Answer into a typed result. The static factory rejects null, then the
 * instance initializer lets the AnswerXml base take in the answer. Only when no error information
 * is reported and XmlData is non-empty does it deserialize that XML into an IPSG_document.
 * Failures are logged and swallowed rather than thrown.
 */
using VelviRa.Common;
using System;
using WebServiceHelper.WebSrviceAnswers;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;
using WebServiceHelper.Wisdm.Parameters;
using WebServiceHelper.Wisdm.Parameters.SltdRecord;
using System.Xml.Serialization;

namespace WebServiceHelper.Wisdm.Results
{
    public class RetrieveSltdRecordAnswer : AnswerXml
    {
        public IPSG_document Document { get; set; }

        #region - Static constructors -
        /// <summary>
        /// Returns null for null input or an exception. Otherwise it returns an object even when
        /// Document stayed null because of reported errors, empty XmlData or an exception caught
        /// inside the initializer.
        /// </summary>
        public static RetrieveSltdRecordAnswer FromServiceRefAnswer(Answer serviceAnswer)
        {
            try
            {
                if (serviceAnswer == null)
                {
                    Logger.WriteError("In RetrieveSltdRecordAnswer.FromServiceRefAnswer(serviceAnswer);  The serviceAnswer given was null.");
                    return null;
                }

                RetrieveSltdRecordAnswer retAnswer = new RetrieveSltdRecordAnswer();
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

                // Either error check, or empty XmlData, leaves Document null.
                if (!this.HasErrorInfos() && !this.HasResultOtherCodeWithErrorInfos() && !string.IsNullOrEmpty(this.XmlData))
                {
                    this.Document = GeneralXmlDeserializer<IPSG_document>(this.XmlData);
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
