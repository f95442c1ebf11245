/*
 * Pairs a field id with the message explaining why its value failed.
 */
namespace WismdDesktopAppWF.Utilities
{
    public class SltdFieldValidationError
    {
        public SltdFieldRequirementRecord.eSltdField FieldId { get; set; }
        public string ErrorMessage { get; set; }
    }
}
