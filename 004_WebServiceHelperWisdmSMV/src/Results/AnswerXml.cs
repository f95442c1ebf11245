using WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef;

namespace WebServiceHelper.Wisdm.SMV.Results
{
    /// <summary>
    /// An SMV service answer: the common members of the generic base, with the SMV Result codes.
    /// </summary>
    public class AnswerXml : WebServiceHelper.WebSrviceAnswers.AnswerXml<Result>
    {
        #region - Static constructors -
        /// <summary>
        /// A null reply gives null.
        /// </summary>
        public static AnswerXml FromServiceRefAnswer(Answer serviceAnswer)
        {
            if (serviceAnswer == null)
            {
                return null;
            }

            AnswerXml retAnswer = new AnswerXml();
            retAnswer.IniailizeFromServiceRefAnswer(serviceAnswer);
            return retAnswer;
        }
        #endregion

        #region - Methods -
        public virtual void IniailizeFromServiceRefAnswer(Answer serviceAnswer)
        {
            InitializeFromAnswerFields(serviceAnswer.resultCode, serviceAnswer.resultOtherCode, serviceAnswer.errorMessage, serviceAnswer.xmlData);
        }
        #endregion
    }
}
