using WebServiceHelper.Wisdm.Parameters;
using WebServiceHelper.Wisdm.Results;

namespace WismdDesktopAppWF
{
    /// <summary>
    /// This class wraps the record sent, the SLTD create answer
    /// and any exception error message string that may have been thrown.
    /// </summary>
    class CreateSltdRecordResult
    {
        public SltdRecordParameter Record { get; set; }
        public CreateOrUpdateSltdRecordAnswer Answer { get; set; }
        /// <summary>
        /// Error text from any exception raised, kept beside the service reply.
        /// </summary>
        public string ExceptionMessage { get; set; }
    }
}
