using VelviRa.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.GUI;
using WisdmDesktopAppShared.Utilites;
using WisdmSmvDesktopAppWF.DAL;

namespace WisdmSmvDesktopAppWF.UploadWizard
{
	public partial class SmvBFUploadValidateTranslationsPageMT : SmvBFUploadWizardPageBaseControl
	{
		#region Attributes
		
		/// <summary>
		/// Each flag is true only while its own list's handler pushes the selection to the other
		/// two. Selecting in another list fires that list's handler, which returns at once while
		/// any flag is set, so nothing is pushed back over the row the user picked.
		/// </summary>
		private bool In_listView_SourceLine_SelectedIndexChanged = false;
		private bool In_listView_Translations_SelectedIndexChanged = false;
		private bool In_listView_ValidationErrors_SelectedIndexChanged = false;
		private bool InAnySelectedIndexChanged =>
			In_listView_ValidationErrors_SelectedIndexChanged || In_listView_SourceLine_SelectedIndexChanged || In_listView_Translations_SelectedIndexChanged;
		private ConcurrentUploadStatistics ProcessingStatistics = new ConcurrentUploadStatistics();

		#endregion

		#region ctor(s)

		public SmvBFUploadValidateTranslationsPageMT(BatchFileSettings state, IParentWizard parentWizard) 
			: base(state, parentWizard)
		{
			InitializeComponent();
		}

		#endregion

		#region Event Handlers

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.textBox_FilePath.Text = base.WizardState.FilePath;

			this.listView_SourceLine.Items.Clear();
			this.listView_Translations.Items.Clear();
			// The designer puts a sample row with no Tag into the errors list. Clearing it here
			// keeps the selection handlers from reading a row whose Tag is not a
			// ColumnValidationError.
			this.listView_ValidationErrors.Items.Clear();

			this.InitializeTranslationsListViewColumns();

			this.progressBar_FileLoading.Visible = true;
			this.progressBar_FileLoading.Maximum = Convert.ToInt32(base.WizardState.LinesCount);
			this.progressBar_FileLoading.Value = 0;
			this.ProcessingStatistics.SetTotalNumberOfLines(
				this.WizardState.LinesCount
			);

			// The timer is started before the worker so the bar moves while lines are processed. A
			// Windows Forms timer ticks on the UI thread.
			timer_Progress.Start();

			this.backgroundWorker1.RunWorkerAsync();
		}

		private void InitializeTranslationsListViewColumns()
		{
			this.listView_Translations.Columns.Clear();

			int numCols = this.WizardState.ColumnMappings.Count;
			// Returning on zero mappings leaves the columns cleared and avoids dividing by zero
			// below.
			if (numCols == 0)
			{
				return;
			}

			// calculate the column width for each column
			int columnWidth = this.listView_Translations.Width / numCols;
			// For example, a 620-pixel list with 10 mappings gives 62, which is raised to 100.
			if (columnWidth < 100)
			{
				columnWidth = 100;
			}

			foreach (var columnMap in this.WizardState.ColumnMappings)
			{
				this.listView_Translations.Columns.Add(
					new System.Windows.Forms.ColumnHeader()
					{
						Text = columnMap.TargetColumn.DisplayName,
						Width = columnWidth
					}
				);
			}
		}

		/// <summary>
		/// This runs on a worker thread. It touches no control and hands its results to
		/// RunWorkerCompleted through e.Result.
		/// </summary>
		private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			BatchFileUploadValidateTranslationsPageResult results = new BatchFileUploadValidateTranslationsPageResult();

			// All threads below read from this one accessor, so each call to GetNextLineRecord
			// must hand out a different line.
			ConcurrentFileAccessor fileAccessor = new ConcurrentFileAccessor(
				this.WizardState.FilePath,
				0
			);

			if (this.backgroundWorker1.CancellationPending)
			{
				e.Cancel = true;
			}

			if (WizardState.FirstLineIsHeader)
			{
				// the header is the first line of the file.  we will store the header
				// in the results object..
				FileLineRecord headerLineRec = fileAccessor.GetNextLineRecord();

				List<string> headerCols = new List<string>(
					CsvLineToColumnsParser.ParseCsvLineIntoColumns(
						headerLineRec.LineText,
						WizardState.ColumnSeparatorSafe
					)
				);
				results.HeaderLine = headerCols;
			}
			else
			{
				// there is not header line, so we will manually create a header
				// with names like "Column 1", "Column 2" etc...
				
				// first we have to read and parse the first line of the file.  
				FileLineRecord headerLineRec = fileAccessor.GetNextLineRecord();

				int numCols = CsvLineToColumnsParser.ParseCsvLineIntoColumns(
						headerLineRec.LineText,
						this.WizardState.ColumnSeparatorSafe
					).Length;

				results.HeaderLine = new List<string>();
				// For example, a first line with three fields gives "Column 1", "Column 2" and
				// "Column 3".
				for (int i = 1; i <= numCols; i++)
				{
					results.HeaderLine.Add(
						string.Format(
							"Column {0}",
							i
						)
					);
				}

				// now we need to proessed that line as if it were a normal line..
				// ...but we will not get it from the file access class..
				ProcessLineRecord(headerLineRec, results);
			}
			
			int numThreads = this.GetNumberOfThreads();

			// Each action loops until the file is exhausted, so the setting only decides how many
			// threads pull lines from the shared accessor, not how the file is split. With a
			// setting of zero or less no action is queued, and only the lines read above are
			// checked.
			var actions = new List<Action>();
			for (int i = 0; i < numThreads; i++)
			{
				// The lambda captures no loop variable, so every action runs the same loop.
				actions.Add(() => ProcessLine(fileAccessor, results));
			}

			// Parallel.Invoke returns only when every action has finished, so e.Result is set
			// after all lines are handled.
			Parallel.Invoke(actions.ToArray());

			e.Result = results;
		}

		private int GetNumberOfThreads()
		{
			return AppConfigAccessor.GetTopLevelSettingAsInteger(
					"BFUW_ValidateTranslations.ThreadCount",
					2
				);
		}

		private void ProcessLine(ConcurrentFileAccessor fileAccessor, BatchFileUploadValidateTranslationsPageResult results)
		{
			// read all of the lines from the file until we are at 
			// the end
			while (fileAccessor.NotEndOfFile)
			{
				if (this.backgroundWorker1.CancellationPending)
				{
					break;
				}

				FileLineRecord lineRec = fileAccessor.GetNextLineRecord();

				// stop once the record reports the end of the file
				if (lineRec.IsEndOfFile)
				{
					break;
				}

				// process the line
				ProcessLineRecord(lineRec, results);
			}
		}

		internal const string ShortLineMessage = "The line has fewer columns than the column mappings read.";

		/// <summary>
		/// This runs on several threads at once, so every write to results goes through its Add
		/// methods. The order of lines in results follows thread timing, not file order.
		/// </summary>
		private void ProcessLineRecord(FileLineRecord lineRec, BatchFileUploadValidateTranslationsPageResult results)
		{
			// get the line number from the line record
			int lineNumber = lineRec.LineNumberInFile;

			// parse the line into its component columns
			string[] parsedLine = CsvLineToColumnsParser.ParseCsvLineIntoColumns(
				lineRec.LineText,
				this.WizardState.ColumnSeparatorSafe
			);
			// A line that cannot be parsed is skipped and is not counted for progress.
			if (parsedLine == null)
			{
				// something was wrong with the record or we could not access the file
				return;
			}

			List<string> parsedLines = new List<string>(parsedLine);

			// A line with fewer columns than the mappings read, such as an empty line, can not be
			// validated or translated column by column; it is listed as such, and the upload
			// counts it as a failed translation.
			bool lineIsShort = CsvLineTranslator.IsShorterThanMappings(parsedLines, this.WizardState.ColumnMappings);

			// validate this line
			List<ColumnValidationError> validationErrors =
				new List<ColumnValidationError>();
			if (lineIsShort)
			{
				validationErrors.Add(new ColumnValidationError() { ErrorMessage = ShortLineMessage, LineNumber = lineNumber });
			}
			bool lineWithNoValidationErrors = !lineIsShort && ValidateLineValues(
				parsedLines,
				this.WizardState.ColumnMappings,
				lineNumber,
				ref validationErrors
			);

			if (!lineWithNoValidationErrors)
			{
				// The source and translated rows are added only on this branch, so each failing
				// line gets one row in those lists however many errors it has.
				if (results.AddErrorMessages(validationErrors))
				{
					// this is the first error found for this line
					results.AddParsedLine(
						new ParsedLineRecord(
							lineNumber,
							parsedLines
						)
					);

					// get the translated values for the row
					TranslatedLine translatedLine = lineIsShort ? new TranslatedLine(lineNumber) :
						CsvLineTranslator.TranslateLine(
							lineNumber,
							parsedLines,
							this.WizardState.ColumnMappings
						);

					results.AddTranslatedLine(translatedLine);
				}
			}

			// This is counted for every parsed line, with or without errors, and the progress
			// timer reads the count.
			ProcessingStatistics.IncrementSuccessfulCreates();
		}

		private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			// no-op
		}	

		#endregion

		#region Process/Validate Line Values & Columns

		private static bool ValidateLineValues(
			List<string> parsedLine,
			List<ColumnMapping> columnMappings,
			int lineNumber,
			ref List<ColumnValidationError> validationErrors)
		{
			bool allItemsValid = true;

			foreach (var colMap in columnMappings)
			{
				// This uses &= rather than && so every mapping is checked and all of a line's
				// errors are collected, not just the first.
				allItemsValid &= ValidateColumn(
					parsedLine,
					colMap,
					lineNumber,
					ref validationErrors
				);
			}

			return allItemsValid;
		}

		/// <summary>
		/// This checks the source value first, then the translated value, so one column can add two
		/// errors with the same line and mapping. An error is added whenever a message was set,
		/// apart from the returned flag.
		/// </summary>
		private static bool ValidateColumn(
			List<string> parsedLine,
			ColumnMapping colMap,
			int lineNumber,
			ref List<ColumnValidationError> validationErrors)
		{
			string sourceValue = CsvLineTranslator.GetOriginalValue(
				parsedLine, 
				colMap
			);

			bool columnValueValid = true;
			string errorMessage = string.Empty;

			// validate the source value
			columnValueValid &= ValidateSourceValue(
				sourceValue,
				colMap,
				ref errorMessage
			);
			if (errorMessage.NotNullOrEmpty())
			{
				validationErrors.Add(
					new ColumnValidationError()
					{
						ErrorMessage = errorMessage,
						LineNumber = lineNumber,
						ColumnMapping = colMap
					}
				);
			}

			string translatedValue = CsvLineTranslator.GetTranslatedValue(
				parsedLine,
				colMap
				);

			errorMessage = string.Empty;
			columnValueValid &= ValidateTranslatedValue(
				translatedValue,
				colMap,
				ref errorMessage
			);
			if (errorMessage.NotNullOrEmpty())
			{
				validationErrors.Add(
					new ColumnValidationError()
					{
						ErrorMessage = errorMessage,
						LineNumber = lineNumber,
						ColumnMapping = colMap
					}
				);
			}

			return columnValueValid;
		}

		/// <summary>
		/// An empty value fails only for a required column. For STRING, a MaxLength or MinLength of
		/// zero or less means no limit; MaxLength 10 rejects an 11-character value. The first
		/// failing rule returns, so each call sets at most one message.
		/// </summary>
		private static bool ValidateTranslatedValue(
			string translatedValue,
			ColumnMapping colMap,
			ref string errorMessage)
		{
			var col = colMap.TargetColumn;

			// Verify that if the translated value is null or empty
			// that this column is not required
			if (string.IsNullOrEmpty(translatedValue))
			{
				if (col.Required)
				{
					errorMessage = string.Format("The '{0}' field is required.", col.DisplayName);
					return false;
				}

				errorMessage = string.Empty;
				return true;
			}

			// the translated value is not null or empty..verify properties

			switch (col.DisplayDataType)
			{
				case RecordColumn.eDisplayDataType.Text:
					if (col.MaxLength > 0)
					{
						if (translatedValue.Length > col.MaxLength)
						{
							errorMessage = string.Format("'{0}' can not be more than {1} characters in length.", col.DisplayName, col.MaxLength);
							return false;
						}
					}
					if (col.MinLength > 0)
					{
						if (translatedValue.Length < col.MinLength)
						{
							errorMessage = string.Format("'{0}' must be at least {1} characters in length.", col.DisplayName, col.MinLength);
							return false;
						}
					}

					break;
				case RecordColumn.eDisplayDataType.Number:
					int intVal = ConvertSafe.ToInt(translatedValue);

					// A bound that is not set is not checked.
					int maxVal = ConvertSafe.ToInt(col.MaxValue);
					if (col.MaxValue.NotNullOrEmpty() && intVal > maxVal)
					{
						errorMessage = string.Format("'{0}' can not be greater than {1}.", col.DisplayName, maxVal);
						return false;
					}

					int minVal = ConvertSafe.ToInt(col.MinValue);
					if (col.MinValue.NotNullOrEmpty() && intVal < minVal)
					{
						errorMessage = string.Format("'{0}' can not be less than {1}.", col.DisplayName, minVal);
						return false;
					}
					break;
				case RecordColumn.eDisplayDataType.Date:
					// Both Max & Min! The translated date and the bounds are all YYYYMMDD, so they
					// compare as text.
					if (col.MaxValue.NotNullOrEmpty() && col.MinValue.NotNullOrEmpty() &&
						(string.CompareOrdinal(translatedValue, col.MinValue) < 0 || string.CompareOrdinal(translatedValue, col.MaxValue) > 0))
					{
						errorMessage = string.Format("The field '{0}' must be a value between {1} and {2}.", col.DisplayName, col.MinValue, col.MaxValue);
						return false;
					}
					// Max only..
					if (col.MaxValue.NotNullOrEmpty() && string.CompareOrdinal(translatedValue, col.MaxValue) > 0)
					{
						errorMessage = string.Format("The field '{0}' must less than or equal to {1}.", col.DisplayName, col.MaxValue);
						return false;
					}
					// Min only
					if (col.MinValue.NotNullOrEmpty() && string.CompareOrdinal(translatedValue, col.MinValue) < 0)
					{
						errorMessage = string.Format("The field '{0}' must greather than or equal to {1}.", col.DisplayName, col.MinValue);
						return false;
					}
					break;
				case RecordColumn.eDisplayDataType.Lookup:
					// With no custom lookup list on the mapping, the translated value is not
					// checked against the lookup table.
					if (colMap.CustomLookupValues != null)
					{
						// verify that the translated value is found in the 
						// custom lookup!
						var match = SmvRecordLookupTablesAccessor.GetLookupForIpsgTableNameAndValue
						(col.LookupTableName, translatedValue);
						if (match == null)
						{
							errorMessage = string.Format(
								"The field {0} does not have a custom lookup mapping for file value '{1}'",
								col.DisplayName,
								translatedValue
							);
							return false;

						}
					}

					break;
			}

			return true;
		}

		/// <summary>
		/// Constant mappings have no file value. Only CUSTOM_LOOKUP columns are checked here; other
		/// types are checked after translation.
		/// </summary>
		private static bool ValidateSourceValue(
			string sourceValue,
			ColumnMapping colMap,
			ref string errorMessage)
		{
			if (colMap.SourceType == ColumnMapping.eSourceType.Constant)
			{
				// there is no source value to validate...
				return true;
			}

			var col = colMap.TargetColumn;

			// Verify that if the source value is null or empty
			// that this column is not required
			if (string.IsNullOrEmpty(sourceValue))
			{
				if (col.Required)
				{
					errorMessage = string.Format("The '{0}' field is required.", col.DisplayName);
					return false;
				}

				errorMessage = string.Empty;
				return true;
			}

			// the source value is not null or empty..verify properties
			switch (col.DisplayDataType)
			{
				case RecordColumn.eDisplayDataType.Lookup:

					// verify that the source value is found in the 
					// custom lookup!
					if (colMap.CustomLookupValues != null)
					{
						bool found = false;
						foreach (var ent in colMap.CustomLookupValues)
						{
							// The == comparison is ordinal and case-sensitive, so "abc" does not
							// match an entry "ABC".
							if (ent.SourceValue == sourceValue)
							{
								found = true;
							}
						}

						if (!found)
						{
							errorMessage = string.Format(
								"The field {0} does not have a custom lookup mapping for file value '{1}'",
								col.DisplayName,
								sourceValue);
							return false;

						}

					}
					else
					{
						// Unlike the translated check, a missing lookup list is an error for the
						// source value.
						errorMessage = string.Format(
							"The field {0} does not have any custom lookup mappings. ",
							col.DisplayName);
						return false;

					}
					break;
			}

			return true;
		}

		private static bool IsValidDate(string valueAsText)
		{
			bool valid = true;
			try
			{
				DateTime test = DateTime.Parse(valueAsText);
				valid = true;
			}
			catch (Exception e)
			{
				valid = false;
			}
			return valid;
		}

		#endregion

		#region backgroundWorker_RunWorkerCompleted

		private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			this.progressBar_FileLoading.Visible = false;
			// Stopping the timer here, on the UI thread, means no later tick writes to the hidden
			// bar.
			this.timer_Progress.Stop();

			// BackgroundWorker lets e.Result be read only when DoWork neither threw nor was
			// cancelled. An error, for example a file that can not be read, is shown instead.
			if (e.Error != null)
			{
				System.Windows.Forms.MessageBox.Show(this, e.Error.Message, MessageBoxCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return;
			}

			// Get the results!
			BatchFileUploadValidateTranslationsPageResult results =
				(BatchFileUploadValidateTranslationsPageResult)e.Result;
			if (results == null)
			{
				return;
			}

			// Check to see if there were validation errors..
			if ((results.ValidationErrors == null) ||
				(results.ValidationErrors.Count == 0))
			{
				// There were NO validation errors!  Yay! Show that message
				ShowNoValidationErrorsMessage();
				return;
			}

			// There were validation errors...populate the list views
			this.InitializeTranslationsListViewColumns();

			// Validation Errors
			this.listView_ValidationErrors.Items.Clear();
			if (results.ValidationErrors != null)
			{
				foreach (ColumnValidationError validationError in results.ValidationErrors)
				{
					this.listView_ValidationErrors.Items.Add(
						BuildListViewItemFor(validationError)
					);
				}
			}

			// Source Lines
			this.listView_SourceLine.Items.Clear();
			if (results.ParsedLines != null)
			{
				this.PouplateListViewColumnsForParsedLines(results.HeaderLine);

				foreach (ParsedLineRecord record in results.ParsedLines)
				{
					this.listView_SourceLine.Items.Add(
						BuildListViewItemFor(record)
					);
				}
			}

			// Translations
			this.PopulateListViewColumnsForTranslatedLines();

			this.listView_Translations.Items.Clear();
			if (results.TranslatedLines != null)
			{
				foreach (var translatedLine in results.TranslatedLines)
				{
					this.listView_Translations.Items.Add(
						BuildListViewItemFor(translatedLine)
					);
				}
			}
		}

		/// <summary>
		/// After this only the no-errors label remains visible on the page.
		/// </summary>
		private void ShowNoValidationErrorsMessage()
		{
			// Hide the validation errors ListView
			listView_ValidationErrors.Enabled = false;
			listView_ValidationErrors.Visible = false;

			// Make visible the "NO Errors" message
			label_NoErrorsMessage.Enabled = true;
			label_NoErrorsMessage.Visible = true;

			// Hide the Translated values List View
			listView_Translations.Enabled = false;
			listView_Translations.Visible = false;

			// Hide the parsed source list
			listView_SourceLine.Enabled = false;
			listView_SourceLine.Visible = false;
			groupBox_SourceLines.Visible = false;

			// Hide group box!
			groupBox_Translations.Visible = false;
		}

		private System.Windows.Forms.ListViewItem BuildListViewItemFor(ColumnValidationError record)
		{
			return new System.Windows.Forms.ListViewItem()
			{
				Text = record.LineNumber.ToString("N0"),
				Tag = record,
				SubItems = 
				{ 
					new System.Windows.Forms.ListViewItem.ListViewSubItem()
					{
						Text = record.Count.ToString("N0")
					},
					new System.Windows.Forms.ListViewItem.ListViewSubItem()
					{
						Text = record.ErrorMessage
					}
				}
			};
		}

		private void PouplateListViewColumnsForParsedLines(List<string> headerLine)
		{
			if ((headerLine == null) || (headerLine.Count == 0))
			{
				return;
			}

			// remove all items
			this.listView_SourceLine.Columns.Clear();

			// calculate the column width for each column
			int tmpNumCols = headerLine.Count + 1;  // add one for line number
			// For example, 620 pixels and 9 header columns give 620 / 10 = 62, which is raised to
			// 100. Adding one also keeps the divisor above zero.
			int columnWidth = this.listView_SourceLine.Width / tmpNumCols;
			if (columnWidth < 100)
			{
				columnWidth = 100;
			}

			// add the line numner column
			this.listView_SourceLine.Columns.Add(
				new System.Windows.Forms.ColumnHeader()
				{
					Text = "Line #",
					Width = columnWidth
				}
			);

			// add one column per header column
			foreach (string colName in headerLine)
			{
				this.listView_SourceLine.Columns.Add(
					new System.Windows.Forms.ColumnHeader()
					{
						Text = colName,
						Width = columnWidth
					}
				);
			}
		}

		private System.Windows.Forms.ListViewItem BuildListViewItemFor(ParsedLineRecord record)
		{
			System.Windows.Forms.ListViewItem item =
				new System.Windows.Forms.ListViewItem()
				{
					Text = record.LineNumber.ToString("N0"),
					Tag = record
				};

			foreach (string text in record.Line)
			{
				item.SubItems.Add(
					new System.Windows.Forms.ListViewItem.ListViewSubItem()
					{
						Text = text
					}
				);
			}

			return item;
		}

		/// <summary>
		/// Items built from TranslatedLine put the line number first, then one value per column in
		/// record order. These headers line up with them only while that order matches
		/// ColumnMappings.
		/// </summary>
		private void PopulateListViewColumnsForTranslatedLines()
		{
			// remove all items
			this.listView_Translations.Columns.Clear();

			// calculate the column width for each column
			int tmpNumCols = this.WizardState.ColumnMappings.Count + 1;
				// add one for line number
			int columnWidth = this.listView_Translations.Width / tmpNumCols;
			if (columnWidth < 100)
			{
				columnWidth = 100;
			}

			// add the line numner column
			this.listView_Translations.Columns.Add(
				new System.Windows.Forms.ColumnHeader()
				{
					Text = "Line #",
					Width = columnWidth
				}
			);
			// add one column per web service column
			foreach (var colMap in this.WizardState.ColumnMappings)
			{
				this.listView_Translations.Columns.Add(
					new System.Windows.Forms.ColumnHeader()
					{
						Text = colMap.TargetColumn.DisplayName,
						Width = columnWidth
					}
				);
			}
		}

		private System.Windows.Forms.ListViewItem BuildListViewItemFor(TranslatedLine record)
		{
			System.Windows.Forms.ListViewItem item =
				new System.Windows.Forms.ListViewItem()
				{
					Text = record.LineNumber.ToString("N0"),
					Tag = record
				};

			foreach (var col in record.Columns)
			{
				item.SubItems.Add(
					new System.Windows.Forms.ListViewItem.ListViewSubItem()
					{
						Text = col.TranslatedValue
					}
				);
			}

			return item;
		}


		#endregion

		#region List view Selected Index Changed
		private void listView_ValidationErrors_SelectedIndexChanged(object sender, EventArgs e)
		{
			// if any list's flag is set, then we don't want to handle this event as we are
			// programatically selecting an item in the lists.
			if (this.InAnySelectedIndexChanged)
			{
				return; // prevent recursive call
			}

			// SelectedIndexChanged also fires when a selection is cleared. With nothing selected
			// there is nothing to sync.
			if (this.listView_ValidationErrors.SelectedItems.Count > 0)
			{
				this.In_listView_ValidationErrors_SelectedIndexChanged = true;
				ColumnValidationError record =
					(ColumnValidationError)this.listView_ValidationErrors.SelectedItems[0].Tag;

				int lineNumber = record.LineNumber;

				// find the line number in the other lists
				this.FindAndSelectLineInFileLines(lineNumber);
				this.FindAndSelectLineInTranslatedLines(lineNumber);
				this.In_listView_ValidationErrors_SelectedIndexChanged = false;
			}
		}

		private void listView_SourceLine_SelectedIndexChanged(object sender, EventArgs e)
		{
			// if any list's flag is set, then we don't want to handle this event as we are
			// programatically selecting an item in the lists.
			if (this.InAnySelectedIndexChanged)
			{
				return; // prevent recursive call
			}

			if (this.listView_SourceLine.SelectedItems.Count > 0)
			{
				this.In_listView_SourceLine_SelectedIndexChanged = true;
				ParsedLineRecord record = (ParsedLineRecord)this.listView_SourceLine.SelectedItems[0].Tag;

				int lineNumber = record.LineNumber;

				// find the line number in the other lists
				this.FindAndSelectLineInValidationErrors(lineNumber);
				this.FindAndSelectLineInTranslatedLines(lineNumber);
				this.In_listView_SourceLine_SelectedIndexChanged = false;
			}
		}

		private void listView_Translations_SelectedIndexChanged(object sender, EventArgs e)
		{
			// if any list's flag is set, then we don't want to handle this event as we are
			// programatically selecting an item in the lists.
			if (this.InAnySelectedIndexChanged)
			{
				return; // prevent recursive call
			}

			if (this.listView_Translations.SelectedItems.Count > 0)
			{
				this.In_listView_Translations_SelectedIndexChanged = true;
				TranslatedLine record = (TranslatedLine)this.listView_Translations.SelectedItems[0].Tag;

				int lineNumber = record.LineNumber;

				// find the line number in the other lists
				this.FindAndSelectLineInValidationErrors(lineNumber);
				this.FindAndSelectLineInFileLines(lineNumber);
				this.In_listView_Translations_SelectedIndexChanged = false;
			}
		}

		private void FindAndSelectLineInValidationErrors(int lineNumber)
		{
			// Clearing fires this list's SelectedIndexChanged with nothing selected, which the
			// handler ignores. Only the first row with the line number is selected, so a line with
			// several errors selects its first error row.
			this.listView_ValidationErrors.SelectedItems.Clear();

			int i = 0;
			int row = -1;
			System.Windows.Forms.ListViewItem selectedItem = null;
			foreach (System.Windows.Forms.ListViewItem item in this.listView_ValidationErrors.Items)
			{
				if (((ColumnValidationError)item.Tag).LineNumber == lineNumber)
				{
					item.Selected = true;
					selectedItem = item;
					row = i;
					break;
				}
				i++;
			}

			this.ScrollItemIntoView(this.listView_ValidationErrors, selectedItem, row);
		}

		private void FindAndSelectLineInTranslatedLines(int lineNumber)
		{
			this.listView_Translations.SelectedItems.Clear();

			int i = 0;
			int row = -1;
			System.Windows.Forms.ListViewItem selectedItem = null;
			foreach (System.Windows.Forms.ListViewItem item in this.listView_Translations.Items)
			{
				if (((TranslatedLine)item.Tag).LineNumber == lineNumber)
				{
					item.Selected = true;
					selectedItem = item;
					row = i;
					break;
				}
				i++;
			}

			this.ScrollItemIntoView(this.listView_Translations, selectedItem, row);
		}

		private void FindAndSelectLineInFileLines(int lineNumber)
		{
			this.listView_SourceLine.SelectedItems.Clear();

			int i = 0;
			int row = -1;
			System.Windows.Forms.ListViewItem selectedItem = null;
			foreach (System.Windows.Forms.ListViewItem item in this.listView_SourceLine.Items)
			{
				if (((ParsedLineRecord)item.Tag).LineNumber == lineNumber)
				{
					item.Selected = true;
					selectedItem = item;
					row = i;
					break;
				}
				i++;
			}

			this.ScrollItemIntoView(this.listView_SourceLine, selectedItem, row);
		}

		private void ScrollItemIntoView(System.Windows.Forms.ListView listView,
			System.Windows.Forms.ListViewItem item, int itemIndex)
		{
			listView.TopItem = item;
		}

		#endregion


		private void timer_Progress_Tick(object sender, EventArgs e)
		{
			// update the progress bar with the new file information
			var curStats = this.ProcessingStatistics.FetchStatistics();

			// ProgressBar.Value must stay within 0 and the Maximum that OnLoad set from the line
			// count. The tick runs on the UI thread, so it is the only place the bar is updated
			// while the workers run.
			this.progressBar_FileLoading.Value = curStats.NumberOfCreates;
		}


	}
}
