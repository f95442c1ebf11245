using WebServiceHelper.Wisdm.SMV.Results;

namespace WismdSmvDesktopAppWF
{
    /// <summary>
    /// This class wraps the SMV answer XML object 
    /// and adds any exception error message string
    /// that may have been thrown.
    /// </summary>
    class DeleteSmvRecordResult
    {
        public AnswerXml Answer { get; set; }
        /// <summary>
        /// Error text from any exception raised, kept beside the service reply.
        /// </summary>
        public string ExceptionMessage { get; set; }
    }
}
