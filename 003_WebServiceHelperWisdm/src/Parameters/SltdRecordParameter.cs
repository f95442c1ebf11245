/*
 * Flat string holder for one stolen-document record, mirroring IPSG_document fields without
 * validation.
 */
namespace WebServiceHelper.Wisdm.Parameters
{
    public class SltdRecordParameter
    {        
        public string DocumentItemId { get; set; }
        public string DocumentNR { get; set; }
        public string DocumentTypeId { get; set; }
        public string DateOfIssuance { get; set; }
        public string ExpiryDate { get; set; }
        public string NationalReference { get; set; }
        public string OfficeReference { get; set; }
        /// <summary>
        /// Single theft values, unlike IPSG_document's lists of thefts and add_info entries, so
        /// this describes at most one theft.
        /// </summary>
        public string TheftCountryId { get; set; }
        public string TheftDate { get; set; }
        public string TheftTypeId { get; set; }
        public string TheftAddInfo { get; set; }
        public string StolenBatchId { get; set; }
    }
}
