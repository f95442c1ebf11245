/*
 * Runs the upload step of an SMV batch-file wizard. A BackgroundWorker reads the CSV file line by
 * line and translates each line through the column mappings in WizardState. It then creates the
 * SMV record on the web service or, when the service reports that the record already exists, finds
 * and updates it. Outcomes are tallied into WizardState counters, failed raw lines are saved to an
 * errored-out file, and messages go to an on-screen log and a log file. Messages raised on the
 * worker thread wait in a locked backlog that the UI thread drains on each progress report and
 * once more on completion; a full refresh wraps the line loop in StartInit and FinalizeInit calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using VelviRa.Common;

using WebServiceHelper.Wisdm;
using WebServiceHelper.Wisdm.SMV;
using WebServiceHelper.Wisdm.SMV.Parameters;
using WebServiceHelper.Wisdm.SMV.Results;

using WisdmDesktopAppShared;
using WisdmDesktopAppShared.DAL;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.GUI;
using WisdmDesktopAppShared.Utilities;
using WisdmDesktopAppShared.Utilites;

using WisdmSmvDesktopAppWF.DAL;

namespace WisdmSmvDesktopAppWF.UploadWizard
{
    /// <summary>
    /// Keeps only timing, rate and message buffers itself; every line counter it shows is read from
    /// and written to WizardState rather than held in this control.
    /// </summary>
    public class SmvBFUploadProgressPage : SmvBFUploadWizardPageBaseControl
    {
        /// <summary>
        /// Set in OnLoad; while it is null, CalculateDurration blanks the duration box.
        /// </summary>
        DateTime? StartedTime = null;
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private TextBox textBox_FilePath;
        private ProgressBar progressBar_Uploading;
        private Label label3;
        private TextBox textBox_TotalLines;
        private GroupBox groupBox3;
        private Label label5;
        private TextBox textBox_Current_Message;
        private ListView listView_MessagesLog;
        private ColumnHeader columnHeader1;
        private Label label4;
        private TextBox textBox_RemainingLines;
        private Label label8;
        private TextBox textBox_FailedLines;
        private Label label7;
        private TextBox textBox_SuccessesLines;
        private Label label6;
        private TextBox textBox_ProcessedLines;
        private GroupBox groupBox1;
        private GroupBox groupBox4;
        private TextBox textBox_Durration;
        private Label label9;
        private TextBox textBox_TimeRemaining;
        private Label label10;
        private Label label12;
        private TextBox textBox_Rate;
        private BackgroundWorker backgroundWorker1;
        private Timer timer_UpdateDurration;
        private Label label11;
        private TextBox textBox_UpdatesNumber;
        private Label label13;
        private TextBox textBox_CreatesNumber;
        /// <summary>
        /// Receives the raw text of each line that ends in a failure outcome, exactly as it was
        /// read from the file.
        /// </summary>
        ErroredOutLinesSaver TheErroredOutLinesSaver = new ErroredOutLinesSaver("SMV");
        /// <summary>
        /// Incremented once per line, header included; its per-second and per-minute rates feed the
        /// rate and time-remaining boxes.
        /// </summary>
        RateCounter TheRateCounter = new RateCounter();
        /// <summary>
        /// Guards MessagesBacklog, which the worker thread appends to and the UI thread drains.
        /// </summary>
        object lockMessageBacklog = new object();
        /// <summary>
        /// Holds messages raised while InvokeRequired is true until ProcessMessagesBacklog runs on
        /// the UI thread.
        /// </summary>
        List<string> MessagesBacklog = new List<string>();
        /// <summary>
        /// Receives each message that reaches DoAddMessage, so the file follows the on-screen log.
        /// </summary>
        LoggedMessagesFileSaver LoggedMessagesFile = new LoggedMessagesFileSaver("SmvBatchUpload");
        /// <summary>
        /// Only builds the controls; no upload work starts until OnLoad.
        /// </summary>
        public SmvBFUploadProgressPage(BatchFileSettings state, IParentWizard parentWizard)
            : base(state, parentWizard)
        {
            InitializeComponent();
        }

        /// <summary>
        /// While the worker runs, asks for confirmation and on Yes only requests cancellation; it
        /// returns false in both cases and returns true only when no upload is running.
        /// Cancellation is cooperative: DoWork checks for it before each line, so the line in
        /// progress still finishes.
        /// </summary>
        public override bool HandleCancel()
        { 
            if (backgroundWorker1.IsBusy == true)
            {
                string question = "Are you sure you want to stop this upload operation before it is complete?";
                DialogResult result = MessageBox.Show(Parent, question, MessageBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    backgroundWorker1.CancelAsync();
                    return false;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the display, records the start time and sizes the progress bar before starting
        /// the worker. RunWorkerAsync comes last so that no progress event arrives before the
        /// controls are ready, and calling it from the UI thread makes ProgressChanged and
        /// RunWorkerCompleted run on that thread.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            textBox_FilePath.Text = WizardState.FilePath;
            // Removes the sample rows that InitializeComponent puts in the list view.
            listView_MessagesLog.Items.Clear();
            UpdateStatisticsControls();

            StartedTime = DateTime.Now;
            // Fills the rate and time boxes before the first progress report arrives.
            CalculateTimeRemaining();
            progressBar_Uploading.Maximum = WizardState.LinesCount;
            progressBar_Uploading.Value = 0;

            timer_UpdateDurration.Start();

            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread, so it touches no controls: messages go through AddMessage or
        /// AddMessageFormat, which queue them, and counters are written to WizardState for
        /// ProgressChanged to read on the UI thread.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // For a full refresh, StartInit has to succeed before any record is sent; on failure
            // no line is read and the worker ends without the completion message.
            if (WizardState.IsFullRefresh == true)
            {
                AddMessage("Starting a 'Full Refresh' of all SMV records for your NCB in INTERPOL's database.");
                if (RunWisdmSmvStartInit() == false)
                {
                    // An error message would have already been logged, just return.
                    return;
                }
            }

            // File.ReadLines streams lazily, so the file is opened when the loop starts, and a
            // read failure escapes DoWork and arrives as e.Error in RunWorkerCompleted.
            IEnumerable<string> LinesOfFile = System.IO.File.ReadLines(WizardState.FilePath);
            int lineCounter = 0;
            foreach (string line in LinesOfFile)
            {
                // Setting e.Cancel here selects the cancelled message below and becomes Cancelled
                // in the completion handler's arguments.
                if (backgroundWorker1.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }
                // lineCounter is 1-based, matching the numbers in the messages and the number
                // passed to the translator.
                lineCounter++;
                AddMessageFormat("Processing line {0}.", lineCounter);

                // The line is split with ColumnSeparatorSafe even when it is a header that will
                // not be translated.
                List<string> lineColumns = new List<string>(CsvLineToColumnsParser.ParseCsvLineIntoColumns(line, WizardState.ColumnSeparatorSafe));

                UploadResult uploadResult = UploadResult.Unknown;
                // Only the first line can be treated as a header, and only when FirstLineIsHeader
                // is set.
                if (lineCounter == 1 && WizardState.FirstLineIsHeader == true)
                {
                    // The header line is not uploaded.
                    uploadResult = UploadResult.HeaderLine;
                }
                else
                {
                    // A null translation is turned into TranslationFailed by UploadSmvRecord.
                    TranslatedLine translatedLine = CsvLineTranslator.TranslateLine(lineCounter, lineColumns, WizardState.ColumnMappings);
                    uploadResult = UploadSmvRecord(translatedLine);
                }
                // Counted before the outcome is known, so the header and failed lines count toward
                // the rate as well.
                TheRateCounter.Increment();
                // Each outcome bumps the success or failure total plus one detail counter; Unknown
                // matches no case, so such a line adds only to LinesProcessed below.
                switch (uploadResult)
                {
                    // A header line counts as a success even though nothing is sent to the
                    // service.
                    case UploadResult.HeaderLine:
                        {
                            WizardState.LinesSuccessful++;
                            AddMessageFormat("Successfully processed column headers in line {0}", lineCounter);
                        }
                        break;
                    case UploadResult.CreateWasSuccessful:
                        {
                            WizardState.LinesSuccessful++;
                            WizardState.NumberOfCreates++;
                            AddMessageFormat("Successfully created SMV record for line {0}", lineCounter);
                        }
                        break;
                    case UploadResult.UpdateWasSuccessful:
                        {
                            WizardState.LinesSuccessful++;
                            WizardState.NumberOfUpdates++;
                            AddMessageFormat("Successfully updated SMV record for line {0}", lineCounter);
                        }
                        break;
                    case UploadResult.TranslationFailed:
                        {
                            WizardState.LinesFailed++;
                            WizardState.NumberOfFailedTranslations++;
                            AddMessageFormat("Failed to translate line {0}", lineCounter);
                            // Every failure case saves the raw, unparsed line so the row is kept
                            // exactly as it appeared in the file.
                            AddRawFileLineToErroredOutLinesFile(line);
                        }
                        break;
                    case UploadResult.CreateError:
                        {
                            WizardState.LinesFailed++;
                            WizardState.NumberOfFailedCreates++;
                            AddMessageFormat("Failed to create SMV record for line {0}", lineCounter);
                            AddRawFileLineToErroredOutLinesFile(line);
                        }
                        break;
                    case UploadResult.UpdateError:
                        {
                            WizardState.LinesFailed++;
                            WizardState.NumberOfFailedUpdates++;
                            AddMessageFormat("Failed to update SMV record for line {0}", lineCounter);
                            AddRawFileLineToErroredOutLinesFile(line);
                        }
                        break;
                    case UploadResult.GeneralError:
                        {
                            WizardState.LinesFailed++;
                            WizardState.NumberOfFailedOther++;
                            AddMessageFormat("Failed to process line {0}", lineCounter);
                            AddRawFileLineToErroredOutLinesFile(line);
                        }
                        break;
                }
                WizardState.LinesProcessed++;
                // Passes lineCounter, but ProgressChanged ignores that value and reads
                // LinesProcessed from WizardState.
                backgroundWorker1.ReportProgress(lineCounter);
            }

            // FinalizeInit also runs after a cancel, because the loop is left with break and
            // control falls through to here.
            if (WizardState.IsFullRefresh == true)
            {
                AddMessage("Finishing a 'Full Refresh' of all SMV records for your NCB in INTERPOL's database.");
                if (RunWisdmSmvFinalizeInit() == false)
                {
                    // An error message would have already been logged, just return.
                    return;
                }
            }

            if (e.Cancel == true)
            {
                AddMessage("The operation was cancelled");
            }
            else
            {
                AddMessage("The batch file processing is complete.");
            }

        }
        private void AddRawFileLineToErroredOutLinesFile(string fileLine)
        {
            TheErroredOutLinesSaver.Append(fileLine);
        }
        /// <summary>
        /// Returns true on NO_ERROR. An exception, including the one raised by reading ResultCode
        /// on a null answer, is logged by its message and gives false; any other result code is
        /// logged condition by condition and also gives false.
        /// </summary>
        private bool RunWisdmSmvFinalizeInit()
        {
            string exceptionMessage = string.Empty;
            AnswerXml answer = null;
            try
            {
                answer = SmvServiceHelper.FinalizeInit(HelperFunctions.GetIpsgServiceSettings(), true);
                if (answer.ResultCode == WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
                {
                    return true;
                }
            }
            catch (Exception excep)
            {
                exceptionMessage = excep.Message;
            }

            if (exceptionMessage.NotNullOrEmpty())
            {
                AddMessage(exceptionMessage);
                return false;
            }

            if (answer != null && answer.ResultCode != WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(answer);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Same shape as RunWisdmSmvFinalizeInit but calls StartInit; DoWork takes false as the
        /// signal to stop before reading any line.
        /// </summary>
        private bool RunWisdmSmvStartInit()
        {
            string exceptionMessage = string.Empty;
            AnswerXml answer = null;
            try
            {
                answer = SmvServiceHelper.StartInit(HelperFunctions.GetIpsgServiceSettings(), true);
                if (answer.ResultCode == WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
                {
                    return true;
                }
            }
            catch (Exception excep)
            {
                exceptionMessage = excep.Message;
            }

            if (exceptionMessage.NotNullOrEmpty())
            {
                AddMessage(exceptionMessage);
                return false;
            }

            if (answer != null && answer.ResultCode != WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(answer);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Tries a create first; if the create answer says the record already exists, it calls
        /// FindAndUpdateSmvRecord with the same record. Successful calls are archived and return at
        /// once, and every other path leaves the try and is sorted below. For example, a create
        /// answer with already_exist = "1" followed by an update answer with NO_ERROR yields
        /// UpdateWasSuccessful.
        /// </summary>
        private UploadResult UploadSmvRecord(TranslatedLine translatedLine)
        {
            if (translatedLine == null)
            {
                return UploadResult.TranslationFailed;
            }

            SmvRecordParameter smvRecord = BuildSmvRecordFrom(translatedLine);
            
            string exceptionMessage = string.Empty;
            CreateOrUpdateSmvRecordAnswer answerCreate = null;
            CreateOrUpdateSmvRecordAnswer answerUpdate = null;
            try
            {
                // The same settings object serves both the create call and the update call.
                IpsgServiceSettings settings = HelperFunctions.GetIpsgServiceSettings();

                answerCreate = SmvServiceHelper.CreateOrUpdateSMVRecord(settings, smvRecord, true);

                // A null answer counts as a failed create and never reaches the already-exists
                // check.
                if (answerCreate == null)
                {
                    return UploadResult.CreateError;
                }

                if (answerCreate.ResultCode == WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
                {
                    // Archived only after the service accepts the record; if the archive call
                    // throws, the line still ends as GeneralError.
                    WisdmSmvOperationsArchiveHelper.ArchiveCreateOrUpdateSmvRecord(smvRecord, answerCreate);
                    return UploadResult.CreateWasSuccessful;
                }

                // A create failure that does not signal a duplicate skips the update and ends in
                // the CreateError branch below.
                if (IndicatesSmvRecordAlreadyExists(answerCreate) == true)
                {
                    answerUpdate = SmvServiceHelper.FindAndUpdateSmvRecord(settings, smvRecord, true);

                    // A null update answer counts as a failed update.
                    if (answerUpdate == null)
                    {
                        return UploadResult.UpdateError;
                    }

                    if (answerUpdate.ResultCode == WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
                    {
                        WisdmSmvOperationsArchiveHelper.ArchiveCreateOrUpdateSmvRecord(smvRecord, answerUpdate);
                        return UploadResult.UpdateWasSuccessful;
                    }
                }
            }
            catch (Exception excep)
            {
                exceptionMessage = excep.Message;
            }

            // Checked first, so an exception wins even when answerCreate already holds an error
            // code.
            if (exceptionMessage.NotNullOrEmpty())
            {
                AddMessageFormat("Error on line {0}; {1}", translatedLine.LineNumber, exceptionMessage);
                return UploadResult.GeneralError;
            }

            // The update answer is checked before the create answer because the update path is
            // reached only after a create that did not return NO_ERROR, so answerCreate also holds
            // an error code there.
            if (answerUpdate != null && answerUpdate.ResultCode != WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(answerUpdate, translatedLine.LineNumber);
                return UploadResult.UpdateError;
            }

            if (answerCreate != null && answerCreate.ResultCode != WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(answerCreate, translatedLine.LineNumber);
                return UploadResult.CreateError;
            }

            // Reached only when none of the checks above match.
            return UploadResult.Unknown;
        }
        /// <summary>
        /// Logs the service's error message, the result-code name (plus the other-code when the
        /// result is OTHER_ERROR_CODE) and each inner message of each error-info entry with its
        /// context. Any exception while reading the answer is swallowed, so logging a malformed
        /// answer never stops the upload.
        /// </summary>
        private void AddMessageForEachErrorCondition(AnswerXml answer)
        {
            if (answer == null)
            {
                return;
            }

            try
            {
                if (answer.ErrorMessage.NotNullOrEmpty())
                {
                    AddMessage(answer.ErrorMessage);
                }

                // Enum.GetName returns the symbolic name, or null when the value has no named
                // member, which then prints as an empty pair of quotes.
                string resCode = Enum.GetName(answer.ResultCode.GetType(), answer.ResultCode);
                
                if (answer.ResultCode == WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.OTHER_ERROR_CODE)
                {
                    AddMessageFormat("Returned a result-code of '{0}', and Other-error-code of '{1}'", resCode, answer.ResultOtherCode);
                }
                else
                {
                    AddMessageFormat("Returned a result-code of '{0}'", resCode);
                }
                
                if (answer.ErrorInfos != null && answer.ErrorInfos.info != null && answer.ErrorInfos.info.Length > 0)
                {
                    foreach (VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos.infosInfo infoInfo in answer.ErrorInfos.info)
                    {
                        foreach (VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos.infosInfoI i in infoInfo.i)
                        {
                            AddMessageFormat("Error: Context '{0}': Message '{1}'", infoInfo.@for, i.Value);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Same steps as the overload above, but each message is prefixed with the line number so
        /// that per-record failures can be traced to the file.
        /// </summary>
        private void AddMessageForEachErrorCondition(AnswerXml answer, int lineNumber)
        {
            if (answer == null)
            {
                return;
            }

            try
            {
                if (answer.ErrorMessage.NotNullOrEmpty())
                {
                    AddMessage(answer.ErrorMessage);
                }

                string resCode = Enum.GetName(answer.ResultCode.GetType(), answer.ResultCode);
                
                if (answer.ResultCode == WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.OTHER_ERROR_CODE)
                {
                    AddMessageFormat("Error on line {0}: Returned a result-code of '{1}', and Other-error-code of '{2}'", lineNumber, resCode, answer.ResultOtherCode);
                }
                else
                {
                    AddMessageFormat("Error on line {0}: Returned a result-code of '{1}'", lineNumber, resCode);
                }
                
                if (answer.ErrorInfos != null && answer.ErrorInfos.info != null && answer.ErrorInfos.info.Length > 0)
                {
                    foreach (VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos.infosInfo infoInfo in answer.ErrorInfos.info)
                    {
                        foreach (VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos.infosInfoI i in infoInfo.i)
                        {
                            AddMessageFormat("Error on line {0}: Context '{1}': Message '{2}'", lineNumber, infoInfo.@for, i.Value);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Treats the create as a duplicate in two cases: the already_exist flag is "1", or an
        /// SMVItem error entry carries err 103 with text containing "is already searchable". Either
        /// case sends UploadSmvRecord to the update path; a null answer never does.
        /// </summary>
        private bool IndicatesSmvRecordAlreadyExists(CreateOrUpdateSmvRecordAnswer answer)
        {
            if (answer == null)
            {
                return false;
            }

            if (answer.already_exist == "1")
            {
                return true;
            }

            if (answer.ErrorInfos?.info != null)
            {
                foreach (var errorInfo in answer.ErrorInfos.info)
                {
                    if (errorInfo.@for == "SMVItem")
                    {
                        foreach (var errI in errorInfo.i)
                        {
                            if (errI.err == 103 && errI.Value.Contains("is already searchable"))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        private bool IndicatesInconsistantMakeVin(CreateOrUpdateSmvRecordAnswer answerCreate)
        {
            if (answerCreate == null)
            {
                return false;
            }

            return answerCreate.inconsistent_make_vin == "1";
        }




        /// <summary>
        /// Copies the scalar fields by their exact column names, and a name with no matching column
        /// stores null. Vehicle-number columns become entries in numbers only when they hold a
        /// value.
        /// </summary>
        private SmvRecordParameter BuildSmvRecordFrom(TranslatedLine translatedLine)
        {
            SmvRecordParameter smvRecord = new SmvRecordParameter();


            smvRecord.vin = GetTranslatedValueForColumn(translatedLine, "vin");
            smvRecord.color_id = GetTranslatedValueForColumn(translatedLine, "color_id");
            smvRecord.make = GetTranslatedValueForColumn(translatedLine, "make");
            smvRecord.model = GetTranslatedValueForColumn(translatedLine, "model");
            smvRecord.national_reference = GetTranslatedValueForColumn(translatedLine, "national_reference");
            smvRecord.office_reference = GetTranslatedValueForColumn(translatedLine, "office_reference");
            smvRecord.registration_country_id = GetTranslatedValueForColumn(translatedLine, "registration_country_id");
            smvRecord.registration_mark = GetTranslatedValueForColumn(translatedLine, "registration_mark");
            smvRecord.theft_country_id = GetTranslatedValueForColumn(translatedLine, "theft_country_id");
            smvRecord.theft_date = GetTranslatedValueForColumn(translatedLine, "theft_date");

            // Column names are compared exactly and case-sensitively, so these spellings must
            // match the names in the column mappings and in GetSmvVehicleNumberForName.
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "AirbagNumber");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "infotainment_number");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "Engine_number");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "gearbox_number");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "production_number");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "security_number");

            return smvRecord;
        }
        /// <summary>
        /// Adds at most one numbers entry per column, always with sequence "1"; the type code comes
        /// from GetSmvVehicleNumberForName, so a name it does not know gives an empty type.
        /// </summary>
        private void GetTranslatedValueForVehicleNumberAndAddToSmvRecord(SmvRecordParameter smvRecord, TranslatedLine translatedLine, string columnName)
        {
            string value = GetTranslatedValueForColumn(translatedLine, columnName);
            if (value.NotNullOrEmpty())
            {
                smvRecord.numbers.Add(
                    new SmvVehicleNumberParameter()
                    {
                        number = value,
                        type_id = GetSmvVehicleNumberForName(columnName),
                        sequence = "1"
                    }
                    );
            }


        }
        /// <summary>
        /// Maps each of the six vehicle-number column names to its service type code; any other
        /// name gives an empty string.
        /// </summary>
        private string GetSmvVehicleNumberForName(string columnName)
        {
            switch (columnName)
            {
                case "AirbagNumber": return "ABN";
                case "infotainment_number": return "BEN";
                case "Engine_number": return "ENG";
                case "gearbox_number": return "GBN";
                case "production_number": return "PRN";
                case "security_number": return "SEC";
                default: return string.Empty;
            }
        }
        /// <summary>
        /// Returns the translated value of the first column with exactly this name, or null when
        /// none matches.
        /// </summary>
        private string GetTranslatedValueForColumn(TranslatedLine translatedLine, string columnName)
        {
            if (translatedLine == null || columnName.IsNullOrEmpty())
            {
                return string.Empty;
            }

            return translatedLine.Columns.Where(c => c.ColumnName == columnName).Select(c => c?.TranslatedValue).Take(1).FirstOrDefault();
        }
        /// <summary>
        /// Runs on the UI thread after each ReportProgress: refreshes the bar, the counters and the
        /// estimates from WizardState, then shows the messages the worker has queued so far.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressBar.Value must stay between 0 and Maximum, which OnLoad sets to LinesCount,
            // so this relies on LinesProcessed never passing LinesCount.
            progressBar_Uploading.Value = WizardState.LinesProcessed;
            UpdateStatisticsControls();
            CalculateTimeRemaining();
            ProcessMessagesBacklog();
        }
        /// <summary>
        /// Driven by the one-second timer and shows only the two largest units; for example, 3725
        /// seconds elapsed shows "1 hours, 2 minutes".
        /// </summary>
        private void CalculateDurration()
        {
            if (StartedTime.HasValue)
            {
                TimeSpan durration = DateTime.Now - StartedTime.Value;

                if (durration.Hours > 0)
                {
                    textBox_Durration.Text = string.Format("{0} hours, {1} minutes", durration.Hours, durration.Minutes);
                }
                else if (durration.Minutes > 0)
                {
                    textBox_Durration.Text = string.Format("{0} minutes, {1} seconds", durration.Minutes, durration.Seconds);
                }
                else
                {
                    textBox_Durration.Text = string.Format("{0} seconds", durration.Seconds);
                }
            }
            else
            {
                textBox_Durration.Text = string.Empty;
            }
        }
        /// <summary>
        /// Prefers the per-second rate and falls back to the per-minute rate, for both the rate box
        /// and the estimate; when both are zero, both boxes go blank. For example, 500 lines left
        /// at 4 per second gives 125 seconds, shown as "2 minutes, 5 seconds".
        /// </summary>
        private void CalculateTimeRemaining()
        {
            int perSecond = TheRateCounter.GetAverageRatePerSecond();
            int perMin = TheRateCounter.GetRatePerMinute();
            if (perSecond > 0)
            {
                textBox_Rate.Text = string.Format("{0} / second", perSecond);
            }
            else if (perMin > 0)
            {
                textBox_Rate.Text = string.Format("{0} / minute", perMin);
            }
            else
            {
                textBox_Rate.Text = "";
            }

            TimeSpan timeInSecs = TimeSpan.Zero;
            if (perSecond > 0)
            {
                timeInSecs = TimeSpan.FromSeconds(WizardState.LinesRemaining / perSecond);
            }
            else if (perMin > 0)
            {
                timeInSecs = TimeSpan.FromMinutes(WizardState.LinesRemaining / perMin);
            }

            // Hours come from TotalHours, so a 26-hour estimate shows "26 hours" instead of
            // wrapping at a day.
            if (timeInSecs.TotalHours >= 1)
            {
                textBox_TimeRemaining.Text = string.Format("{0} hours, {1} minutes", (int)timeInSecs.TotalHours, timeInSecs.Minutes);
            }
            else if (timeInSecs.Minutes > 0)
            {
                textBox_TimeRemaining.Text = string.Format("{0} minutes, {1} seconds", timeInSecs.Minutes, timeInSecs.Seconds);
            }
            else if (timeInSecs.Seconds > 0)
            {
                textBox_TimeRemaining.Text = string.Format("{0} seconds", timeInSecs.Seconds);
            }
            else
            {
                textBox_TimeRemaining.Text = "";
            }
        }
        /// <summary>
        /// Does nothing when called off the UI thread; ProgressChanged and OnLoad call it from the
        /// UI thread instead.
        /// </summary>
        private void UpdateStatisticsControls()
        {
            if (this.InvokeRequired == true)
            {
                return;
            }

            textBox_TotalLines.Text = WizardState.LinesCount.ToString("N0");
            textBox_FailedLines.Text = WizardState.LinesFailed.ToString("N0");
            textBox_ProcessedLines.Text = WizardState.LinesProcessed.ToString("N0");
            textBox_SuccessesLines.Text = WizardState.LinesSuccessful.ToString("N0");
            textBox_RemainingLines.Text = WizardState.LinesRemaining.ToString("N0");
            textBox_CreatesNumber.Text = WizardState.NumberOfCreates.ToString("N0");
            textBox_UpdatesNumber.Text = WizardState.NumberOfUpdates.ToString("N0");


        }
        /// <summary>
        /// Runs on the UI thread however the worker ends. It stops the clock and shows messages the
        /// worker added after its last progress report, such as the completion text. It then saves
        /// the operations archive and notifies the wizard.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            timer_UpdateDurration.Stop();
            // DoWork threw, for example on a batch file that can not be read.
            if (e.Error != null)
            {
                AddMessageFormat("The batch file processing failed: {0}", e.Error.Message);
            }
            ProcessMessagesBacklog();
            progressBar_Uploading.Value = 0;
            progressBar_Uploading.Enabled = false;

            WisdmOperationsArchive.SaveToFile();

            if (TheParentWizard != null)
            {
                TheParentWizard.OnUploadingFinished();
            }


        }
        /// <summary>
        /// Formats the text first, then shows it directly on the UI thread or, when called from the
        /// worker, queues it under the lock.
        /// </summary>
        private void AddMessageFormat(string formatMsg, params object[] args)
        {
            string msg = StringFormatSafe(formatMsg, args);
            if (this.InvokeRequired == true)
            {
                lock (lockMessageBacklog)
                {
                    MessagesBacklog.Add(msg);
                }
            }
            else
            {
                DoAddMessage(msg);
            }
        }
        /// <summary>
        /// Empty messages are dropped, so callers can pass an optional error text without checking
        /// it.
        /// </summary>
        private void AddMessage(string msg)
        {
            if (msg.IsNullOrEmpty())
            {
                return;
            }

            if (this.InvokeRequired == true)
            {
                lock (lockMessageBacklog)
                {
                    MessagesBacklog.Add(msg);
                }
            }
            else
            {
                DoAddMessage(msg);
            }
        }
        /// <summary>
        /// Must run on the UI thread; writes the message to the current-message box, the list and
        /// the log file, and logs any failure instead of throwing it.
        /// </summary>
        private void DoAddMessage(string msg)
        {
            try
            {
                if (msg.IsNullOrEmpty())
                {
                    return;
                }

                textBox_Current_Message.Text = msg;
                AddMessageToMessagesListView(msg);

                LoggedMessagesFile.Append(msg);
            }
            catch (Exception eep)
            {
                Logger.WriteException(eep);
            }
        }
        /// <summary>
        /// Holds the lock for the whole drain, so a worker append waits and messages keep their
        /// order; off the UI thread it does nothing and leaves the queue for the next call.
        /// </summary>
        private void ProcessMessagesBacklog()
        {
            if (this.InvokeRequired == true)
            {
                return;
            }

            lock (lockMessageBacklog)
            {
                foreach (string msg in MessagesBacklog)
                {
                    DoAddMessage(msg);
                }
                MessagesBacklog.Clear();
            }
        }

        enum eLogMessageStatus
        {
            Unknown,
            Success,
            Error,
        }
        private void AddMessageToMessagesListView(string msg, eLogMessageStatus operationStatus = eLogMessageStatus.Success)
        {
            ListViewItem item = new ListViewItem();
            item.SubItems[0].Text = msg;
            listView_MessagesLog.Items.Add(item);
        }
        /// <summary>
        /// On a bad format string or an argument mismatch, logs the exception and returns the
        /// format text unfilled.
        /// </summary>
        private string StringFormatSafe(string formatMsg, params object[] args)
        {
            try
            {
                return string.Format(formatMsg, args);
            }
            catch (Exception exep)
            {
                Logger.WriteException(exep);
            }
            return formatMsg;
        }

        /// <summary>
        /// The outcome of one line; DoWork maps each value except Unknown to a success or failure
        /// counter.
        /// </summary>
        enum UploadResult
        {

            Unknown,
            HeaderLine,
            TranslationFailed,
            CreateWasSuccessful,
            CreateError,
            UpdateWasSuccessful,
            UpdateError,
            GeneralError,

        }
        /// <summary>
        /// Fires once a second while the timer runs, which is from OnLoad until RunWorkerCompleted.
        /// </summary>
        private void timer_UpdateDurration_Tick(object sender, EventArgs e)
        {
            CalculateDurration();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout set up by the form designer. OnLoad replaces the sample list items and the preset
        /// progress values. The worker needs WorkerReportsProgress and WorkerSupportsCancellation
        /// set here, or ReportProgress and CancelAsync throw.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ListViewItem listViewItem1 = new ListViewItem("Loading File at path \"C:\\SmvBatchFiles\\SmvData1.CSV\"");
            ListViewItem listViewItem2 = new ListViewItem("Translating Line 1");
            ListViewItem listViewItem3 = new ListViewItem("Uploading record 1 to WISDM");
            this.progressBar_Uploading = new ProgressBar();
            this.label3 = new Label();
            this.textBox_TotalLines = new TextBox();
            this.label2 = new Label();
            this.textBox_FilePath = new TextBox();
            this.label1 = new Label();
            this.groupBox3 = new GroupBox();
            this.label5 = new Label();
            this.textBox_Current_Message = new TextBox();
            this.listView_MessagesLog = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.label6 = new Label();
            this.textBox_ProcessedLines = new TextBox();
            this.label7 = new Label();
            this.textBox_SuccessesLines = new TextBox();
            this.label8 = new Label();
            this.textBox_FailedLines = new TextBox();
            this.label4 = new Label();
            this.textBox_RemainingLines = new TextBox();
            this.groupBox1 = new GroupBox();
            this.groupBox4 = new GroupBox();
            this.label12 = new Label();
            this.textBox_Rate = new TextBox();
            this.textBox_Durration = new TextBox();
            this.label9 = new Label();
            this.textBox_TimeRemaining = new TextBox();
            this.label10 = new Label();
            this.backgroundWorker1 = new BackgroundWorker();
            this.timer_UpdateDurration = new Timer(this.components);
            this.label11 = new Label();
            this.textBox_UpdatesNumber = new TextBox();
            this.label13 = new Label();
            this.textBox_CreatesNumber = new TextBox();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar_Uploading
            // 
            this.progressBar_Uploading.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar_Uploading.Location = new System.Drawing.Point(12, 113);
            this.progressBar_Uploading.Maximum = 5104;
            this.progressBar_Uploading.Name = "progressBar_Uploading";
            this.progressBar_Uploading.Size = new System.Drawing.Size(615, 23);
            this.progressBar_Uploading.Step = 1;
            this.progressBar_Uploading.TabIndex = 3;
            this.progressBar_Uploading.Value = 1040;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 23);
            this.label3.TabIndex = 5;
            this.label3.Text = "Lines in File";
            // 
            // textBox_TotalLines
            // 
            this.textBox_TotalLines.Location = new System.Drawing.Point(107, 25);
            this.textBox_TotalLines.Name = "textBox_TotalLines";
            this.textBox_TotalLines.ReadOnly = true;
            this.textBox_TotalLines.Size = new System.Drawing.Size(95, 22);
            this.textBox_TotalLines.TabIndex = 4;
            this.textBox_TotalLines.TextAlign = HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "File Path";
            // 
            // textBox_FilePath
            // 
            this.textBox_FilePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_FilePath.Location = new System.Drawing.Point(74, 39);
            this.textBox_FilePath.Name = "textBox_FilePath";
            this.textBox_FilePath.ReadOnly = true;
            this.textBox_FilePath.Size = new System.Drawing.Size(556, 22);
            this.textBox_FilePath.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(211, 29);
            this.label1.TabIndex = 4;
            this.label1.Text = "Step 8:  Uploading";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.textBox_Current_Message);
            this.groupBox3.Controls.Add(this.listView_MessagesLog);
            this.groupBox3.Location = new System.Drawing.Point(0, 315);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(638, 260);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Messages:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 17);
            this.label5.TabIndex = 9;
            this.label5.Text = "Current:";
            // 
            // textBox_Current_Message
            // 
            this.textBox_Current_Message.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_Current_Message.Location = new System.Drawing.Point(69, 19);
            this.textBox_Current_Message.Name = "textBox_Current_Message";
            this.textBox_Current_Message.ReadOnly = true;
            this.textBox_Current_Message.Size = new System.Drawing.Size(563, 22);
            this.textBox_Current_Message.TabIndex = 8;
            // 
            // listView_MessagesLog
            // 
            this.listView_MessagesLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView_MessagesLog.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1});
            this.listView_MessagesLog.GridLines = true;
            this.listView_MessagesLog.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView_MessagesLog.HideSelection = false;
            this.listView_MessagesLog.Items.AddRange(new ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.listView_MessagesLog.Location = new System.Drawing.Point(7, 47);
            this.listView_MessagesLog.MultiSelect = false;
            this.listView_MessagesLog.Name = "listView_MessagesLog";
            this.listView_MessagesLog.Size = new System.Drawing.Size(625, 207);
            this.listView_MessagesLog.TabIndex = 3;
            this.listView_MessagesLog.UseCompatibleStateImageBehavior = false;
            this.listView_MessagesLog.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Message";
            this.columnHeader1.Width = 600;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(9, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 23);
            this.label6.TabIndex = 9;
            this.label6.Text = "Processed";
            // 
            // textBox_ProcessedLines
            // 
            this.textBox_ProcessedLines.Location = new System.Drawing.Point(107, 53);
            this.textBox_ProcessedLines.Name = "textBox_ProcessedLines";
            this.textBox_ProcessedLines.ReadOnly = true;
            this.textBox_ProcessedLines.Size = new System.Drawing.Size(95, 22);
            this.textBox_ProcessedLines.TabIndex = 8;
            this.textBox_ProcessedLines.TextAlign = HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(228, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 23);
            this.label7.TabIndex = 11;
            this.label7.Text = "Successes";
            // 
            // textBox_SuccessesLines
            // 
            this.textBox_SuccessesLines.Location = new System.Drawing.Point(312, 24);
            this.textBox_SuccessesLines.Name = "textBox_SuccessesLines";
            this.textBox_SuccessesLines.ReadOnly = true;
            this.textBox_SuccessesLines.Size = new System.Drawing.Size(96, 22);
            this.textBox_SuccessesLines.TabIndex = 10;
            this.textBox_SuccessesLines.TextAlign = HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(228, 56);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(78, 23);
            this.label8.TabIndex = 13;
            this.label8.Text = "Failures";
            // 
            // textBox_FailedLines
            // 
            this.textBox_FailedLines.Location = new System.Drawing.Point(312, 53);
            this.textBox_FailedLines.Name = "textBox_FailedLines";
            this.textBox_FailedLines.ReadOnly = true;
            this.textBox_FailedLines.Size = new System.Drawing.Size(96, 22);
            this.textBox_FailedLines.TabIndex = 12;
            this.textBox_FailedLines.TextAlign = HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(9, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 23);
            this.label4.TabIndex = 15;
            this.label4.Text = "Remaining";
            // 
            // textBox_RemainingLines
            // 
            this.textBox_RemainingLines.Location = new System.Drawing.Point(107, 81);
            this.textBox_RemainingLines.Name = "textBox_RemainingLines";
            this.textBox_RemainingLines.ReadOnly = true;
            this.textBox_RemainingLines.Size = new System.Drawing.Size(95, 22);
            this.textBox_RemainingLines.TabIndex = 14;
            this.textBox_RemainingLines.TextAlign = HorizontalAlignment.Right;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.textBox_UpdatesNumber);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.textBox_CreatesNumber);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBox_TotalLines);
            this.groupBox1.Controls.Add(this.textBox_RemainingLines);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.progressBar_Uploading);
            this.groupBox1.Controls.Add(this.textBox_FailedLines);
            this.groupBox1.Controls.Add(this.textBox_ProcessedLines);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.textBox_SuccessesLines);
            this.groupBox1.Location = new System.Drawing.Point(3, 69);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(633, 150);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Progress:";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.textBox_Rate);
            this.groupBox4.Controls.Add(this.textBox_Durration);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.textBox_TimeRemaining);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Location = new System.Drawing.Point(3, 225);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(635, 84);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Time:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(451, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(42, 17);
            this.label12.TabIndex = 16;
            this.label12.Text = "Rate:";
            // 
            // textBox_Rate
            // 
            this.textBox_Rate.Location = new System.Drawing.Point(499, 18);
            this.textBox_Rate.Name = "textBox_Rate";
            this.textBox_Rate.ReadOnly = true;
            this.textBox_Rate.Size = new System.Drawing.Size(128, 22);
            this.textBox_Rate.TabIndex = 14;
            this.textBox_Rate.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox_Durration
            // 
            this.textBox_Durration.Location = new System.Drawing.Point(179, 18);
            this.textBox_Durration.Name = "textBox_Durration";
            this.textBox_Durration.ReadOnly = true;
            this.textBox_Durration.Size = new System.Drawing.Size(246, 22);
            this.textBox_Durration.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(11, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(162, 22);
            this.label9.TabIndex = 11;
            this.label9.Text = "Duration . . . . . . . . . . . . . . . . . .";
            // 
            // textBox_TimeRemaining
            // 
            this.textBox_TimeRemaining.Location = new System.Drawing.Point(179, 49);
            this.textBox_TimeRemaining.Name = "textBox_TimeRemaining";
            this.textBox_TimeRemaining.ReadOnly = true;
            this.textBox_TimeRemaining.Size = new System.Drawing.Size(246, 22);
            this.textBox_TimeRemaining.TabIndex = 12;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 52);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(162, 17);
            this.label10.TabIndex = 13;
            this.label10.Text = "Estimated Time to Finish";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer_UpdateDurration
            // 
            this.timer_UpdateDurration.Interval = 1000;
            this.timer_UpdateDurration.Tick += new EventHandler(this.timer_UpdateDurration_Tick);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(447, 56);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 23);
            this.label11.TabIndex = 19;
            this.label11.Text = "Updates";
            // 
            // textBox_UpdatesNumber
            // 
            this.textBox_UpdatesNumber.Location = new System.Drawing.Point(531, 53);
            this.textBox_UpdatesNumber.Name = "textBox_UpdatesNumber";
            this.textBox_UpdatesNumber.ReadOnly = true;
            this.textBox_UpdatesNumber.Size = new System.Drawing.Size(96, 22);
            this.textBox_UpdatesNumber.TabIndex = 18;
            this.textBox_UpdatesNumber.TextAlign = HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(447, 28);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(78, 23);
            this.label13.TabIndex = 17;
            this.label13.Text = "Creates";
            // 
            // textBox_CreatesNumber
            // 
            this.textBox_CreatesNumber.Location = new System.Drawing.Point(531, 25);
            this.textBox_CreatesNumber.Name = "textBox_CreatesNumber";
            this.textBox_CreatesNumber.ReadOnly = true;
            this.textBox_CreatesNumber.Size = new System.Drawing.Size(96, 22);
            this.textBox_CreatesNumber.TabIndex = 16;
            this.textBox_CreatesNumber.TextAlign = HorizontalAlignment.Right;
            // 
            // SmvBFUploadProgressPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.textBox_FilePath);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label1);
            this.Name = "SmvBFUploadProgressPage";
            this.Size = new System.Drawing.Size(638, 576);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
