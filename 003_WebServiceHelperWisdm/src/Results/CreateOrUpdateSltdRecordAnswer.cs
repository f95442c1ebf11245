/*
 * Turns a service Answer into a record answer in two stages. First the base fills the codes,
 * message, XmlData and error infos. Then the payload is read as a document to take its item id.
 * Failures are logged rather than thrown, so a caller sees either null or an answer without an id.
 */
using VelviRa.Common;
using System;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;
using WebServiceHelper.Wisdm.Parameters.SltdRecord;

namespace WebServiceHelper.Wisdm.Results
{
    /// <summary>
    /// Typed result for a create, update or delete of a record; Document_Item_Id is the item id of
    /// the document the service echoes back, and stays null on any error information.
    /// </summary>
    public class CreateOrUpdateSltdRecordAnswer : AnswerXml
    {
        public string Document_Item_Id { get; set; }

        #region - Static constructors -
        public static CreateOrUpdateSltdRecordAnswer FromServiceRefAnswer(Answer serviceAnswer)
        {
            try
            {
                if (serviceAnswer == null)
                {
                    Logger.WriteError("In CreateOrUpdateSltdRecordAnswer.FromServiceRefAnswer(serviceAnswer);  The serviceAnswer given was null.");
                    return null;
                }

                CreateOrUpdateSltdRecordAnswer retAnswer = new CreateOrUpdateSltdRecordAnswer();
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
        /// <summary>
        /// Hides the base method of the same name, so it runs only when called through this type,
        /// as FromServiceRefAnswer does.
        /// </summary>
        public void IniailizeFromServiceRefAnswer(WebServiceHelper.Wisdm.WisdmSltdServiceRef.Answer serviceAnswer)
        {
            try
            {
                base.IniailizeFromServiceRefAnswer(serviceAnswer);

                // An infos payload without info elements leaves ErrorInfos null. The document
                // parse is then tried, throws, and is logged, and Document_Item_Id stays null.
                if (!this.HasErrorInfos() && !this.HasResultOtherCodeWithErrorInfos() && !string.IsNullOrEmpty(this.XmlData))
                {
                    this.Document_Item_Id = GeneralXmlDeserializer<IPSG_document>(this.XmlData).item_id;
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
