/*
 * Collects, for one page of a batch upload being checked, the header fields, the validation
 * errors, the parsed lines and the translated lines, so that several worker threads can add to it
 * at once. Each of the three lists has its own lock object, taken only by its Add method, while
 * the getters hand out the live lists without locking.
 */
using System.Collections.Generic;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class BatchFileUploadValidateTranslationsPageResult
	{
		public List<string> HeaderLine { get; set; }

		List<ColumnValidationError> _validationErrors = new List<ColumnValidationError>();
		public List<ColumnValidationError> ValidationErrors
		{
			get { return _validationErrors; }
		}

		List<ParsedLineRecord> _parsedLines = new List<ParsedLineRecord>();
		public List<ParsedLineRecord> ParsedLines
		{
			get { return _parsedLines; }
		}

		public List<TranslatedLine> _translatedLines = new List<TranslatedLine>();
		public List<TranslatedLine> TranslatedLines
		{
			get { return _translatedLines; }
		}

		object _lockerForErrorMessages = new object();
		object _lockerForTranslatedLines = new object();
		object _lockerForParsedLines = new object();

		public bool AddErrorMessages(List<ColumnValidationError> errorMessages)
		{
			lock (_lockerForErrorMessages)
			{
				bool isNewErrorMessageAdded = false;

				if (errorMessages != null)
				{
					foreach (ColumnValidationError errorMsg in errorMessages)
					{
						ColumnValidationError existingErrorMessage = FindExistingErrorMessageMatch(errorMsg);
						if (existingErrorMessage != null)
						{
							if (existingErrorMessage.LineNumber != errorMsg.LineNumber)
							{
								existingErrorMessage.IncrementCount();
							}
						}
						else
						{
							ValidationErrors.Add(errorMsg);
							isNewErrorMessageAdded = true;
						}
					}
				}

				return isNewErrorMessageAdded;
			}
		}

		private ColumnValidationError FindExistingErrorMessageMatch(ColumnValidationError errorMsg)
		{
			if (ValidationErrors == null)
			{
				return null;
			}

			foreach (ColumnValidationError loopErrorMsg in ValidationErrors)
			{
				if (loopErrorMsg.ErrorMessage == errorMsg.ErrorMessage)
				{
					return loopErrorMsg;
				}
			}
			return null;
		}

		public void AddParsedLine(ParsedLineRecord record)
		{
			lock (_lockerForParsedLines)
			{
				ParsedLines.Add(record);
			}
		}

		public void AddTranslatedLine(TranslatedLine line)
		{
			lock (_lockerForTranslatedLines)
			{
				TranslatedLines.Add(line);
			}
		}
	}
}
