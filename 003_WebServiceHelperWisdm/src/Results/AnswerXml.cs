using WebServiceHelper.Wisdm.WisdmSltdServiceRef;

namespace WebServiceHelper.Wisdm.Results
{
    /// <summary>
    /// An answer of the SLTD service; ResultCode is the service reference's Result.
    /// </summary>
    public class AnswerXml : WebServiceHelper.WebSrviceAnswers.AnswerXml<Result>
    {
        #region - Methods -
        /// <summary>
        /// Fills the result codes, the error message, XmlData and ErrorInfos from the answer.
        /// </summary>
        public void IniailizeFromServiceRefAnswer(Answer serviceAnswer)
        {
            InitializeFromAnswerFields(serviceAnswer.resultCode, serviceAnswer.resultOtherCode, serviceAnswer.errorMessage, serviceAnswer.xmlData);
        }
        #endregion
    }
}
