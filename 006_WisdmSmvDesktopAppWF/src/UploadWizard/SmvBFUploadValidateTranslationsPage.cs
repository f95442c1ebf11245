using VelviRa.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
 
using WisdmDesktopAppShared.GUI;
 
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.Utilites;
using WisdmSmvDesktopAppWF.DAL;
 
namespace WisdmSmvDesktopAppWF.UploadWizard
{
  /// <summary>
  /// This wizard page allows the user to validate the CSV file given the column mappings and
  /// custom lookups they have supplied in previous screens.  If the data is not valid send them
  /// back to the custom mapping screen, the lookups screens, or have them fix the file. See
  /// support note below for exceptions.
  ///
  /// It also can take more than a couple of moments to do the parsing and validation of a large
  /// number of records so we do this part of the process on a background thread.
  ///
  /// SUPPORT NOTE: The user may get validation errors where the text does not match an actual
  /// specification code.  If this is the case, see if we have added new codes to the system and
  /// not updated the specifications they download.  Look for the 'update.txt' file with the latest
  /// specifications.  You can try to rename the source value in the file to a value that does
  /// exist.
  /// </summary>
  public partial class SmvBFUploadValidateTranslationsPage : SmvBFUploadWizardPageBaseControl
  {
    public SmvBFUploadValidateTranslationsPage(BatchFileSettings state, IParentWizard parentWizard)
      : base(state, parentWizard)
    {
      InitializeComponent();
    }
 
    /// <summary>LISTVIEW: The in flag to know if we are already in the middle of a selection change.</summary>
    private bool In_listView_SourceLine_SelectedIndexChanged;
 
    /// <summary>LISTVIEW: The in flag to know if we are already in the middle of a selection change.</summary>
    private bool In_listView_Translations_SelectedIndexChanged;
 
    /// <summary>LISTVIEW: The in flag to know if we are already in the middle of a selection change.</summary>
    private bool In_listView_ValidationErrors_SelectedIndexChanged;
 
    /// <summary>Set while any list's handler selects rows in the others, so none of them re-enters.</summary>
    private bool InAnySelectedIndexChanged =>
      In_listView_ValidationErrors_SelectedIndexChanged || In_listView_SourceLine_SelectedIndexChanged || In_listView_Translations_SelectedIndexChanged;
 
    /// <summary>
    /// Prepare the page and start reading and validating the file on the background thread.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      // Call the base first so the wizard base control is loaded before this page fills its
      // controls and starts the worker.
      base.OnLoad(e);
 
      // Populate our data for the file path we are reading from.
      this.textBox_FilePath.Text = WizardState.FilePath;
 
      // Clear out any existing data.
      this.listView_SourceLine.Items.Clear();
      this.listView_Translations.Items.Clear();
      // This also removes the sample row from the designer. Its Tag is null and would break the
      // Tag casts in the selection handlers.
      this.listView_ValidationErrors.Items.Clear();
 
      // Initialize our progress bar window.
      this.progressBar_FileLoading.Visible = true;
      // Maximum is a line count to match ReportProgress(lineNumber) in DoWork, not 100.
      this.progressBar_FileLoading.Maximum = Convert.ToInt32(WizardState.LinesCount);
      this.progressBar_FileLoading.Value = 0;
 
      //
      // Here we perform the reading of the file on the background thread.  IMPORANT: Do not access stuff
      // on the main form window from this thread, or windows will fire a cross-threaded access error.  You
      // should allow the code that is running on this thread to do it's darn thing.  Once done it will call
      // the RunWorkerCompleted method to finish up.
      //
      // --------------------------------------------------------------------------
      this.backgroundWorker1.RunWorkerAsync();
      // --------------------------------------------------------------------------
    }
 
    /// <summary>
    /// This method runs on the background thread and should NOT access the main GUI window(s).
    /// Once done it will call the RunWorkerCompleted method to finish up.
    ///
    /// This method will return the following. 1) The header line of the file (or generated column
    /// names). 2) The parsed lines that are in error. 3) The translations of the lines in error.
    /// 4) The list of errors found for each line of the file.
    /// </summary>
    private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
    {
      // Create our result now, we should add the number of records to it once we have read the file in every line.
      var backgroundProcessResult = new SmvBFUploadValidateTranslationsPageResult();
 
      // Save the number of columns expected from our file mapping.
      int columnCountExpected = 0;
 
      // Read all the lines of the file.
      var linesOfFile = System.IO.File.ReadLines(this.WizardState.FilePath);
      int lineNumber = 0;
      // ReadLines streams the file, so it stays open until the loop ends. A missing or locked file
      // throws here, on the background thread, and reaches RunWorkerCompleted as e.Error.
      foreach (string currentLine in linesOfFile)
      {
        // Keep track of the current line number.
        lineNumber++;
 
        //
        // 1. Check for and handle the header if there is one.
        // -----------------------------------------------------------------------------------------
        if (lineNumber == 1 && this.WizardState.FirstLineIsHeader)
        {
          // Save the first line into the results so we can display it on the screen.
          var columns = new List<string>(CsvLineToColumnsParser.ParseCsvLineIntoColumns(currentLine, this.WizardState.ColumnSeparatorSafe));
          // The header row is shown as column names only; it is not validated, translated or added
          // to the results.
          backgroundProcessResult.HeaderLine = columns;
        }
        else
        {
          //
          // 2. Parse the file line into a list of columns and store the parsed line.
          // ---------------------------------------------------------------------------------------
          // - Get the columns from this line.
          // - Check to make sure the columns match the column mappings.
          // - Store or record the columns and their values in our result.
          // - Record if there are any problem with the data.
          //
          var columns = new List<string>(CsvLineToColumnsParser.ParseCsvLineIntoColumns(currentLine, this.WizardState.ColumnSeparatorSafe));
 
          // If this was the first line, it is also the place where we know how many columns
          // there should be.  So save it so we can make sure all the following lines match
          // this value.
          if (lineNumber == 1)
          {
            columnCountExpected = columns.Count;
          }
 
          //
          // 3) Validate the values are correct for this line.
          // -----------------------------------------------------------------------------------------
          // Check to make sure the text of the value are correct for the type of columns that it is
          // mapped to.  If it is not correct save that error so we can display it once the run is complete.
          var newValidationErrors = new List<ColumnValidationError>();
          // A line with fewer columns than the mappings read, such as an empty line, can not be
          // validated or translated column by column; it is listed as such.
          bool lineIsShort = CsvLineTranslator.IsShorterThanMappings(columns, this.WizardState.ColumnMappings);
          if (lineIsShort)
          {
            newValidationErrors.Add(new ColumnValidationError { ErrorMessage = SmvBFUploadValidateTranslationsPageMT.ShortLineMessage, LineNumber = lineNumber });
          }
          // && short-circuits, so AddErrorMessages only runs for lines that failed validation. A
          // line lands in ParsedLines and TranslatedLines only when it failed and AddErrorMessages
          // returned true, so both lists hold error lines only and stay in step.
          if ((lineIsShort || !ValidateLineValues(columns, this.WizardState.ColumnMappings, lineNumber, ref newValidationErrors))
              && backgroundProcessResult.AddErrorMessages(newValidationErrors))
          {
            // The line has been added as an error line.  Add the parsed and translated lines to our result.
            backgroundProcessResult.ParsedLines.Add(new ParsedLineRecord(lineNumber, columns));
 
            // 4. Then do the translations on the line and store the result.
            // ---------------------------------------------------------------------------------
            var translatedLine = lineIsShort ? new TranslatedLine(lineNumber) : CsvLineTranslator.TranslateLine(lineNumber, columns, this.WizardState.ColumnMappings);
            backgroundProcessResult.TranslatedLines.Add(translatedLine);
          }
        }
 
        // The line number, not a percentage, goes in ProgressPercentage; the progress bar's
        // Maximum is LinesCount. ProgressBar throws if Value goes above Maximum, so LinesCount
        // must be at least the number of lines read here.
        backgroundWorker1.ReportProgress(lineNumber);
      }
 
      // If we never found a header row, just show column numbers.
      if (backgroundProcessResult.HeaderLine == null || backgroundProcessResult.HeaderLine.Count == 0)
      {
        backgroundProcessResult.HeaderLine = new List<string>();
        // Fallback names when there was no header or it parsed to nothing. For 3 data columns this
        // gives "Column 1", "Column 2", "Column 3". For an empty file the list stays empty, and
        // the source list keeps its designer columns.
        for (int i = 1; i <= columnCountExpected; i++)
        {
          backgroundProcessResult.HeaderLine.Add(string.Format("Column {0}", i));
        }
      }
 
      // And we are done, populate our results.
      e.Result = backgroundProcessResult;
    }
 
    /// <summary>
    /// This method runs on the main GUI thread and updates the progress bar with the number of
    /// lines read so far.
    /// </summary>
    private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      // This holds the line number passed to ReportProgress, not a percentage.
      int progess = e.ProgressPercentage;
      this.progressBar_FileLoading.Value = progess;
    }
 
    #region -- validation methods ----------------------------------------------------------
    /// <summary>
    /// Validate the line data. For each column, make sure we have the data needed to create a valid
    /// SMV record.  So this includes seeing if the min/max lengths (of text), required fields,
    /// number ranges, custom lookups, and other stuff like this.
    /// </summary>
    private bool ValidateLineValues(List<string> parsedLine, List<ColumnMapping> columnMappings, int lineNumber, ref List<ColumnValidationError> validationErrors)
    {
      // Assume all is valid, and then make sure that all the columns are valid.
      bool valid = true;
 
      // Loop through each column's validation rules and return false if we find a problem.
      foreach (var colMap in columnMappings)
      {
        // &= rather than && so every column is still validated after the first failure, and all of
        // a line's errors are collected in one pass.
        valid &= ValidateColumn(parsedLine, colMap, lineNumber, ref validationErrors);
      }
 
      // If any columns were not valid, return false,
      return valid;
    }
 
    /// <summary>
    /// Validate the specific column value with the given column rules. Add any validation error we find
    /// to the supplied collection (validationErrors).
    /// </summary>
    private bool ValidateColumn(List<string> parsedLine, ColumnMapping colMap, int lineNumber, ref List<ColumnValidationError> validationErrors)
    {
      //
      // Get the original value and validate it.
      // ---------------------------------------------------------------------------------
      string sourceValue = CsvLineTranslator.GetOriginalValue(parsedLine, colMap);
 
      bool valid = true;
      string errorMessage = string.Empty;
      valid &= ValidateSourceValue(sourceValue, colMap, ref errorMessage);
      // An error is recorded only when a message was set; the shown validators set one on every
      // false return.
      if (errorMessage.NotNullOrEmpty())
      {
        validationErrors.Add(new ColumnValidationError()
        {
          ErrorMessage = errorMessage,
          LineNumber = lineNumber,
          ColumnMapping = colMap
        });
      }
 
      // ---------------------------------------------------------------------------------
      // Get the translated value and validate it.
      // ---------------------------------------------------------------------------------
      string translatedValue = CsvLineTranslator.GetTranslatedValue(parsedLine, colMap);
 
      // Both the source and the translated value are checked, so one column can add two errors for
      // the same line. An empty required value whose source type is not BlankValue is one example.
      errorMessage = string.Empty;
      valid &= ValidateTranslatedValue(translatedValue, colMap, ref errorMessage);
      if (errorMessage.NotNullOrEmpty())
      {
        validationErrors.Add(new ColumnValidationError()
        {
          ErrorMessage = errorMessage,
          LineNumber = lineNumber,
          ColumnMapping = colMap
        });
      }
 
      // Return the validity.
      return valid;
    }
 
    // ----------------------------------------------------------------------------------------
    // - Validate the ORIGINAL value
    //
    // This method validates the original interpol source value in relation to the column mapping that was
    // specified by the user.  If something is wrong it returns false and gives us the error message that
    // we should show the user.
    //
    /// <summary>
    /// This method validates the original interpol source value in relation to the column mapping
    /// that was specified by the user.  If something is wrong it returns false and gives us the
    /// error message that we should show the user.
    /// </summary>
    private bool ValidateSourceValue(string sourceValue, ColumnMapping colMap, ref string errorMessage)
    {
      // Some mapping types we do not care about what the original value is.
      if (colMap.SourceType == ColumnMapping.eSourceType.Constant)
      {
        // BlankValue skips only the source checks; ValidateTranslatedValue still runs for this
        // column.
        return true;
      }
 
      // Get some easy access variables.
      var column = colMap.TargetColumn;
 
      // We've already handled the blank source type, so the value should be set at this point.
      if (string.IsNullOrEmpty(sourceValue))
      {
        // An empty value passes when the target column is not required. The lookup and range
        // checks below only see non-empty values.
        if (column.Required)
        {
          errorMessage = string.Format("The '{0}' field is required.", column.DisplayName);
          return false;
        }
 
        // No value, but not required, so return.
        errorMessage = string.Empty;
        return true;
      }
 
      // Handle the lookup using the custom lookup values.
      if (column.DisplayDataType == RecordColumn.eDisplayDataType.Lookup)
      {
        // An empty list reports "no custom lookup mapping for file value", while a null list
        // reports "does not have any custom lookup mappings".
        if (colMap.CustomLookupValues != null)
        {
          bool found = false;
          foreach (var lookup in colMap.CustomLookupValues)
          {
            // == is an exact, case-sensitive match, so "abc" does not match "ABC" and surrounding
            // spaces count. The loop keeps going after a match; found only ever moves from false
            // to true.
            if (lookup.SourceValue == sourceValue)
            {
              found = true;
            }
          }
 
          if (!found)
          {
            // We did not find the value in the custom lookup values.
            errorMessage = string.Format("The field {0} does not have a custom lookup mapping for file value '{1}'", column.DisplayName, sourceValue);
            return false;
          }
        }
        else
        {
          // If this is a custom column (DropDownList), and we have no custom values... we should
          // not have allowed this.
          errorMessage = string.Format("The field {0} does not have any custom lookup mappings. ", column.DisplayName);
          return false;
        }
      }
 
      // No problem found, so return true.
      return true;
    }
 
    // ----------------------------------------------------------------------------------------
    // - Validate the TRANSLATED value
    //
    // This method validates the translated value in relation to the target column type.  If something
    // is wrong it returns false and gives us the error message that we should show the user.
    //
    /// <summary>
    /// This method validates the translated value in relation to the target column type.  If something
    /// is wrong it returns false and gives us the error message that we should show the user.
    /// </summary>
    private bool ValidateTranslatedValue(string translatedValue, ColumnMapping colMap, ref string errorMessage)
    {
      RecordColumn column = colMap.TargetColumn;
 
      //
      // 1. Check for a blank value...
      //
      if (string.IsNullOrEmpty(translatedValue))
      {
        if (column.Required)
        {
          errorMessage = string.Format("The '{0}' field is required.", column.DisplayName);
          return false;
        }
 
        errorMessage = string.Empty;
        return true;
      }
 
      //
      // 2. Check for text and numbers with valid ranges.
      //
      switch (column.DisplayDataType)
      {
        case RecordColumn.eDisplayDataType.Text:
          // Check the min length and max lengths.
          if (column.MaxLength > 0 && translatedValue.Length > column.MaxLength)
          {
            errorMessage = string.Format("'{0}' can not be more than {1} characters in length.", column.DisplayName, column.MaxLength);
            return false;
          }
          if (column.MinLength > 0 && translatedValue.Length < column.MinLength)
          {
            errorMessage = string.Format("'{0}' must be at least {1} characters in length.", column.DisplayName, column.MinLength);
            return false;
          }
          break;
        case RecordColumn.eDisplayDataType.Number:
          // MaxValue and MinValue are held as text on the column and compared as ints here.
          int translatedValueAsInt = VelviRa.Common.ConvertSafe.ToInt(translatedValue);
          int maxValueAsInt = VelviRa.Common.ConvertSafe.ToInt(column.MaxValue);
          // The max is checked first, so a value fails on at most one of the two bounds. A bound
          // that is not set is not checked.
          if (column.MaxValue.NotNullOrEmpty() && translatedValueAsInt > maxValueAsInt)
          {
            errorMessage = string.Format("'{0}' can not be greater than {1}.", column.DisplayName, maxValueAsInt);
            return false;
          }
          int minValueAsInt = VelviRa.Common.ConvertSafe.ToInt(column.MinValue);
          if (column.MinValue.NotNullOrEmpty() && translatedValueAsInt < minValueAsInt)
          {
            errorMessage = string.Format("'{0}' can not be less than {1}.", column.DisplayName, minValueAsInt);
            return false;
          }
          break;
        case RecordColumn.eDisplayDataType.Date:
          // The translated date and the bounds are all YYYYMMDD, so they compare as text.
          if (column.MaxValue.NotNullOrEmpty() && column.MinValue.NotNullOrEmpty() &&
            (string.CompareOrdinal(translatedValue, column.MinValue) < 0 || string.CompareOrdinal(translatedValue, column.MaxValue) > 0))
          {
            errorMessage = string.Format("The field '{0}' must be a value between {1} and {2}.", column.DisplayName,
              column.MinValue, column.MaxValue);
            return false;
          }
          if (column.MaxValue.NotNullOrEmpty() && string.CompareOrdinal(translatedValue, column.MaxValue) > 0)
          {
            errorMessage = string.Format("The field '{0}' must less than or equal to {1}.", column.DisplayName,
              column.MaxValue);
            return false;
          }
          if (column.MinValue.NotNullOrEmpty() && string.CompareOrdinal(translatedValue, column.MinValue) < 0)
          {
            errorMessage = string.Format("The field '{0}' must greather than or equal to {1}.", column.DisplayName,
              column.MinValue);
            return false;
          }
          break;
      }
 
      //
      // 3. Check for items using custom lookup columns.
      //
      if (column.DisplayDataType == RecordColumn.eDisplayDataType.Lookup)
      {
        // This queries the lookup table once per cell of every such column, on the background
        // thread, so large files make many calls.
        if (colMap.CustomLookupValues != null)
        {
          // The lookup name and title (that we really need) are all set in the validate source,
          // so we can directly query the database using the translated full name.
          var lookup = SmvRecordLookupTablesAccessor.GetLookupForIpsgTableNameAndValue(
              column.LookupTableName, translatedValue);
          // A translated value not found in the column's lookup table is an error, even when the
          // source value matched a custom lookup.
          if (lookup == null)
          {
            // We did not find the value in the custom lookup values.
            errorMessage = string.Format("The field {0} does not have a custom lookup mapping for file value '{1}'", column.DisplayName, translatedValue);
            return false;
          }
        }
      }
 
      //
      // Otherwise the value was NOT null and passed all the tests of the type specified.
      //
      return true;
    }
    #endregion
 
    #region -- helper methods ------------------------------------------------------------------------
    /// <summary>
    /// DateTime.Parse reads by the current culture, so "03/04/2020" parses day-first or month-first
    /// depending on machine settings. Any parse exception counts as invalid.
    /// </summary>
    private static bool IsValidDate(string valueAsText)
    {
      bool result = true;
      try
      {
        DateTime.Parse(valueAsText);
        result = true;
      }
      catch (Exception)
      {
        result = false;
      }
 
      return result;
    }
    #endregion
 
    /// <summary>
    /// This method runs on the main GUI thread as it has finished the background operation.
    /// </summary>
    private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Hide our progress bar now that the run is complete.
      this.progressBar_FileLoading.Visible = false;
 
      // If DoWork threw, for example on a missing or locked file, its error is shown; reading
      // e.Result would rethrow it here on the GUI thread.
      if (e.Error != null)
      {
        MessageBox.Show(this, e.Error.Message, MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      var results = (SmvBFUploadValidateTranslationsPageResult)e.Result;
      // A null result leaves the lists as OnLoad cleared them; the progress bar is already hidden.
      if (results == null)
      {
        return;
      }
 
      //
      // Display the validation errors.
      // ----------------------------------------------------------------------------------------
      if (results.ValidationErrors == null || results.ValidationErrors.Count == 0)
      {
        // No validation errors, tell the user they can go to the next page.
        var messageText = "No validation errors found. Go to the Next page.";
        // With no errors the source and translation lists are left empty, and their columns stay
        // as the designer set them.
        MessageBox.Show(this, messageText, MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      else // display the validation errors
      {
        // Now populate the validation errors.
        this.listView_ValidationErrors.Items.Clear();
        if (results.ValidationErrors != null)
        {
          foreach (ColumnValidationError result in results.ValidationErrors)
          {
            this.listView_ValidationErrors.Items.Add(BuildListViewItemFor(result));
          }
        }
      }
 
      //
      // Display the source lines.
      // ----------------------------------------------------------------------------------------
      this.listView_SourceLine.Items.Clear();
      if (results.ParsedLines != null)
      {
        // Add the columns to the ListView (one for EVERY column in our file, which can vary).
        PouplateListViewColumnsForParsedLines(results.HeaderLine);
 
        foreach (var parsedLine in results.ParsedLines)
        {
          // Create a list view item for this parsed line.
          this.listView_SourceLine.Items.Add(BuildListViewItemFor(parsedLine));
        }
      }
 
      //
      // Display the translations.
      // ----------------------------------------------------------------------------------------
      // Add the headers to the ListView (one for EVERY column).
      PopulateListViewColumnsForTranslatedLines();
 
      this.listView_Translations.Items.Clear();
      if (results.TranslatedLines != null)
      {
        foreach (var translatedLine in results.TranslatedLines)
        {
          // Create a list view item for this translated line.
          this.listView_Translations.Items.Add(BuildListViewItemFor(translatedLine));
        }
      }
    }
 
    #region -- listview stuff --------------------------------------------------------------
    /// <summary>
    /// Build the LISTVIEW ROW for the Validation Errors!  Now done in a reusable method.
    /// </summary>
    private ListViewItem BuildListViewItemFor(ColumnValidationError record)
    {
      return new ListViewItem()
      {
        Text = record.LineNumber.ToString("N0"),
        Tag = record,
        SubItems =
        {
          new ListViewItem.ListViewSubItem()
          {
            Text = record.ErrorMessage,
          }
        }
      };
    }
 
    /// <summary>
    /// Add the headers to the SOURCE LISTVIEW!  NOW Done in reusable method.
    /// </summary>
    private void PouplateListViewColumnsForParsedLines(List<string> headerLine)
    {
      if (headerLine == null || headerLine.Count == 0)
      {
        return;
      }
 
      //
      // We WILL know what the column header ar at run time based on what was encountered in the file.  So
      // headers are blank by default.  We can change them on the fly now.
      //
      // Remove the existing columns so they can be replaced with the columns of the file.
      this.listView_SourceLine.Columns.Clear();
 
      // Get the desired width and make sure it is not too small.
      int desiredWidth = this.listView_SourceLine.Width / (headerLine.Count + 1);
      if (desiredWidth < 100)
      {
        desiredWidth = 100;
      }
 
      // Add the line number column.
      this.listView_SourceLine.Columns.Add(new ColumnHeader()
      {
        Text = "Line #",
        Width = desiredWidth
      });
 
      // Add all the header columns for the file we read in.
      foreach (var headerValue in headerLine)
      {
        this.listView_SourceLine.Columns.Add(new ColumnHeader()
        {
          Text = headerValue,
          Width = desiredWidth
        });
      }
    }
 
    /// <summary>
    /// Build the LISTVIEW ROW for the SOURCE LINES.  Now done in a reusable method.
    /// </summary>
    private ListViewItem BuildListViewItemFor(ParsedLineRecord record)
    {
      var listViewItem = new ListViewItem();
 
      // "N0" adds group separators by culture, e.g. 1234 shows as "1,234", so Text is for display
      // only.
      listViewItem.Text = record.LineNumber.ToString("N0");
      // The selection handlers read LineNumber back from Tag, not from the formatted Text.
      listViewItem.Tag = record;
      foreach (string columnValue in record.Line)
      {
        listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem()
        {
          Text = columnValue
        });
      }
 
      return listViewItem;
    }
 
    /// <summary>
    /// Add the headers to the TRANSLATED LISTVIEW. |Now done in reusable method.
    /// </summary>
    private void PopulateListViewColumnsForTranslatedLines()
    {
      // Remove the existing columns so they can be replaced with the mapped columns.
      this.listView_Translations.Columns.Clear();
 
      // Get the desired width and make sure it is not too small.
      int desiredWidth = this.listView_Translations.Width / (this.WizardState.ColumnMappings.Count + 1);
      if (desiredWidth < 100)
      {
        desiredWidth = 100;
      }
 
      // Add the line number width.
      this.listView_Translations.Columns.Add(new ColumnHeader()
      {
        Text = "Line #",
        Width = desiredWidth
      });
 
      // Add a width for all the columns we need to translate.
      foreach (var colMap in this.WizardState.ColumnMappings)
      {
        this.listView_Translations.Columns.Add(new ColumnHeader()
        {
          Text = colMap.TargetColumn.DisplayName,
          Width = desiredWidth
        });
      }
    }

    /// <summary>
    /// Build the LISTVIEW ROW for the TRANSLATED LINES.  Now done in a reusable method.
    /// </summary>
    private ListViewItem BuildListViewItemFor(TranslatedLine record)
    {
      var listViewItem = new ListViewItem()
      {
        Text = record.LineNumber.ToString("N0"),
        Tag = record,
      };
      // Subitems line up with headers by position. record.Columns must follow the ColumnMappings
      // order used by PopulateListViewColumnsForTranslatedLines.
      foreach (var columnValue in record.Columns)
      {
        listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem()
        {
          Text = columnValue.TranslatedValue,
        });
      }

      return listViewItem;
    }
    #endregion

    #region -- event methods -------------------------------------------------------------
    private void listView_ValidationErrors_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The guard is needed because selecting rows in the other lists fires their handlers, which
      // select back in the lists. The flags stop that from re-entering any handler, so the row
      // the user picked stays selected.
      if (InAnySelectedIndexChanged)
      {
        return;
      }
 
      // An empty selection, as from a Clear in another handler, is ignored, so the other lists
      // keep their rows.
      if (this.listView_ValidationErrors.SelectedItems.Count > 0)
      {
        In_listView_ValidationErrors_SelectedIndexChanged = true;
        int lineNumber = ((ColumnValidationError)this.listView_ValidationErrors.SelectedItems[0].Tag).LineNumber;
 
        // Now find the same record on the source lines list.
        FindAndSelectLineInFileLines(lineNumber);
 
        // Now find the same record on the translated lines list.
        FindAndSelectLineInTranslatedLines(lineNumber);
 
        In_listView_ValidationErrors_SelectedIndexChanged = false;
      }
    }
 
    private void listView_SourceLine_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (InAnySelectedIndexChanged)
      {
        return;
      }
 
      if (this.listView_SourceLine.SelectedItems.Count > 0)
      {
        In_listView_SourceLine_SelectedIndexChanged = true;
        int lineNumber = ((ParsedLineRecord)this.listView_SourceLine.SelectedItems[0].Tag).LineNumber;
 
        // Now find the same record on the validation errors list.
        FindAndSelectLineInValidationErrors(lineNumber);
 
        // Now find the same record on the translated lines list.
        FindAndSelectLineInTranslatedLines(lineNumber);
 
        In_listView_SourceLine_SelectedIndexChanged = false;
      }
    }
 
    private void listView_Translations_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (InAnySelectedIndexChanged)
      {
        return;
      }
 
      if (this.listView_Translations.SelectedItems.Count > 0)
      {
        In_listView_Translations_SelectedIndexChanged = true;
        int lineNumber = ((TranslatedLine)this.listView_Translations.SelectedItems[0].Tag).LineNumber;
 
        // Now find the same record on the validation errors list.
        FindAndSelectLineInValidationErrors(lineNumber);
 
        // Now find the same record on the source lines list.
        FindAndSelectLineInFileLines(lineNumber);
 
        In_listView_Translations_SelectedIndexChanged = false;
      }
    }
    #endregion
 
    #region -- listview methods ------------------------------------------------------------
    private void FindAndSelectLineInValidationErrors(int lineNumber)
    {
      // Clear all selected items from the list.
      this.listView_ValidationErrors.SelectedItems.Clear();
 
      // Save both the index and the item.
      int itemIndex = 0;
      int selectedItemIndex = -1;
      ListViewItem item = null;
 
      // Loop through all the list view items until we find the one with the matching line number.
      foreach (ListViewItem currentItem in this.listView_ValidationErrors.Items)
      {
        // Every item must be built by BuildListViewItemFor so that Tag is a ColumnValidationError.
        // Any other Tag makes this cast throw.
        int currentLineNumber = ((ColumnValidationError)currentItem.Tag).LineNumber;
 
        if (currentLineNumber == lineNumber)
        {
          currentItem.Selected = true;
          item = currentItem;
          selectedItemIndex = itemIndex;
          // Stop at the first match. The errors list can hold several rows for one line (one per
          // failing column), and only the first is selected.
          break;
        }
 
        itemIndex++;
      }
 
      ScrollItemIntoView(this.listView_ValidationErrors, item, selectedItemIndex);
    }
 
    private void FindAndSelectLineInTranslatedLines(int lineNumber)
    {
      // Clear all selected items from the list.
      this.listView_Translations.SelectedItems.Clear();
 
      // Save both the index and the item.
      int itemIndex = 0;
      int selectedItemIndex = -1;
      ListViewItem item = null;
 
      // Loop through all the list view items until we find the one with the matching line number.
      foreach (ListViewItem currentItem in this.listView_Translations.Items)
      {
        int currentLineNumber = ((TranslatedLine)currentItem.Tag).LineNumber;
 
        if (currentLineNumber == lineNumber)
        {
          currentItem.Selected = true;
          item = currentItem;
          selectedItemIndex = itemIndex;
          break;
        }
 
        itemIndex++;
      }
 
      ScrollItemIntoView(this.listView_Translations, item, selectedItemIndex);
    }
 
    private void FindAndSelectLineInFileLines(int lineNumber)
    {
      // Clear all selected items from the list.
      this.listView_SourceLine.SelectedItems.Clear();
 
      // Save both the index and the item.
      int itemIndex = 0;
      int selectedItemIndex = -1;
      ListViewItem item = null;
 
      // Loop through all the list view items until we find the one with the matching line number.
      foreach (ListViewItem currentItem in this.listView_SourceLine.Items)
      {
        int currentLineNumber = ((ParsedLineRecord)currentItem.Tag).LineNumber;
 
        if (currentLineNumber == lineNumber)
        {
          currentItem.Selected = true;
          item = currentItem;
          selectedItemIndex = itemIndex;
          break;
        }
 
        itemIndex++;
      }
 
      ScrollItemIntoView(this.listView_SourceLine, item, selectedItemIndex);
    }
 
    private void ScrollItemIntoView(ListView listView, ListViewItem item, int itemIndex)
    {
      listView.TopItem = item;
    }
    #endregion
  }
}
