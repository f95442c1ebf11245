/*
 * Converts a raw SLTD service Answer for a statistics query into an object whose Statistics
 * property holds the deserialized XML. The static factory checks for null and calls the instance
 * initializer. That initializer runs the AnswerXml base initialization first, since its error
 * checks and XmlData are read right after.
 */
using VelviRa.Common;
using System;
using WebServiceHelper.WebSrviceAnswers;
using WebServiceHelper.Wisdm.Parameters.Statistics;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;

namespace WebServiceHelper.Wisdm.Results
{
    public class StatisticsQueryAnswer : AnswerXml
    {
        public statistics Statistics { get; set; }

        #region - Static constructors -
        public static StatisticsQueryAnswer FromServiceRefAnswer(Answer serviceAnswer)
        {
            try
            {
                if (serviceAnswer == null)
                {
                    Logger.WriteError("In StatisticsQueryAnswer.FromServiceRefAnswer(serviceAnswer);  The serviceAnswer given was null.");
                    return null;
                }

                StatisticsQueryAnswer retAnswer = new StatisticsQueryAnswer();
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
                // The error checks and the XmlData read below come only after this call.
                base.IniailizeFromServiceRefAnswer(serviceAnswer);

                if (!this.HasErrorInfos() && !this.HasResultOtherCodeWithErrorInfos() && !string.IsNullOrEmpty(this.XmlData))
                {
                    this.Statistics = GeneralXmlDeserializer<statistics>(this.XmlData);
                }
            }
            catch (Exception exc)
            {
                // Any exception, such as one thrown while deserializing, is logged here.
                // Statistics then stays unset, and the factory still returns this object.
                Logger.WriteException(exc);
            }

        }
        #endregion

    }

}
