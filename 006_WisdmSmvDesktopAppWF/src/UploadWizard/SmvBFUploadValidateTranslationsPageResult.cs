using System.Collections.Generic;
using WisdmDesktopAppShared.DAL.BatchFiles;

namespace WisdmSmvDesktopAppWF.UploadWizard
{
    class SmvBFUploadValidateTranslationsPageResult
    {
        //--------------------
        // HeaderLine
        //--------------------
        /// <summary>
        /// Gets or sets the column names of the header line.
        /// </summary>
        internal List<string> HeaderLine { get; set; }

        //--------------------
        // ValidationErrors
        //--------------------
        /// <summary>
        ///	Gets or Sets a list of ColumnValidationError items that describe the
        ///	columns of the Parsed Lines that do not meet the Validation Rules.
        /// </summary>
        internal List<ColumnValidationError> ValidationErrors = new List<ColumnValidationError>();

        /// <summary>
        /// Adds the contents of an array of ColumnValidationError items to the 
        /// ValidationErrors List for this class while checking for duplicate errors.
        /// Returns true if one or more of the items being added is a new error message.
        /// </summary>
        internal bool AddErrorMessages(List<ColumnValidationError> errorMessages)
        {
            bool newErrorsDetected = false;

            if (errorMessages != null)
            {
                foreach (ColumnValidationError errorMessage in errorMessages)
                {
                    // Entries added earlier in this same call are searched too, so duplicates
                    // within one batch also collapse.
                    ColumnValidationError existingErrorMessage = FindExistingErrorMessageMatch(errorMessage);

                    if (existingErrorMessage != null)
                    {
                        // We found the same error message.
                        // Increment the count if it is a different line number

                        if (existingErrorMessage.LineNumber != errorMessage.LineNumber)
                        {
                            existingErrorMessage.IncrementCount();
                        }
                    }
                    else // Not an existing error message
                    {
                        this.ValidationErrors.Add(errorMessage);
                        newErrorsDetected = true;
                    }
                }
            }

            // False for null or empty input, or when every item repeated an existing message.
            return newErrorsDetected;
        }

        /// <summary>
        /// If any element in ValidationErrors has the same Error Message as the supplied errorMsg
        /// then return that element object as an existing error object.
        /// otherwise return null.
        /// </summary>
        private ColumnValidationError FindExistingErrorMessageMatch(ColumnValidationError errorMsg)
        {
            if (this.ValidationErrors == null)
            {
                return null;
            }

            // Stored messages are kept distinct, so the first match is the only one.
            foreach (var validationError in this.ValidationErrors)
            {
                // Matching uses only the ErrorMessage text. Errors from different columns or lines
                // with the same text therefore merge into one entry.
                if (validationError.ErrorMessage == errorMsg.ErrorMessage)
                {
                    return validationError;
                }
            }

            return null;
        }


        //-------------------
        // ParsedLines
        //-------------------
        /// <summary>
        /// Gets or sets an array of column collections that represent each line in the file
        /// in the parsed out state based on the delimiter and column length specified by the
        /// user and in the selected file layout.
        /// </summary>
        internal List<ParsedLineRecord> ParsedLines = new List<ParsedLineRecord>();

        //--------------------
        // TranslatedLines
        //--------------------
        /// <summary>
        /// A list of TranslatedLine objects, one for each good parsed line in the batch file.
        /// </summary>
        internal List<TranslatedLine> TranslatedLines = new List<TranslatedLine>();
    }

}
