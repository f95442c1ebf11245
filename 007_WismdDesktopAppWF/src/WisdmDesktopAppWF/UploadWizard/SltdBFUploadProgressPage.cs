/*
 * Uploads a delimited batch file of SLTD records to the web service on a BackgroundWorker, one
 * line at a time, while the page shows progress, counts, rate, elapsed time, an estimated finish
 * time and a message log. OnLoad resets the display and starts the worker. DoWork optionally wraps
 * the run in StartInit and FinalizeInit, then parses, translates and uploads each line, first
 * trying a create and falling back to find-and-update when the service says the record already
 * exists. It tallies each outcome in the shared WizardState counters and reports progress.
 * Messages raised on the worker thread wait in a locked backlog until the UI thread drains them in
 * ProgressChanged and RunWorkerCompleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelviRa.Common;
using VelviRa.WebServiceHelpers.Wisdm.Results;
using WebServiceHelper.Wisdm;
using WebServiceHelper.Wisdm.Parameters;
using WebServiceHelper.Wisdm.Results;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;
using WisdmDesktopAppShared.DAL;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WismdDesktopAppWF.DAL;
using WisdmDesktopAppShared;
using WisdmDesktopAppShared.GUI;
using WisdmDesktopAppShared.Utilites;
using WisdmDesktopAppShared.Utilities;

namespace WisdmDesktopAppWF.UploadWizard
{
    /// <summary>
    /// WizardState comes from the base constructor and holds both the run's inputs (path,
    /// separator, mappings, header flag) and the running counters that DoWork writes and the UI
    /// handlers read.
    /// </summary>
    public class SltdBFUploadProgressPage : SltdBFUploadWizardPageBaseControl
    {
        #region Member Vars

        /// <summary>
        /// Outcome of one file line; DoWork turns it into counter increments, and Unknown
        /// increments only LinesProcessed.
        /// </summary>
        private enum eUploadResult
        {
            Unknown,
            HeaderLine,
            TranslationFailed,
            CreateWasSuccessful,
            CreateError,
            UpdateWasSuccessful,
            UpdateError,
            GeneralError
        }

        /// <summary>
        /// Type of the optional status argument of AddMessageToMessagesListView.
        /// </summary>
        private enum eLogMessageStatus
        {
            Unknown,
            Success,
            Error
        }

        /// <summary>
        /// Receives the raw text of every line whose result is a failure.
        /// </summary>
        private readonly ErroredOutLinesSaver TheErroredOutLinesSaver = new ErroredOutLinesSaver("SLTD");
        /// <summary>
        /// Incremented once for every line read, header and failed lines included; its averages
        /// drive the rate and time estimate.
        /// </summary>
        private readonly RateCounter TheRateCounter = new RateCounter();

        /// <summary>
        /// Guards MessagesBacklog, which the worker thread fills and the UI thread drains, because
        /// controls may only be touched on the UI thread.
        /// </summary>
        private readonly object lockMessageBacklog = new object();
        private readonly List<string> MessagesBacklog = new List<string>();
        /// <summary>
        /// Every message that reaches DoAddMessage is also appended here.
        /// </summary>
        private readonly LoggedMessagesFileSaver LoggedMessagesFile = new LoggedMessagesFileSaver("SltdBatchUpload");

        /// <summary>
        /// Set in OnLoad; while null, CalculateDurration shows an empty duration.
        /// </summary>
        private DateTime? StartedTime;
        #endregion Member Vars

        public SltdBFUploadProgressPage(BatchFileSettings state, IParentWizard parentWizard) : base(state, parentWizard)
        {
            // Must run first so the controls exist before OnLoad uses them.
            InitializeComponent();
        }

        /// <summary>
        /// Returns whether the page may close now. While the worker runs it always returns false; a
        /// Yes only requests cancellation, and a later close succeeds once the worker is no longer
        /// busy.
        /// </summary>
        public override bool HandleCancel()
        {
            if (backgroundWorker1.IsBusy)
            {
                var msg = "Are you sure you want to stop this upload operation before it is complete?";
                // Button2 makes No the default, so pressing Enter does not stop the upload.
                var result = MessageBox.Show(Parent, msg, MessageBoxCaption, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                {
                    // Only sets CancellationPending; DoWork polls it before each line.
                    backgroundWorker1.CancelAsync();

                    return false; // do not close yet, there is a background worker that needs to finish up
                }
                else
                {
                    return false; // do not allow closing, there is a background worker that is busy & the user does not want to interrupt it
                }
            }
            else
            {
                // The worker is not running, either not started or already finished, so closing is
                // allowed.
                return true;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            textBox_FilePath.Text = WizardState.FilePath;
            // Removes the three sample rows that InitializeComponent adds.
            listView_MessagesLog.Items.Clear();
            UpdateStatisticsControls();

            StartedTime = DateTime.Now;
            // No lines have been counted yet, so the rate and time boxes come out empty here.
            CalculateTimeRemaining();

            // ProgressChanged sets Value to LinesProcessed, so that count must stay within this
            // maximum.
            progressBar_Uploading.Maximum = WizardState.LinesCount;
            progressBar_Uploading.Value = 0;
            // Ticks every 1000 ms on the UI thread to refresh the elapsed time; RunWorkerCompleted
            // stops it.
            timer_UpdateDurration.Start();
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread, so every message goes through AddMessage or AddMessageFormat,
        /// which queue it instead of touching controls. If StartInit fails it returns before the
        /// file is read, and RunWorkerCompleted still runs.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (WizardState.IsFullRefresh)
            {
                AddMessage("Starting a 'Full Refresh' of all SLTD records for your NCB in INTERPOL's database.");
                if (!RunWisdmSltdStartInit())
                    return;
            }

            // ReadLines streams the file instead of loading it whole; any exception here or in the
            // loop ends DoWork and reaches RunWorkerCompleted as e.Error.
            var lines = File.ReadLines(WizardState.FilePath);
            var lineCounter = 0;

            foreach (var line in lines)
            {
                // Cancellation is checked only between lines, so the line in progress finishes its
                // service calls first; after the break the full-refresh finalize below still runs.
                if (backgroundWorker1.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }

                // lineCounter is 1-based and is also the line number passed to translation and
                // shown in messages.
                lineCounter++;
                AddMessageFormat("Processing line {0}.", lineCounter);

                var lstParsedLine = new List<string>(CsvLineToColumnsParser.ParseCsvLineIntoColumns(line, WizardState.ColumnSeparatorSafe));

                eUploadResult result;
                // The first line counts as a header only when FirstLineIsHeader is set; it is then
                // tallied as a success without any service call.
                if (lineCounter == 1 && WizardState.FirstLineIsHeader)
                {
                    result = eUploadResult.HeaderLine;
                }
                else
                {
                    // A null translation becomes TranslationFailed inside UploadSltdRecord.
                    var translatedLine = CsvLineTranslator.TranslateLine(lineCounter, lstParsedLine, WizardState.ColumnMappings);
                    result = UploadSltdRecord(translatedLine);
                }

                TheRateCounter.Increment();

                // Each failure case increments LinesFailed plus one specific counter and saves the
                // raw line, not the parsed columns. Unknown changes neither total, so
                // LinesSuccessful plus LinesFailed can be less than LinesProcessed.
                switch (result)
                {
                    case eUploadResult.HeaderLine:
                        WizardState.LinesSuccessful += 1;
                        AddMessageFormat("Successfully processed column headers in line {0}", lineCounter);
                        break;
                    case eUploadResult.CreateWasSuccessful:
                        WizardState.LinesSuccessful += 1;
                        WizardState.NumberOfCreates += 1;
                        AddMessageFormat("Successfully created SLTD record for line {0}", lineCounter);
                        break;
                    case eUploadResult.UpdateWasSuccessful:
                        WizardState.LinesSuccessful += 1;
                        WizardState.NumberOfUpdates += 1;
                        AddMessageFormat("Successfully updated SLTD record for line {0}", lineCounter);
                        break;
                    case eUploadResult.TranslationFailed:
                        WizardState.LinesFailed += 1;
                        WizardState.NumberOfFailedTranslations += 1;

                        AddMessageFormat("Failed to translate line {0}", lineCounter);
                        AddRawFileLineToErroredOutLinesFile(line);
                        break;
                    case eUploadResult.CreateError:
                        WizardState.LinesFailed += 1;
                        WizardState.NumberOfFailedCreates += 1;

                        AddMessageFormat("Failed to create SLTD record for line {0}", lineCounter);
                        AddRawFileLineToErroredOutLinesFile(line);
                        break;
                    case eUploadResult.UpdateError:
                        WizardState.LinesFailed += 1;
                        WizardState.NumberOfFailedUpdates += 1;

                        AddMessageFormat("Failed to update SLTD record for line {0}", lineCounter);
                        AddRawFileLineToErroredOutLinesFile(line);
                        break;
                    case eUploadResult.GeneralError:
                        WizardState.LinesFailed += 1;
                        WizardState.NumberOfFailedOther += 1;

                        AddMessageFormat("Failed to process line {0}", lineCounter);
                        AddRawFileLineToErroredOutLinesFile(line);
                        break;
                    case eUploadResult.Unknown:
                    default:
                        break;
                }

                // ProgressChanged reads LinesProcessed instead of the reported value; for a header
                // and two records it ends at 3.
                WizardState.LinesProcessed += 1;
                backgroundWorker1.ReportProgress(lineCounter);
            }

            if (WizardState.IsFullRefresh)
            {
                AddMessage("Finishing a 'Full Refresh' of all SLTD records for your NCB in INTERPOL's database.");
                // When finalize fails, the return skips the completion message; the failure
                // details are already queued.
                if (!RunWisdmSltdFinalizeInit())
                    return;
            }

            // e.Cancel is set only by the cancellation check in the loop.
            if (e.Cancel)
                AddMessage("The operation was cancelled");
            else
                AddMessage("The batch file processing is complete.");
        }

        private void AddRawFileLineToErroredOutLinesFile(string fileLine)
        {
            TheErroredOutLinesSaver.Append(fileLine);
        }

        /// <summary>
        /// Returns true only when FinalizeInit answers NO_ERROR. A thrown exception, including the
        /// one raised by reading ResultCode on a null answer, logs its message and returns false;
        /// an error answer logs its details and returns false.
        /// </summary>
        private bool RunWisdmSltdFinalizeInit()
        {
            var err = string.Empty;
            AnswerXml finInit = null;
            try
            {
                finInit = SltdServiceHelper.FinalizeInit(HelperFunctions.GetIpsgServiceSettings(), true);
                if (finInit.ResultCode == Result.NO_ERROR)
                    return true;
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }

            if (err.NotNullOrEmpty())
            {
                AddMessage(err);
                return false;
            }

            if (finInit != null && finInit.ResultCode != Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(finInit);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same pattern as RunWisdmSltdFinalizeInit, for StartInit; a false result makes DoWork
        /// stop before reading any line.
        /// </summary>
        private bool RunWisdmSltdStartInit()
        {
            var error = string.Empty;
            AnswerXml answer = null;
            try
            {
                answer = SltdServiceHelper.StartInit(HelperFunctions.GetIpsgServiceSettings(), true);
                if (answer.ResultCode == Result.NO_ERROR)
                    return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }

            if (error.NotNullOrEmpty())
            {
                AddMessage(error);
                return false;
            }

            if (answer != null && answer.ResultCode != Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(answer);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tries a create first; on NO_ERROR it archives the operation and reports success. If the
        /// create failed because the record already exists, it tries find-and-update and reports
        /// that outcome. A null answer from either call ends in CreateError or UpdateError with no
        /// detail messages, and an exception ends in GeneralError with its message.
        /// </summary>
        private eUploadResult UploadSltdRecord(TranslatedLine translatedLine)
        {
            if (translatedLine == null)
                return eUploadResult.TranslationFailed;

            var sltdRecordParams = BuildSltdRecordFrom(translatedLine);

            var exceptionMessage = string.Empty;
            CreateOrUpdateSltdRecordAnswer createResult = null;
            CreateOrUpdateSltdRecordAnswer findAndUpdateResult = null;
            try
            {
                // Fetched once per line and reused for both the create and the update.
                var settings = HelperFunctions.GetIpsgServiceSettings();

                createResult = SltdServiceHelper.CreateSLTDRecord(settings, sltdRecordParams, true);
                if (createResult == null)
                    return eUploadResult.CreateError;

                if (createResult.ResultCode == Result.NO_ERROR)
                {
                    // Only successful creates and updates are archived.
                    WisdmSltdOperationsArchiveHelper.ArchiveCreateOrUpdateSltdRecord(sltdRecordParams, createResult);
                    return eUploadResult.CreateWasSuccessful;
                }

                // Any other create failure skips the update and falls through to the CreateError
                // check below.
                if (IndicatesSltdRecordAlreadyExists(createResult))
                {
                    SearchDocumentAnswer questionableDocument = null;
                    findAndUpdateResult = SltdServiceHelper.FindAndUpdateSltdRecord(settings, sltdRecordParams, out questionableDocument, true);

                    if (findAndUpdateResult == null)
                        return eUploadResult.UpdateError;

                    if (findAndUpdateResult.ResultCode == Result.NO_ERROR)
                    {
                        WisdmSltdOperationsArchiveHelper.ArchiveCreateOrUpdateSltdRecord(sltdRecordParams, findAndUpdateResult);
                        return eUploadResult.UpdateWasSuccessful;
                    }
                }
            }
            catch (Exception ex)
            {
                exceptionMessage = ex.Message;
            }

            if (exceptionMessage.NotNullOrEmpty())
            {
                AddMessageFormat("Error on line {0}; {1}", translatedLine.LineNumber, exceptionMessage);
                return eUploadResult.GeneralError;
            }

            // The update is checked before the create, so when an update was tried and failed,
            // only its errors are logged and not the create's already-exists error.
            if (findAndUpdateResult != null && findAndUpdateResult.ResultCode != Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(findAndUpdateResult, translatedLine.LineNumber);
                return eUploadResult.UpdateError;
            }

            if (createResult != null && createResult.ResultCode != Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(createResult, translatedLine.LineNumber);
                return eUploadResult.CreateError;
            }

            return eUploadResult.Unknown;
        }

        /// <summary>
        /// Logs the answer's ErrorMessage, then its result-code name, adding ResultOtherCode when
        /// the code is OTHER_ERROR_CODE, then one message per item in each error info, each tagged
        /// with the line number. An answer with two infos of one item each yields up to four
        /// messages. Any exception is swallowed, so logging never changes the line's result.
        /// </summary>
        private void AddMessageForEachErrorCondition(AnswerXml answer, int lineNumber)
        {
            if (answer == null)
                return;

            try
            {
                if (answer.ErrorMessage.NotNullOrEmpty())
                    AddMessage(answer.ErrorMessage);

                // GetName gives null for a value the enum does not define, and string.Format shows
                // null as empty quotes.
                var resultCodeName = Enum.GetName(answer.ResultCode.GetType(), answer.ResultCode);

                if (answer.ResultCode == Result.OTHER_ERROR_CODE)
                    AddMessageFormat("Error on line {0}: Returned a result-code of '{1}', and Other-error-code of '{2}'", lineNumber, resultCodeName, answer.ResultOtherCode);
                else
                    AddMessageFormat("Error on line {0}: Returned a result-code of '{1}'", lineNumber, resultCodeName);

                // The lifted comparison is false when info is null, so the loop is skipped.
                if (answer.ErrorInfos != null && answer.ErrorInfos.info?.Length > 0)
                {
                    foreach (var info in answer.ErrorInfos.info)
                    {
                        foreach (var infoItem in info.i)
                        {
                            AddMessageFormat("Error on line {0}: Context '{1}': Message '{2}'", lineNumber, info.@for, infoItem.Value);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Same as the overload above without line numbers; used for the StartInit and FinalizeInit
        /// answers.
        /// </summary>
        private void AddMessageForEachErrorCondition(AnswerXml answer)
        {
            if (answer == null)
                return;

            try
            {
                if (answer.ErrorMessage.NotNullOrEmpty())
                    AddMessage(answer.ErrorMessage);

                var resultCodeName = Enum.GetName(answer.ResultCode.GetType(), answer.ResultCode);

                if (answer.ResultCode == Result.OTHER_ERROR_CODE)
                    AddMessageFormat("Returned a result-code of '{0}', and Other-error-code of '{1}'", resultCodeName, answer.ResultOtherCode);
                else
                    AddMessageFormat("Returned a result-code of '{0}'", resultCodeName);

                if (answer.ErrorInfos != null && answer.ErrorInfos.info?.Length > 0)
                {
                    foreach (var info in answer.ErrorInfos.info)
                    {
                        foreach (var infoItem in info.i)
                        {
                            AddMessageFormat("Error: Context '{0}': Message '{1}'", info.@for, infoItem.Value);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Detects an existing record: only an info for "SLTDItem" holding an item with error
        /// number 103 whose text contains "is already searchable" counts. Both conditions must
        /// hold, and the text match is case-sensitive.
        /// </summary>
        private bool IndicatesSltdRecordAlreadyExists(CreateOrUpdateSltdRecordAnswer answer)
        {
            if (answer == null)
                return false;

            if (answer.ErrorInfos?.info != null)
            {
                foreach (var info in answer.ErrorInfos.info)
                {
                    if (info.@for == "SLTDItem")
                    {
                        foreach (var smallError in info.i)
                        {
                            if (smallError.err == 103 && smallError.Value.Contains("is already searchable"))
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Every field is looked up by a fixed column name; a mapping that lacks a name leaves that
        /// field null.
        /// </summary>
        private SltdRecordParameter BuildSltdRecordFrom(TranslatedLine translatedLine)
        {
            var sltdParams = new SltdRecordParameter
                {
                    DateOfIssuance = GetTranslatedValueForColumn(translatedLine, "DateOfIssuance"),
                    DocumentNR = GetTranslatedValueForColumn(translatedLine, "DocumentNR"),
                    DocumentTypeId = GetTranslatedValueForColumn(translatedLine, "DocumentTypeId"),
                    ExpiryDate = GetTranslatedValueForColumn(translatedLine, "ExpiryDate"),
                    NationalReference = GetTranslatedValueForColumn(translatedLine, "NationalReference"),
                    OfficeReference = GetTranslatedValueForColumn(translatedLine, "OfficeReference"),
                    TheftAddInfo = GetTranslatedValueForColumn(translatedLine, "TheftAddInfo"),
                    TheftCountryId = GetTranslatedValueForColumn(translatedLine, "TheftCountryId"),
                    TheftDate = GetTranslatedValueForColumn(translatedLine, "TheftDate"),
                    TheftTypeId = GetTranslatedValueForColumn(translatedLine, "TheftTypeId")
                };

            return sltdParams;
        }

        /// <summary>
        /// Returns empty for a null line or empty name, but null when no column matches; with
        /// duplicate names the first match wins.
        /// </summary>
        private string GetTranslatedValueForColumn(TranslatedLine translatedLine, string columnName)
        {
            if (translatedLine == null || columnName.IsNullOrEmpty())
                return string.Empty;

            return translatedLine.Columns.Where(c => c.ColumnName == columnName)
                .Select(c => c?.TranslatedValue)
                .Take(1)
                .FirstOrDefault();
        }

        /// <summary>
        /// Runs on the UI thread after each line. It refreshes the bar, counters and estimate, then
        /// drains the backlog, so the log updates in one batch per line.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar_Uploading.Value = WizardState.LinesProcessed;
            UpdateStatisticsControls();
            CalculateTimeRemaining();
            ProcessMessagesBacklog();
        }

        /// <summary>
        /// Called on each timer tick. For example, 2 minutes 7 seconds shows as "2 minutes, 7
        /// seconds", and a duration under a minute shows only seconds.
        /// </summary>
        private void CalculateDurration()
        {
            if (StartedTime != null && StartedTime.HasValue)
            {
                var durration = DateTime.Now - StartedTime.Value;
                if (durration.Hours > 0)
                {
                    textBox_Durration.Text = $"{durration.Hours} hours, {durration.Minutes} minutes";
                }
                else if (durration.Minutes > 0)
                {
                    textBox_Durration.Text = $"{durration.Minutes} minutes, {durration.Seconds} seconds";
                }
                else
                {
                    textBox_Durration.Text = $"{durration.Seconds} seconds";
                }
            }
            else
            {
                textBox_Durration.Text = string.Empty;
            }
        }

        /// <summary>
        /// Prefers the per-second average and falls back to the per-minute rate when that is zero.
        /// The estimate is LinesRemaining divided by the rate: 120 lines remaining at 2 per second
        /// gives 60 seconds, which shows as "1 minutes, 0 seconds". With both rates zero, both
        /// boxes are cleared.
        /// </summary>
        private void CalculateTimeRemaining()
        {
            var ratePerSecond = TheRateCounter.GetAverageRatePerSecond();
            var ratePerMinute = TheRateCounter.GetRatePerMinute();
            if (ratePerSecond > 0)
            {
                textBox_Rate.Text = $"{ratePerSecond} / second";
            }
            else if (ratePerMinute > 0)
            {
                textBox_Rate.Text = $"{ratePerMinute} / minute";
            }
            else
            {
                textBox_Rate.Text = "";
            }

            TimeSpan time = TimeSpan.Zero;
            if (ratePerSecond > 0)
            {
                time = TimeSpan.FromSeconds(WizardState.LinesRemaining / ratePerSecond);
            }
            else if (ratePerMinute > 0)
            {
                time = TimeSpan.FromMinutes(WizardState.LinesRemaining / ratePerMinute);
            }

            // Whole days count as hours, so an estimate of 25 hours shows as 25 hours.
            if (time.TotalHours >= 1)
            {
                textBox_TimeRemaining.Text = $"{(int)time.TotalHours} hours, {time.Minutes} minutes";
            }
            else if (time.Minutes > 0)
            {
                textBox_TimeRemaining.Text = $"{time.Minutes} minutes, {time.Seconds} seconds";
            }
            else if (time.Seconds > 0)
            {
                textBox_TimeRemaining.Text = $"{time.Seconds} seconds";
            }
            else
            {
                textBox_TimeRemaining.Text = "";
            }
        }

        /// <summary>
        /// Returns silently when called off the UI thread instead of marshalling. Its callers,
        /// OnLoad and ProgressChanged, run on the UI thread. N0 adds group separators, so 5104
        /// shows as "5,104" in an en-US culture.
        /// </summary>
        private void UpdateStatisticsControls()
        {
            if (InvokeRequired)
                return;

            textBox_TotalLines.Text = WizardState.LinesCount.ToString("N0");
            textBox_FailedLines.Text = WizardState.LinesFailed.ToString("N0");
            textBox_ProcessedLines.Text = WizardState.LinesProcessed.ToString("N0");
            textBox_SuccessesLines.Text = WizardState.LinesSuccessful.ToString("N0");
            textBox_RemainingLines.Text = WizardState.LinesRemaining.ToString("N0");
            textBox_CreatesNumber.Text = WizardState.NumberOfCreates.ToString("N0");
            textBox_UpdatesNumber.Text = WizardState.NumberOfUpdates.ToString("N0");
        }

        /// <summary>
        /// Runs on the UI thread after any ending: normal, cancelled, an early return from a failed
        /// StartInit or FinalizeInit, or an exception. Stopping the timer freezes the shown
        /// duration.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            timer_UpdateDurration.Stop();

            // DoWork threw, for example on a batch file that can not be read.
            if (e.Error != null)
            {
                // This call is on the UI thread, so the message is shown at once, ahead of the
                // backlog drained next.
                AddMessageFormat("The batch file processing failed: {0}", e.Error.Message);
            }
            // Drains the worker's last messages, which no ProgressChanged shows after the final
            // line.
            ProcessMessagesBacklog();

            progressBar_Uploading.Value = 0;
            progressBar_Uploading.Enabled = false;

            WisdmOperationsArchive.SaveToFile();

            // The parent is notified last, after the archive has been saved.
            TheParentWizard?.OnUploadingFinished();
        }

        /// <summary>
        /// Formats on the calling thread, then shows the message at once on the UI thread or queues
        /// it otherwise. Empty results are filtered later in DoAddMessage.
        /// </summary>
        private void AddMessageFormat(string formatMsg, params object[] args)
        {
            var msg = StringFormatSafe(formatMsg, args);

            if (InvokeRequired)
            {
                lock (lockMessageBacklog)
                {
                    MessagesBacklog.Add(msg);
                }
            }
            else
                DoAddMessage(msg);
        }

        /// <summary>
        /// Drops null or empty messages before they reach the backlog.
        /// </summary>
        private void AddMessage(string msg)
        {
            if (msg.IsNullOrEmpty())
                return;

            if (InvokeRequired)
            {
                lock (lockMessageBacklog)
                {
                    MessagesBacklog.Add(msg);
                }
            }
            else
                DoAddMessage(msg);
        }

        /// <summary>
        /// UI thread only: it sets the current-message box, appends a list row and writes the log
        /// file. A failure is logged and not rethrown, so one bad message does not stop the others.
        /// </summary>
        private void DoAddMessage(string msg)
        {
            try
            {
                if (msg.IsNullOrEmpty())
                    return;

                textBox_Current_Message.Text = msg;
                AddMessageToMessagesListView(msg);
                LoggedMessagesFile.Append(msg);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex, "");
            }
        }

        /// <summary>
        /// Does nothing off the UI thread. The lock is held while every queued message is shown, so
        /// a worker adding a message waits meanwhile. Clear runs after the loop because changing a
        /// list during foreach throws.
        /// </summary>
        private void ProcessMessagesBacklog()
        {
            if (InvokeRequired)
                return;

            lock (lockMessageBacklog)
            {
                foreach (var msg in MessagesBacklog)
                {
                    DoAddMessage(msg);
                }
                MessagesBacklog.Clear();
            }
        }

        /// <summary>
        /// Appends one row with the message in its first column.
        /// </summary>
        private void AddMessageToMessagesListView(string msg, eLogMessageStatus operationStatus = eLogMessageStatus.Success)
        {
            var item = new ListViewItem();
            item.SubItems[0].Text = msg;
            listView_MessagesLog.Items.Add(item);
        }

        /// <summary>
        /// If formatting throws, for example "{2}" with only two arguments, it logs the exception
        /// and returns the template unformatted.
        /// </summary>
        private string StringFormatSafe(string formatMsg, params object[] args)
        {
            try
            {
                return string.Format(formatMsg, args);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex, "");
            }

            return formatMsg;
        }

        /// <summary>
        /// Ticks once per second from OnLoad until RunWorkerCompleted stops the timer.
        /// </summary>
        private void timer_UpdateDurration_Tick(object sender, EventArgs e)
        {
            CalculateDurration();
        }

        #region Designer

        /// <summary>
        /// Owns the timer, so Dispose releases it.
        /// </summary>
        private IContainer components;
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
        /// <summary>
        /// Its three events are wired in InitializeComponent.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and may touch controls directly.
        /// </summary>
        private Timer timer_UpdateDurration;
        private Label label11;
        private TextBox textBox_UpdatesNumber;
        private Label label13;
        private TextBox textBox_CreatesNumber;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The progress maximum and value and the three list rows are sample values that OnLoad
        /// replaces. Progress reporting and cancellation are enabled here; without them
        /// ReportProgress and CancelAsync throw InvalidOperationException.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var listViewItem1 = new ListViewItem("Loading File at path \"C:\\SltdBatchFiles\\SltdData1.CSV\"");
            var listViewItem2 = new ListViewItem("Translating Line 1");
            var listViewItem3 = new ListViewItem("Uploading record 1 to WISDM");
            progressBar_Uploading = new ProgressBar();
            label3 = new Label();
            textBox_TotalLines = new TextBox();
            label2 = new Label();
            textBox_FilePath = new TextBox();
            label1 = new Label();
            groupBox3 = new GroupBox();
            label5 = new Label();
            textBox_Current_Message = new TextBox();
            listView_MessagesLog = new ListView();
            columnHeader1 = new ColumnHeader();
            label6 = new Label();
            textBox_ProcessedLines = new TextBox();
            label7 = new Label();
            textBox_SuccessesLines = new TextBox();
            label8 = new Label();
            textBox_FailedLines = new TextBox();
            label4 = new Label();
            textBox_RemainingLines = new TextBox();
            groupBox1 = new GroupBox();
            groupBox4 = new GroupBox();
            label12 = new Label();
            textBox_Rate = new TextBox();
            textBox_Durration = new TextBox();
            label9 = new Label();
            textBox_TimeRemaining = new TextBox();
            label10 = new Label();
            backgroundWorker1 = new BackgroundWorker();
            timer_UpdateDurration = new Timer(components);
            label11 = new Label();
            textBox_UpdatesNumber = new TextBox();
            label13 = new Label();
            textBox_CreatesNumber = new TextBox();
            groupBox3.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox4.SuspendLayout();
            SuspendLayout();
            // 
            // progressBar_Uploading
            // 
            progressBar_Uploading.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            progressBar_Uploading.Location = new Point(12, 113);
            progressBar_Uploading.Maximum = 5104;
            progressBar_Uploading.Name = "progressBar_Uploading";
            progressBar_Uploading.Size = new Size(615, 23);
            progressBar_Uploading.Step = 1;
            progressBar_Uploading.TabIndex = 3;
            progressBar_Uploading.Value = 1040;
            // 
            // label3
            // 
            label3.Location = new Point(9, 24);
            label3.Name = "label3";
            label3.Size = new Size(92, 23);
            label3.TabIndex = 5;
            label3.Text = "Lines in File";
            // 
            // textBox_TotalLines
            // 
            textBox_TotalLines.Location = new Point(107, 25);
            textBox_TotalLines.Name = "textBox_TotalLines";
            textBox_TotalLines.ReadOnly = true;
            textBox_TotalLines.Size = new Size(95, 22);
            textBox_TotalLines.TabIndex = 4;
            textBox_TotalLines.TextAlign = HorizontalAlignment.Right;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(5, 42);
            label2.Name = "label2";
            label2.Size = new Size(63, 17);
            label2.TabIndex = 2;
            label2.Text = "File Path";
            // 
            // textBox_FilePath
            // 
            textBox_FilePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBox_FilePath.Location = new Point(74, 39);
            textBox_FilePath.Name = "textBox_FilePath";
            textBox_FilePath.ReadOnly = true;
            textBox_FilePath.Size = new Size(556, 22);
            textBox_FilePath.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 13.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new Point(3, 0);
            label1.Name = "label1";
            label1.Size = new Size(211, 29);
            label1.TabIndex = 4;
            label1.Text = "Step 8:  Uploading";
            // 
            // groupBox3
            // 
            groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox3.Controls.Add(label5);
            groupBox3.Controls.Add(textBox_Current_Message);
            groupBox3.Controls.Add(listView_MessagesLog);
            groupBox3.Location = new Point(0, 315);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(638, 260);
            groupBox3.TabIndex = 6;
            groupBox3.TabStop = false;
            groupBox3.Text = "Messages:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(4, 22);
            label5.Name = "label5";
            label5.Size = new Size(59, 17);
            label5.TabIndex = 9;
            label5.Text = "Current:";
            // 
            // textBox_Current_Message
            // 
            textBox_Current_Message.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBox_Current_Message.Location = new Point(69, 19);
            textBox_Current_Message.Name = "textBox_Current_Message";
            textBox_Current_Message.ReadOnly = true;
            textBox_Current_Message.Size = new Size(563, 22);
            textBox_Current_Message.TabIndex = 8;
            // 
            // listView_MessagesLog
            // 
            listView_MessagesLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listView_MessagesLog.Columns.AddRange(new ColumnHeader[] { columnHeader1 });
            listView_MessagesLog.GridLines = true;
            listView_MessagesLog.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView_MessagesLog.HideSelection = false;
            listView_MessagesLog.Items.AddRange(new ListViewItem[] { listViewItem1, listViewItem2, listViewItem3 });
            listView_MessagesLog.Location = new Point(7, 47);
            listView_MessagesLog.MultiSelect = false;
            listView_MessagesLog.Name = "listView_MessagesLog";
            listView_MessagesLog.Size = new Size(625, 207);
            listView_MessagesLog.TabIndex = 3;
            listView_MessagesLog.UseCompatibleStateImageBehavior = false;
            listView_MessagesLog.View = View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Message";
            columnHeader1.Width = 600;
            // 
            // label6
            // 
            label6.Location = new Point(9, 52);
            label6.Name = "label6";
            label6.Size = new Size(92, 23);
            label6.TabIndex = 9;
            label6.Text = "Processed";
            // 
            // textBox_ProcessedLines
            // 
            textBox_ProcessedLines.Location = new Point(107, 53);
            textBox_ProcessedLines.Name = "textBox_ProcessedLines";
            textBox_ProcessedLines.ReadOnly = true;
            textBox_ProcessedLines.Size = new Size(95, 22);
            textBox_ProcessedLines.TabIndex = 8;
            textBox_ProcessedLines.TextAlign = HorizontalAlignment.Right;
            // 
            // label7
            // 
            label7.Location = new Point(228, 28);
            label7.Name = "label7";
            label7.Size = new Size(78, 23);
            label7.TabIndex = 11;
            label7.Text = "Successes";
            // 
            // textBox_SuccessesLines
            // 
            textBox_SuccessesLines.Location = new Point(312, 24);
            textBox_SuccessesLines.Name = "textBox_SuccessesLines";
            textBox_SuccessesLines.ReadOnly = true;
            textBox_SuccessesLines.Size = new Size(96, 22);
            textBox_SuccessesLines.TabIndex = 10;
            textBox_SuccessesLines.TextAlign = HorizontalAlignment.Right;
            // 
            // label8
            // 
            label8.Location = new Point(228, 56);
            label8.Name = "label8";
            label8.Size = new Size(78, 23);
            label8.TabIndex = 13;
            label8.Text = "Failures";
            // 
            // textBox_FailedLines
            // 
            textBox_FailedLines.Location = new Point(312, 53);
            textBox_FailedLines.Name = "textBox_FailedLines";
            textBox_FailedLines.ReadOnly = true;
            textBox_FailedLines.Size = new Size(96, 22);
            textBox_FailedLines.TabIndex = 12;
            textBox_FailedLines.TextAlign = HorizontalAlignment.Right;
            // 
            // label4
            // 
            label4.Location = new Point(9, 80);
            label4.Name = "label4";
            label4.Size = new Size(92, 23);
            label4.TabIndex = 15;
            label4.Text = "Remaining";
            // 
            // textBox_RemainingLines
            // 
            textBox_RemainingLines.Location = new Point(107, 81);
            textBox_RemainingLines.Name = "textBox_RemainingLines";
            textBox_RemainingLines.ReadOnly = true;
            textBox_RemainingLines.Size = new Size(95, 22);
            textBox_RemainingLines.TabIndex = 14;
            textBox_RemainingLines.TextAlign = HorizontalAlignment.Right;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(textBox_UpdatesNumber);
            groupBox1.Controls.Add(label13);
            groupBox1.Controls.Add(textBox_CreatesNumber);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(textBox_TotalLines);
            groupBox1.Controls.Add(textBox_RemainingLines);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(progressBar_Uploading);
            groupBox1.Controls.Add(textBox_FailedLines);
            groupBox1.Controls.Add(textBox_ProcessedLines);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(textBox_SuccessesLines);
            groupBox1.Location = new Point(3, 69);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(633, 150);
            groupBox1.TabIndex = 7;
            groupBox1.TabStop = false;
            groupBox1.Text = "Progress:";
            // 
            // groupBox4
            // 
            groupBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox4.Controls.Add(label12);
            groupBox4.Controls.Add(textBox_Rate);
            groupBox4.Controls.Add(textBox_Durration);
            groupBox4.Controls.Add(label9);
            groupBox4.Controls.Add(textBox_TimeRemaining);
            groupBox4.Controls.Add(label10);
            groupBox4.Location = new Point(3, 225);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(635, 84);
            groupBox4.TabIndex = 8;
            groupBox4.TabStop = false;
            groupBox4.Text = "Time:";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(451, 21);
            label12.Name = "label12";
            label12.Size = new Size(42, 17);
            label12.TabIndex = 16;
            label12.Text = "Rate:";
            // 
            // textBox_Rate
            // 
            textBox_Rate.Location = new Point(499, 18);
            textBox_Rate.Name = "textBox_Rate";
            textBox_Rate.ReadOnly = true;
            textBox_Rate.Size = new Size(128, 22);
            textBox_Rate.TabIndex = 14;
            textBox_Rate.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox_Durration
            // 
            textBox_Durration.Location = new Point(179, 18);
            textBox_Durration.Name = "textBox_Durration";
            textBox_Durration.ReadOnly = true;
            textBox_Durration.Size = new Size(246, 22);
            textBox_Durration.TabIndex = 10;
            // 
            // label9
            // 
            label9.Location = new Point(11, 21);
            label9.Name = "label9";
            label9.Size = new Size(162, 22);
            label9.TabIndex = 11;
            label9.Text = "Duration . . . . . . . . . . . . . . . . . .";
            // 
            // textBox_TimeRemaining
            // 
            textBox_TimeRemaining.Location = new Point(179, 49);
            textBox_TimeRemaining.Name = "textBox_TimeRemaining";
            textBox_TimeRemaining.ReadOnly = true;
            textBox_TimeRemaining.Size = new Size(246, 22);
            textBox_TimeRemaining.TabIndex = 12;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(11, 52);
            label10.Name = "label10";
            label10.Size = new Size(162, 17);
            label10.TabIndex = 13;
            label10.Text = "Estimated Time to Finish";
            // 
            // backgroundWorker1
            // 
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.ProgressChanged += backgroundWorker1_ProgressChanged;
            backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
            // 
            // timer_UpdateDurration
            // 
            timer_UpdateDurration.Interval = 1000;
            timer_UpdateDurration.Tick += timer_UpdateDurration_Tick;
            // 
            // label11
            // 
            label11.Location = new Point(447, 56);
            label11.Name = "label11";
            label11.Size = new Size(78, 23);
            label11.TabIndex = 19;
            label11.Text = "Updates";
            // 
            // textBox_UpdatesNumber
            // 
            textBox_UpdatesNumber.Location = new Point(531, 53);
            textBox_UpdatesNumber.Name = "textBox_UpdatesNumber";
            textBox_UpdatesNumber.ReadOnly = true;
            textBox_UpdatesNumber.Size = new Size(96, 22);
            textBox_UpdatesNumber.TabIndex = 18;
            textBox_UpdatesNumber.TextAlign = HorizontalAlignment.Right;
            // 
            // label13
            // 
            label13.Location = new Point(447, 28);
            label13.Name = "label13";
            label13.Size = new Size(78, 23);
            label13.TabIndex = 17;
            label13.Text = "Creates";
            // 
            // textBox_CreatesNumber
            // 
            textBox_CreatesNumber.Location = new Point(531, 25);
            textBox_CreatesNumber.Name = "textBox_CreatesNumber";
            textBox_CreatesNumber.ReadOnly = true;
            textBox_CreatesNumber.Size = new Size(96, 22);
            textBox_CreatesNumber.TabIndex = 16;
            textBox_CreatesNumber.TextAlign = HorizontalAlignment.Right;
            // 
            // SltdBFUploadProgressPage
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label2);
            Controls.Add(groupBox4);
            Controls.Add(textBox_FilePath);
            Controls.Add(groupBox1);
            Controls.Add(groupBox3);
            Controls.Add(label1);
            Name = "SltdBFUploadProgressPage";
            Size = new Size(638, 576);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Designer
    }
}
