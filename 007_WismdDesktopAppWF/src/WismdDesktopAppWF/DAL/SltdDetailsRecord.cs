/*
 * Holds a document record with its theft details as flat string properties; it is a plain data
 * carrier with no behaviour.
 */
namespace WismdDesktopAppWF.DAL
{
	public class SltdDetailsRecord
	{
		public string DocumentItemId { get; set; }
		public string DocumentNR { get; set; }
		public string DocumentTypeId { get; set; }
		public string DateOfIssuance { get; set; }
		/// <summary>
		/// Dates are kept as strings, so nothing here parses or checks their format.
		/// </summary>
		public string ExpiryDate { get; set; }
		public string NationalReference { get; set; }
		public string OfficeReference { get; set; }
		public string StolenBatchId { get; set; }
		public string TheftCountryId { get; set; }
		public string TheftDate { get; set; }
		public string TheftTypeId { get; set; }
		public string TheftAddInfo { get; set; }
		public string DbReviewDate { get; set; }
	}
}
