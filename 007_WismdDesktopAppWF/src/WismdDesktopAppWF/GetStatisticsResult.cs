using WebServiceHelper.Wisdm.Results;

namespace WismdDesktopAppWF
{
    /// <summary>
    /// This class wraps the SLTD statistics answer
    /// and any exception error message string that may have been thrown.
    /// </summary>
    class GetStatisticsResult
    {
        public StatisticsQueryAnswer Answer { get; set; }
        /// <summary>
        /// Error text from any exception raised, kept beside the service reply.
        /// </summary>
        public string ExceptionMessage { get; set; }
    }
}
