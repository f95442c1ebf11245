/*
 * Pairs a validation message with the column mapping it concerns and builds readable text from
 * that mapping's target column. Name gives the target column's name. DisplayMessage prefixes the
 * message with the target's display name, falling back to its name, then to the bare message.
 */
using VelviRa.Common;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
    public class ValidationErrorMessage
    {
        public string ErrorMesage { get; set; }

        /// <summary>
        /// The setter is internal, so only code in this assembly can attach the mapping;
        /// ValuesTranslator.AddValidationError does this.
        /// </summary>
        public ColumnMapping ColumnMapping { get; internal set; }

        public string Name
        {
            get
            {
                if (ColumnMapping == null)
                {
                    return string.Empty;
                }
                // With a mapping but no target column this yields null, unlike the empty string
                // returned above when the mapping itself is missing.
                return ColumnMapping?.TargetColumn?.Name;
            }
        }

        public string DisplayMessage
        {
            get
            {
                // Without a target column the bare message is shown.
                if ((ColumnMapping == null) ||( ColumnMapping.TargetColumn == null))
                {
                    return ErrorMesage;
                }

                var displayName = ColumnMapping?.TargetColumn?.DisplayName;
                if (displayName.IsNullOrEmpty())
                {
                    displayName = ColumnMapping?.TargetColumn?.Name;
                }

                // For example, display name "Birth Date" and message "is required" give "Birth
                // Date: is required"; if both display name and name are empty, only the message is
                // returned.
                if (displayName.NotNullOrEmpty())
                {
                    return $"{displayName}: {ErrorMesage}";
                }
                else
                {
                    return ErrorMesage;
                }
            }
        }
    }
}
