/*
 * Carries which field failed validation and the message describing why.
 */
namespace WisdmSmvDesktopAppWF.Utilities
{
    public class SmvFieldValidationError
    {
        public SmvFieldRequirementRecord.eSmvField FieldId { get; set; }
        public string ErrorMessage { get; set; }
    }
}
