/*
 * An error entry keyed by a free-form name rather than a column mapping.
 */
namespace WisdmDesktopAppShared.DAL.BatchFiles
{
    public class ValidationErrorMessageGeneric
    {
        public string Name { get; set; }
        public string ErrorMessage { get; set; }
    }
}
