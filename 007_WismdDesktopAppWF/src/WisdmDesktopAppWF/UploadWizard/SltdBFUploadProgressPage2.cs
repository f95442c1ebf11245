/*
 * Runs the upload step of a batch-file wizard. On load it seeds the counters from the wizard
 * state, then starts a BackgroundWorker and four UI timers. The worker may bracket the run with
 * StartInit and FinalizeInit calls. Between them, several parallel loops take lines from one
 * shared file accessor, parse and translate each CSV line, and create or update the record through
 * SltdServiceHelper. The worker side bumps a shared ConcurrentUploadStatistics, queues messages in
 * a locked backlog and appends failed raw lines to a file, and it reaches controls only through
 * guards that skip when InvokeRequired. The UI timers drain the backlog, refresh counters,
 * progress and time estimates, and store WizardState in the archive until RunWorkerCompleted stops
 * them and saves the final state.
 */
namespace WisdmDesktopAppWF.UploadWizard
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using VelviRa.Common;
    using VelviRa.WebServiceHelpers.Wisdm.Results;
    using WebServiceHelper.Wisdm;
    using WebServiceHelper.Wisdm.Parameters;
    using WebServiceHelper.Wisdm.Results;
    using WebServiceHelper.Wisdm.WisdmSltdServiceRef;
    using WisdmDesktopAppShared;
    using WisdmDesktopAppShared.DAL;
    using WisdmDesktopAppShared.DAL.BatchFiles;
    using WisdmDesktopAppShared.GUI;
    using WisdmDesktopAppShared.Utilites;
    using WisdmDesktopAppShared.Utilities;
    using WismdDesktopAppWF.DAL;
    using infosInfo = VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos.infosInfo;
    using infosInfoI = VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos.infosInfoI;

    public partial class SltdBFUploadProgressPage2 : SltdBFUploadWizardPageBaseControl
    {
        /// <summary>
        /// Set true by the worker just before the parallel loops start, and false in
        /// RunWorkerCompleted. timer_ShowProgress_Tick skips every refresh while it is false, so
        /// during a full-refresh StartInit call the counters, bar and time estimate stay as they
        /// were loaded.
        /// </summary>
        private bool IsUploadRunning = false;

        public SltdBFUploadProgressPage2(BatchFileSettings state, IParentWizard parentWizard)
            : base(state, parentWizard)
        {
            // Creates the controls, timers and worker and wires their events; it must run before
            // OnLoad uses any of them.
            InitializeComponent();
        }

        /// <summary>
        /// Returns true only when no upload is running. While the worker is busy it returns false
        /// whether or not the user confirms; on Yes it also marks the status, asks the worker to
        /// cancel and notifies the parent wizard. The stop itself comes later: each parallel loop
        /// sees CancellationPending before taking its next line, and RunWorkerCompleted then calls
        /// OnCancelled.
        /// </summary>
        public override bool HandleCancel()
        {
            if (backgroundWorker1.IsBusy)
            {
                string msg = "Are you sure you want to stop this upload operation before it is complete?";
                // Button2 (No) is the default button, so pressing Enter does not stop the upload.
                if (MessageBox.Show(this.Parent, msg, MessageBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Written to both the box and the shared statistics, because the next progress
                    // tick copies StatusText into the box and would otherwise overwrite it before
                    // the worker sets its final status.
                    this.textBox_Status.Text = this.UploadStatistics.StatusText = "Cancelling...";

                    backgroundWorker1.CancelAsync();
                    if (TheParentWizard != null)

                        TheParentWizard.OnCancelling();

                    return false;
                }
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Set once in OnLoad before the worker starts. RunWorkerCompleted reads .Value without a
        /// check, and CalculateDurration shows nothing while it is null.
        /// </summary>
        private DateTime? StartedTime;

        /// <summary>
        /// Shared by every worker loop, which increments its counters, and by the UI timers, which
        /// read snapshots through FetchStatistics. StatusText is written from both sides.
        /// </summary>
        private ConcurrentUploadStatistics UploadStatistics = new ConcurrentUploadStatistics();

        public static int threadsCompleteCount = 0;

        /// <summary>
        /// Order matters here. The restart counters are zeroed before they are shown and copied
        /// into the shared statistics. The progress bar range is set before the timers and the
        /// worker start. Example: with LinesCount 5104 and StartingLineIndex 1040, the bar opens
        /// about one fifth full.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            textBox_FilePath.Text = WizardState.FilePath;
            listView_MessagesLog.Items.Clear();
            // Must come before InitializeStatistics; otherwise a restarted resume would seed the
            // shared counters with the previous run's totals.
            ResetStatisticsOnRestart();
            UpdateStatisticsControls();
            InitializeStatistics();
            StartedTime = DateTime.Now;
            // No line has been counted yet, so both rates are zero and this clears the rate and
            // remaining-time boxes.
            CalculateTimeRemaining();

            progressBar_Uploading.Maximum = WizardState.LinesCount;
            progressBar_Uploading.Value = WizardState.StartingLineIndex;

            timer_UpdateDurration.Start();
            timer_ShowProgress.Start();
            timer_MessageLogSave.Start();
            timer_SaveBatchStatistics.Start();

            // DoWork runs on a pool thread. RunWorkerCompleted is raised back on this UI thread
            // when DoWork returns or throws.
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Zeroes the saved counters only when the run is both resuming and a restart. A plain
        /// resume keeps them, and InitializeStatistics carries them into the new session.
        /// </summary>
        private void ResetStatisticsOnRestart()
        {
            if (WizardState.IsResuming && WizardState.IsResumeRestart)
            {
                WizardState.LinesFailed = 0;
                WizardState.LinesProcessed = 0;
                WizardState.LinesSuccessful = 0;
                WizardState.NumberOfCreates = 0;
                WizardState.NumberOfFailedCreates = 0;
                WizardState.NumberOfFailedOther = 0;
                WizardState.NumberOfFailedTranslations = 0;
                WizardState.NumberOfFailedUpdates = 0;
                WizardState.NumberOfUpdates = 0;
            }
        }

        /// <summary>
        /// Runs on the worker thread. A failed StartInit ends the run at once, before the file is
        /// opened, and RunWorkerCompleted then sees neither an error nor a cancellation. Otherwise,
        /// after the header step, the configured thread count is clamped and that many copies of
        /// ProcessLine share one file accessor. Once all have returned, FinalizeInit runs for an
        /// uncancelled full refresh, and a final status is set.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (WizardState.IsFullRefresh)
            {
                AddMessage(string.Format("Starting a 'Full Refresh' of all SLTD records for your NCB in INTERPOL's database."));
                if (RunWisdmSltdStartInit() == false)
                {
                    return;
                }
            }

            // Built with StartingLineIndex. It is the only reader of the file and is shared by
            // every parallel loop, which takes lines from it one at a time.
            ConcurrentFileAccessor fileAccessor = new ConcurrentFileAccessor(WizardState.FilePath, WizardState.StartingLineIndex);
            // Stores the state once before any line is processed; this also records the
            // errored-lines and message log file paths in WizardState.
            SaveBatchFileStatisticsToArchive();

            UploadStatistics.StatusText = "Uploading...";

            // The header is read on this thread before any worker starts, so no worker ever treats
            // it as a record. It is counted as a successful non-record line. A resumed run has
            // skipped (and counted) it already.
            if (WizardState.FirstLineIsHeader && WizardState.StartingLineIndex == 0)
            {
                FileLineRecord columnHeaderRecord = fileAccessor.GetNextLineRecord();
                string headerLine = columnHeaderRecord.LineText;
                var columns = new List<string>(CsvLineToColumnsParser.ParseCsvLineIntoColumns(headerLine, WizardState.ColumnSeparatorSafe));
                int columnCount = columns.Count;

                AddMessage("Successfully processed column headers in line 1");
                UploadStatistics.IncrementSuccessfulOtherLine();
            }

            // Sets the total again after InitializeStatistics, with the same LinesCount.
            UploadStatistics.SetTotalNumberOfLines(WizardState.LinesCount);

            // 30 is passed as the default for the configured maximum.
            int maxThreads = AppConfigAccessor.GetTopLevelSettingAsInteger("MaximumNumberOfThreads", 30);

            int numThreads = WizardState.NumberOfThreads;

            // Clamps the count to 1..maxThreads. For example, 0 or a negative value gives 1, and
            // 50 with a maximum of 30 gives 30.
            if (numThreads < 1)
                numThreads = 1;
            else if (numThreads > maxThreads)
                numThreads = maxThreads;

            IsUploadRunning = true;
            AddMessageFormat("Starting processing with {0} threads.", numThreads);

            // Every action runs the same loop. Lines go to whichever loop asks next, so they are
            // not finished in file order and messages from different lines interleave.
            var threadList = new List<Action>();
            for (int i = 0; i < numThreads; ++i)
            {
                threadList.Add(() => { ProcessLine(fileAccessor, UploadStatistics); });
            }

            // Blocks this worker thread until every action has returned, that is, until the file
            // is exhausted or each loop has seen cancellation. An exception thrown in a loop
            // surfaces here as an AggregateException and ends DoWork, so RunWorkerCompleted
            // receives it as e.Error.
            Parallel.Invoke(threadList.ToArray());

            // This catches a request that stopped the loops as well as one that arrived just after
            // they finished.
            if (backgroundWorker1.CancellationPending)
            {
                e.Cancel = true;
            }

            // FinalizeInit is skipped whenever cancellation is pending, so a cancelled full
            // refresh is not finalized.
            if (!backgroundWorker1.CancellationPending && WizardState.IsFullRefresh)
            {
                AddMessage(string.Format("Finishing a 'Full Refresh' of all SLTD records for your NCB in INTERPOL's database."));
                if (RunWisdmSltdFinalizeInit() == false)
                {
                    // Returning here skips the closing message and leaves the status "Failed";
                    // e.Cancel is false on this path.
                    UploadStatistics.StatusText = "Failed";
                    return;
                }
            }

            if (e.Cancel == true)
            {
                AddMessage("The operation was cancelled");
                UploadStatistics.StatusText = "Cancelled";
            }
            else
            {
                AddMessage("The batch file processing is complete.");
                UploadStatistics.StatusText = "Finished";
            }
        }

        /// <summary>
        /// Body of every parallel action. Each pass checks for cancellation, takes the next line
        /// from the shared accessor, parses it with the configured separator, translates it through
        /// the column mappings and uploads it. It then updates at most one statistics bucket and
        /// queues a message. Both end-of-file tests are needed, because another loop can take the
        /// last line between NotEndOfFile and GetNextLineRecord.
        /// </summary>
        private void ProcessLine(ConcurrentFileAccessor fileAccessor, ConcurrentUploadStatistics statisticsAccessor)
        {
            while (fileAccessor.NotEndOfFile)
            {
                // Checked only before taking a line, so a line already taken is always finished
                // and counted; cancelling waits for the uploads in flight.
                if (backgroundWorker1.CancellationPending)
                {
                    break;
                }

                FileLineRecord fileLineRecord = fileAccessor.GetNextLineRecord();
                if (fileLineRecord.IsEndOfFile)
                    break;

                int lineNumber = fileLineRecord.LineNumberInFile;
                string line = fileLineRecord.LineText;

                var columns = new List<string>(CsvLineToColumnsParser.ParseCsvLineIntoColumns(line, WizardState.ColumnSeparatorSafe));
                TranslatedLine translatedLine = CsvLineTranslator.TranslateLine(lineNumber, columns, WizardState.ColumnMappings);
                eUploadResult uploadResult = UploadSltdRecord(translatedLine);
                // Incremented for every attempted line, failed or not, so the rate shown counts
                // lines handled, not successes.
                this.TheRateCounter.Increment();

                switch (uploadResult)
                {
                    case eUploadResult.CreateWasSuccessful:
                        statisticsAccessor.IncrementSuccessfulCreates();
                        // With a debugger attached, the managed thread id is added, which shows
                        // how lines spread across the parallel loops.
                        if (Debugger.IsAttached)
                        {
                            AddMessageFormat("Successfully created SLTD record for line {0} on thread {1}", lineNumber, Thread.CurrentThread.ManagedThreadId);
                        }
                        else
                        {
                            AddMessageFormat("Successfully created SLTD record for line {0}", lineNumber);
                        }
                        break;
                    case eUploadResult.UpdateWasSuccessful:
                        statisticsAccessor.IncrementSuccessfulUpdates();
                        if (Debugger.IsAttached)
                        {
                            AddMessageFormat("Successfully updated SLTD record for line {0} on thread {1}", lineNumber, Thread.CurrentThread.ManagedThreadId);
                        }
                        else
                        {
                            AddMessageFormat("Successfully updated SLTD record for line {0}", lineNumber);
                        }
                        break;
                    case eUploadResult.TranslationFailed:
                        statisticsAccessor.IncrementFailedTranslations();
                        AddMessageFormat("Failed to translate line {0}", lineNumber);
                        // The raw line is saved, not its translation, so the errored-lines file
                        // holds lines in the input format.
                        AddRawFileLineToErroredOutLinesFile(line);
                        break;
                    case eUploadResult.CreateError:
                        statisticsAccessor.IncrementFailedCreates();
                        AddMessageFormat("Failed to create SLTD record for line {0}", lineNumber);
                        AddRawFileLineToErroredOutLinesFile(line);
                        break;
                    case eUploadResult.UpdateError:
                        statisticsAccessor.IncrementFailedUpdates();
                        AddMessageFormat("Failed to update SLTD record for line {0}", lineNumber);
                        AddRawFileLineToErroredOutLinesFile(line);
                        break;
                    case eUploadResult.GeneralError:
                        statisticsAccessor.IncrementGeneralError();
                        AddMessageFormat("Failed to process line {0}", lineNumber);
                        AddRawFileLineToErroredOutLinesFile(line);
                        break;
                    // These results touch no counter, though the rate counter has already counted
                    // the line.
                    case eUploadResult.Unknown:
                    case eUploadResult.HeaderLine:
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Serializes appends from the parallel loops to the single errored-lines saver; its
        /// FilePath is stored in WizardState by SaveBatchFileStatisticsToArchive.
        /// </summary>
        private object _erroredOutLinesLocker = new object();
        private ErroredOutLinesSaver TheErroredOutLinesSaver = new ErroredOutLinesSaver("SLTD");

        private void AddRawFileLineToErroredOutLinesFile(string fileLine)
        {
            lock (_erroredOutLinesLocker)
            {
                TheErroredOutLinesSaver.Append(fileLine);
            }
        }

        // WISDM SLTD:  Finalize
        private bool RunWisdmSltdFinalizeInit()
        {
            // Returns true on NO_ERROR. A thrown exception becomes a message and false; this
            // includes the one raised when the helper returns null and ResultCode is read. Any
            // other result code is written out as messages through
            // AddMessageForEachErrorCondition, and false is returned.
            string exceptionMessage = string.Empty;
            AnswerXml wsAnswer = null;
            try
            {
                wsAnswer = SltdServiceHelper.FinalizeInit(HelperFunctions.GetIpsgServiceSettings(), true);
                if (wsAnswer.ResultCode == Result.NO_ERROR)
                    return true;
            }
            catch (Exception ex)
            {
                exceptionMessage = ex.Message;
            }
            if (exceptionMessage.NotNullOrEmpty())
            {
                AddMessage(exceptionMessage);
                return false;
            }
            if (wsAnswer != null && wsAnswer.ResultCode != Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(wsAnswer);
                return false;
            }
            return true;
        }

        // WISDM SLTD:  Startinit.
        private bool RunWisdmSltdStartInit()
        {
            // Same flow as RunWisdmSltdFinalizeInit but with StartInit; DoWork stops before
            // opening the file when this returns false.
            string exceptionMessage = string.Empty;
            AnswerXml wsAnswer = null;
            try
            {
                wsAnswer = SltdServiceHelper.StartInit(HelperFunctions.GetIpsgServiceSettings(), true);
                if (wsAnswer.ResultCode == Result.NO_ERROR)
                    return true;
            }
            catch (Exception ex)
            {
                exceptionMessage = ex.Message;
            }
            if (exceptionMessage.NotNullOrEmpty())
            {
                AddMessage(exceptionMessage);
                return false;
            }
            if (wsAnswer != null && wsAnswer.ResultCode != Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(wsAnswer);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tries a create first. If the service reports the record already exists, it finds and
        /// updates it instead. If the update fails and its answer carries the code tested by
        /// IsWisdmErrorForTheftTypeChange, it deletes the found record and creates it again. A null
        /// translation counts as a failed translation, not as an upload error.
        /// </summary>
        private eUploadResult UploadSltdRecord(TranslatedLine translatedLine)
        {
            if (translatedLine == null)
            {
                return eUploadResult.TranslationFailed;
            }

            // GetTranslatedValueForColumn gives null for any field name absent from the
            // translation, so such fields go to the service as null.
            SltdRecordParameter sltdRecord = BuildSltdRecordFrom(translatedLine);

            string exceptionMessage = string.Empty;
            CreateOrUpdateSltdRecordAnswer createWsAnswer = null;
            CreateOrUpdateSltdRecordAnswer updateWsAnswer = null;
            try
            {
                // One settings object serves every call for this line, including the delete and
                // re-create.
                IpsgServiceSettings settings = HelperFunctions.GetIpsgServiceSettings();
                createWsAnswer = SltdServiceHelper.CreateSLTDRecord(settings, sltdRecord, true);

                // A null create answer ends the line as CreateError without trying an update.
                if (createWsAnswer == null)
                    return eUploadResult.CreateError;

                // WRITE TO LOG FILE
                if (createWsAnswer.ResultCode == Result.NO_ERROR)
                {
                    // Only successful creates and updates are archived. Failures reach the
                    // errored-lines file through the caller instead.
                    WisdmSltdOperationsArchiveHelper.ArchiveCreateOrUpdateSltdRecord(sltdRecord, createWsAnswer);
                    return eUploadResult.CreateWasSuccessful;
                }

                // Any other failed create leaves the try block and reaches the CreateError branch
                // below.
                if (IndicatesSltdRecordAlreadyExists(createWsAnswer))
                {
                    SearchDocumentAnswer foundRecord = null;
                    // The search fills foundRecord, which is used only by the delete-and-recreate
                    // path.
                    updateWsAnswer = SltdServiceHelper.FindAndUpdateSltdRecord(settings, sltdRecord, out foundRecord, true);
                    if (updateWsAnswer == null)
                    {
                        return eUploadResult.UpdateError;
                    }
                    if (updateWsAnswer.ResultCode == Result.NO_ERROR)
                    {
                        WisdmSltdOperationsArchiveHelper.ArchiveCreateOrUpdateSltdRecord(sltdRecord, updateWsAnswer);
                        return eUploadResult.UpdateWasSuccessful;
                    }
                    // The theft type can not change: the update answer carries that error.
                    if (IsWisdmErrorForTheftTypeChange(updateWsAnswer))
                    {
                        // Null or empty here skips the delete and ends the line as UpdateError.
                        string wisdmRecordDocItemId = GetWisdmRecordDocItemIdFromSearchAnswer(foundRecord);
                        if (wisdmRecordDocItemId.NotNullOrEmpty())
                        {
                            // A failed delete or a failed re-create both fall through to
                            // UpdateError below.
                            CreateOrUpdateSltdRecordAnswer deleteAnswer = SltdServiceHelper.DeleteSltdRecord(settings, wisdmRecordDocItemId, true);
                            if (deleteAnswer != null && deleteAnswer.ResultCode == Result.NO_ERROR)
                            {
                                // No item id of the record just deleted goes with the new create.
                                sltdRecord.DocumentItemId = "";
                                CreateOrUpdateSltdRecordAnswer answer = SltdServiceHelper.CreateSLTDRecord(settings, sltdRecord, true);
                                if (answer != null && answer.ResultCode == Result.NO_ERROR)
                                {
                                    WisdmSltdOperationsArchiveHelper.ArchiveCreateOrUpdateSltdRecord(sltdRecord, answer);
                                    // A delete followed by a re-create still counts as an update
                                    // in the statistics.
                                    return eUploadResult.UpdateWasSuccessful;
                                }
                            }
                        }
                        return eUploadResult.UpdateError;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any service or archive call becomes GeneralError with its
                // message queued. An exception with an empty message falls through to the checks
                // below instead.
                exceptionMessage = ex.Message;
            }

            if (exceptionMessage.NotNullOrEmpty())
            {
                AddMessageFormat("Error on line {0}; {1}", translatedLine.LineNumber, exceptionMessage);
                return eUploadResult.GeneralError;
            }
            else if (updateWsAnswer != null && updateWsAnswer.ResultCode != Result.NO_ERROR)
            {
                // Reached when the update failed without the code that
                // IsWisdmErrorForTheftTypeChange tests.
                return eUploadResult.UpdateError;
            }
            else if (createWsAnswer != null && createWsAnswer.ResultCode != Result.NO_ERROR)
            {
                // Reached when the create failed for a reason other than an existing record.
                return eUploadResult.CreateError;
            }
            else
            {
                // Reached when no answer shows an error, for example when the create call itself
                // throws an exception with an empty message.
                return eUploadResult.Unknown;
            }
        }

        /// <summary>
        /// Reads search[0].origin[0].document[0].item_id, and only a NO_ERROR answer with a
        /// non-empty search array gets that far. An empty or null origin or document array throws
        /// inside the try; the exception is logged and null is returned. NO_ANSWER and every other
        /// code give null.
        /// </summary>
        protected string GetWisdmRecordDocItemIdFromSearchAnswer(SearchDocumentAnswer searchResult)
        {

            if (searchResult == null)
            {
                return null;
            }
            if (searchResult.ResultCode == Result.NO_ANSWER)
            {
                return null;
            }
            else if (searchResult.ResultCode == Result.NO_ERROR)
            {
                if (searchResult.SearchResults == null)
                {
                    return null;
                }
                if (searchResult.SearchResults.search == null || searchResult.SearchResults.search.Length == 0)
                {
                    return null;
                }
                try
                {
                    return searchResult.SearchResults.search[0].origin[0].document[0].item_id;
                }
                catch (Exception ex)
                {
                    Logger.WriteException(ex);
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Checks for error 209 only; HasErrorInfosRecordWithCode decides when it counts as found.
        /// </summary>
        private bool IsWisdmErrorForTheftTypeChange(CreateOrUpdateSltdRecordAnswer wsAnswer)
        {
            return HasErrorInfosRecordWithCode(wsAnswer, 209);
        }

        /// <summary>
        /// True only for an OTHER_ERROR_CODE answer whose error infos hold an item with err equal
        /// to errorCode; every info and every i item is searched. If reading the answer throws, for
        /// example on a null answer, the exception is logged and false is returned.
        /// </summary>
        private bool HasErrorInfosRecordWithCode(AnswerXml wsAnswer, int errorCode)
        {
            try
            {
                if (wsAnswer.ResultCode == Result.OTHER_ERROR_CODE && wsAnswer.HasErrorInfos())
                {
                    foreach (infosInfo errorCodeAndMessage in wsAnswer.ErrorInfos.info)
                    {
                        foreach (infosInfoI errorAndMessage in errorCodeAndMessage.i)
                        {
                            if (errorAndMessage.err == errorCode)
                                return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }
            return false;
        }

        /// <summary>
        /// Same messages as the overload below, except that each result-code and error-info message
        /// is prefixed with the line number.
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
                string wsResultCode = Enum.GetName(answer.ResultCode.GetType(), answer.ResultCode);
                if (answer.ResultCode == Result.OTHER_ERROR_CODE)
                {
                    AddMessageFormat("Error on line {0}: Returned a result-code of '{1}', and Other-error-code of '{2}'", lineNumber, wsResultCode, answer.ResultOtherCode);
                }
                else
                {
                    AddMessageFormat("Error on line {0}: Returned a result-code of '{1}'", lineNumber, wsResultCode);
                }
                if (answer.ErrorInfos != null && answer.ErrorInfos.info != null && answer.ErrorInfos.info.Length > 0)
                {
                    foreach (infosInfo info in answer.ErrorInfos.info)
                    {
                        foreach (infosInfoI errorAndMessage in info.i)
                        {
                            AddMessageFormat("Error on line {0}: Context '{1}': Message '{2}'", lineNumber, info.@for, errorAndMessage.Value);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Queues the answer's ErrorMessage, then the result code name (plus ResultOtherCode for
        /// OTHER_ERROR_CODE), then one message per error info item with its context. An exception
        /// while reading the answer is swallowed: messages already queued stay, and the rest are
        /// dropped.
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
                // Enum.GetName returns the member name, such as "OTHER_ERROR_CODE". A value with
                // no named member gives null, which prints as empty in the message.
                string wsResultCode = Enum.GetName(answer.ResultCode.GetType(), answer.ResultCode);
                if (answer.ResultCode == Result.OTHER_ERROR_CODE)
                {
                    AddMessageFormat("Returned a result-code of '{0}', and Other-error-code of '{1}'", wsResultCode, answer.ResultOtherCode);
                }
                else
                {
                    AddMessageFormat("Returned a result-code of '{0}'", wsResultCode);
                }
                if (answer.ErrorInfos != null && answer.ErrorInfos.info != null && answer.ErrorInfos.info.Length > 0)
                {
                    foreach (infosInfo info in answer.ErrorInfos.info)
                    {
                        foreach (infosInfoI errorAndMessage in info.i)
                        {
                            AddMessageFormat("Error: Context '{0}': Message '{1}'", info.@for, errorAndMessage.Value);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True only when an info entry for "SLTDItem" holds an item with err 103 whose text
        /// contains "is already searchable". All three must match, so a 103 with other text, or in
        /// another context, is handled as a plain create failure.
        /// </summary>
        private static bool IndicatesSltdRecordAlreadyExists(CreateOrUpdateSltdRecordAnswer answer)
        {
            if (answer == null)
            {
                return false;
            }
            if (answer.ErrorInfos?.info != null)
            {
                foreach (infosInfo info in answer.ErrorInfos.info)
                {
                    if (info.@for == "SLTDItem")
                    {
                        foreach (infosInfoI errorAndMessage in info.i)
                        {
                            if (errorAndMessage.err == 103)
                            {
                                if (errorAndMessage.Value.Contains("is already searchable"))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Each field takes the translated column with the identical name. The comparison is an
        /// ordinal, case-sensitive string ==, so mapping names must match exactly.
        /// </summary>
        private static SltdRecordParameter BuildSltdRecordFrom(TranslatedLine translatedLine)
        {
            SltdRecordParameter record = new SltdRecordParameter()
            {
                DateOfIssuance  = GetTranslatedValueForColumn(translatedLine, "DateOfIssuance"),
                DocumentNR      = GetTranslatedValueForColumn(translatedLine, "DocumentNR"),
                DocumentTypeId  = GetTranslatedValueForColumn(translatedLine, "DocumentTypeId"),
                ExpiryDate      = GetTranslatedValueForColumn(translatedLine, "ExpiryDate"),
                NationalReference = GetTranslatedValueForColumn(translatedLine, "NationalReference"),
                OfficeReference = GetTranslatedValueForColumn(translatedLine, "OfficeReference"),
                TheftAddInfo    = GetTranslatedValueForColumn(translatedLine, "TheftAddInfo"),
                TheftCountryId  = GetTranslatedValueForColumn(translatedLine, "TheftCountryId"),
                TheftDate       = GetTranslatedValueForColumn(translatedLine, "TheftDate"),
                TheftTypeId     = GetTranslatedValueForColumn(translatedLine, "TheftTypeId")
            };
            return record;
        }

        /// <summary>
        /// Returns the TranslatedValue of the first column whose name matches. It gives null when
        /// none matches, and empty when the line is null or the name empty. Example: a line with
        /// only DocumentNR and TheftDate, asked for ExpiryDate, gives null.
        /// </summary>
        private static string GetTranslatedValueForColumn(TranslatedLine translatedLine, string columnName)
        {
            if (translatedLine == null || columnName.IsNullOrEmpty())
            {
                return string.Empty;
            }
            return translatedLine.Columns.Where(c => c.ColumnName == columnName).Select(c => c.TranslatedValue).Take(1).FirstOrDefault();
        }

        /// <summary>
        /// Runs on each 1000 ms tick of timer_UpdateDurration; the text itself comes from
        /// BatchFileSettings.DoBuildDurrationMessage.
        /// </summary>
        private void CalculateDurration()
        {
            if (StartedTime.HasValue)
            {
                TimeSpan durration = DateTime.Now - StartedTime.Value;
                textBox_Durration.Text = BatchFileSettings.DoBuildDurrationMessage(durration);
            }
            else
            {
                textBox_Durration.Text = string.Empty;
            }
        }

        /// <summary>
        /// Incremented by every parallel loop and read by CalculateTimeRemaining on the UI thread.
        /// </summary>
        private RateCounter TheRateCounter = new RateCounter();

        /// <summary>
        /// Prefers the per-second rate and falls back to per-minute; both use integer division of
        /// WizardState.LinesRemaining. Example: 1200 lines at 4 per second give 300 s, shown as "5
        /// minutes, 0 seconds". At 0 per second but 30 per minute, 1200 / 30 gives 40 minutes. At
        /// 10 per second, 5 lines give 0 and an empty box.
        /// </summary>
        private void CalculateTimeRemaining()
        {
            int ratePerSecond = TheRateCounter.GetAverageRatePerSecond();
            int ratePerMinute = TheRateCounter.GetRatePerMinute();
            if (ratePerSecond > 0)
            {
                textBox_Rate.Text = string.Format("{0} / second", ratePerSecond);
            }
            else
            {
                if (ratePerMinute > 0)
                {
                    textBox_Rate.Text = string.Format("{0} / minute", ratePerMinute);
                }
                else
                {
                    textBox_Rate.Text = "";
                }
            }
            TimeSpan remainingTime = TimeSpan.Zero;
            if (ratePerSecond > 0)
            {
                int secondsRemaining = WizardState.LinesRemaining / ratePerSecond;
                remainingTime = TimeSpan.FromSeconds(secondsRemaining);
            }
            else if (ratePerMinute > 0)
            {
                int minutesRemaining = WizardState.LinesRemaining / ratePerMinute;
                remainingTime = TimeSpan.FromMinutes(minutesRemaining);
            }
            // TotalHours is truncated, not wrapped at a day. Example: 4000 lines at 1 per second
            // give 1 h 6 min 40 s, shown as "1 hours, 6 minutes", and 26 hours show as 26.
            if (remainingTime.TotalHours >= 1)
            {
                textBox_TimeRemaining.Text = string.Format("{0} hours, {1} minutes", (int)remainingTime.TotalHours, remainingTime.Minutes);
            }
            else if (remainingTime.Minutes > 0)
            {
                textBox_TimeRemaining.Text = string.Format("{0} minutes, {1} seconds", remainingTime.Minutes, remainingTime.Seconds);
            }
            else if (remainingTime.Seconds > 0)
            {
                textBox_TimeRemaining.Text = string.Format("{0} seconds", remainingTime.Seconds);

            }
            else
            {
                textBox_TimeRemaining.Text = "";
            }
        }

        /// <summary>
        /// Fills the boxes from WizardState. "N0" prints a count such as 5104 with the current
        /// culture's group separator and no decimals. Called from a non-UI thread, it does nothing.
        /// </summary>
        private void UpdateStatisticsControls()
        {
            if (this.InvokeRequired)
                return;
            this.textBox_TotalLines.Text = WizardState.LinesCount.ToString("N0");
            this.textBox_FailedLines.Text = WizardState.LinesFailed.ToString("N0");
            this.textBox_ProcessedLines.Text = WizardState.LinesProcessed.ToString("N0");
            this.textBox_SuccessesLines.Text = WizardState.LinesSuccessful.ToString("N0");
            this.textBox_RemainingLines.Text = WizardState.LinesRemaining.ToString("N0");
            this.textBox_CreatesNumber.Text = WizardState.NumberOfCreates.ToString("N0");
            this.textBox_UpdatesNumber.Text = WizardState.NumberOfUpdates.ToString("N0");
        }

        /// <summary>
        /// Same boxes filled from a statistics snapshot; here RemainingLines comes from the
        /// snapshot, not from WizardState.
        /// </summary>
        private void UpdateStatisticsControls(UploadStatistics statistics)
        {
            if (this.InvokeRequired)
                return;
            this.textBox_TotalLines.Text = statistics.LinesTotal.ToString("N0");
            this.textBox_FailedLines.Text = statistics.LinesFailed.ToString("N0");
            this.textBox_ProcessedLines.Text = statistics.LinesProcessed.ToString("N0");
            this.textBox_SuccessesLines.Text = statistics.LinesSuccessful.ToString("N0");
            this.textBox_RemainingLines.Text = statistics.RemainingLines.ToString("N0");
            this.textBox_CreatesNumber.Text = statistics.NumberOfCreates.ToString("N0");
            this.textBox_UpdatesNumber.Text = statistics.NumberOfUpdates.ToString("N0");
        }

        /// <summary>
        /// Raised on the UI thread after DoWork returns or throws. The timers stop first so no tick
        /// runs against the final state. Then messages are flushed, the operations archive is
        /// saved, and final counts are copied into WizardState and shown. Last, the times and
        /// cancel flag are recorded and the parent wizard is told the upload finished.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            timer_UpdateDurration.Stop();
            timer_ShowProgress.Stop();
            timer_MessageLogSave.Stop();
            timer_SaveBatchStatistics.Stop();
            // DoWork threw, for example on a batch file that can not be read.
            if (e.Error != null)
            {
                AddMessageFormat("The batch file processing failed: {0}", e.Error.Message);
                UploadStatistics.StatusText = "Failed";
            }
            // Last drain of the backlog: with the message timer stopped, anything queued after its
            // final tick appears only through this call.
            ProcessMessagesBacklog();
            // The bar is reset and disabled, so it no longer shows how far the run got.
            progressBar_Uploading.Value = 0;
            progressBar_Uploading.Enabled = false;
            WisdmOperationsArchive.SaveToFile();

            if (e.Cancelled)
            {
                if (TheParentWizard != null)
                    TheParentWizard.OnCancelled();
            }

            // Stop updating messages to the screen:
            IsUploadRunning = false;

            // Read the final statistics:
            UploadStatistics batchUploadStatistics = UploadStatistics.FetchStatistics();
            if (batchUploadStatistics != null)
            {
                WizardState.LinesFailed = batchUploadStatistics.LinesFailed;
                WizardState.LinesProcessed = batchUploadStatistics.LinesProcessed;
                WizardState.LinesSuccessful = batchUploadStatistics.LinesSuccessful;
                WizardState.NumberOfCreates = batchUploadStatistics.NumberOfCreates;
                WizardState.NumberOfFailedCreates = batchUploadStatistics.NumberOfFailedCreates;
                WizardState.NumberOfFailedOther = batchUploadStatistics.NumberOfFailedOther;
                WizardState.NumberOfFailedTranslations = batchUploadStatistics.NumberOfFailedTranslations;
                WizardState.NumberOfFailedUpdates = batchUploadStatistics.NumberOfFailedUpdates;
                WizardState.NumberOfUpdates = batchUploadStatistics.NumberOfUpdates;

                UpdateStatisticsControls(batchUploadStatistics);
            }

            // StartedTime is always set by OnLoad before the worker starts.
            WizardState.StartTime = StartedTime.Value;
            WizardState.FinishedTime = DateTime.Now;
            WizardState.AddSessionDuration(StartedTime.Value, DateTime.Now);
            WizardState.WasCancelled = e.Cancelled;
            if (TheParentWizard != null)
                TheParentWizard.OnUploadingFinished(); // enables the finish button:
            // StatusText now holds the worker's final status, or "Failed" when DoWork threw.
            textBox_Status.Text = UploadStatistics.StatusText;
            ScrollLastMessageIntoView();

            // The statistics timer is already stopped, so save the final state here:
            SaveBatchFileStatisticsToArchive();
        }

        /// <summary>
        /// Copies the latest counters and both output file paths into WizardState. It writes the
        /// archive only when saveAlways is set or WizardState reports a change, and it clears the
        /// flag afterwards, so the 1000 ms timer stores again only after something changed. It is
        /// called from the worker at start, from the timer, from RunWorkerCompleted and from
        /// UpdateStateBeforeClose.
        /// </summary>
        private void SaveBatchFileStatisticsToArchive(bool saveAlways = false)
        {
            var batchUploadStatistics = UploadStatistics.FetchStatistics();
            if (batchUploadStatistics != null)
            {
                WizardState.LinesFailed = batchUploadStatistics.LinesFailed;
                WizardState.LinesProcessed = batchUploadStatistics.LinesProcessed;
                WizardState.LinesSuccessful = batchUploadStatistics.LinesSuccessful;
                WizardState.NumberOfCreates = batchUploadStatistics.NumberOfCreates;
                WizardState.NumberOfFailedCreates = batchUploadStatistics.NumberOfFailedCreates;
                WizardState.NumberOfFailedOther = batchUploadStatistics.NumberOfFailedOther;
                WizardState.NumberOfFailedTranslations = batchUploadStatistics.NumberOfFailedTranslations;
                WizardState.NumberOfFailedUpdates = batchUploadStatistics.NumberOfFailedUpdates;
                WizardState.NumberOfUpdates = batchUploadStatistics.NumberOfUpdates;
            }
            WizardState.ErroredOutLinesFilePath = TheErroredOutLinesSaver.FilePath;
            WizardState.LoggedMessagesFilePath = LoggedMessagesFile.FilePath;
            if (saveAlways || WizardState.WasModified())
            {
                BatchFileSettingsArchiveAccessor.StoreRecord(WizardState);
                WizardState.ClearModifiedFlag();
            }
        }

        /// <summary>
        /// The backlog is filled from any thread and drained on the UI thread; every access to it
        /// takes this lock.
        /// </summary>
        private object lockMessageBacklog = new object();
        private List<string> MessagesBacklog = new List<string>();
        private LoggedMessagesFileSaver LoggedMessagesFile = new LoggedMessagesFileSaver("SltdBatchUpload");

        /// <summary>
        /// Formats before taking the lock. Unlike AddMessage, it queues empty results and never
        /// sets the current-message box.
        /// </summary>
        private void AddMessageFormat(string formatMsg, params object[] args)
        {
            var msg = StringFormatSafe(formatMsg, args);
            lock (lockMessageBacklog)
            {
                MessagesBacklog.Add(msg);
            }
        }

        private void AddMessage(string msg)
        {
            // Drops null or empty text, so an exception or answer without a message adds nothing.
            if (msg.IsNullOrEmpty())
                return;
            DoAddMessage2(msg);
        }

        /// <summary>
        /// Sets the current-message box directly only when already on the UI thread. From a worker
        /// it only queues, and the box catches up when the backlog is drained. Errors are logged
        /// rather than thrown, so queuing a message cannot fail an upload line.
        /// </summary>
        private void DoAddMessage2(string msg)
        {
            try
            {
                if (msg.IsNullOrEmpty())
                    return;
                if (!this.InvokeRequired)
                    textBox_Current_Message.Text = msg;
                lock (lockMessageBacklog)
                {
                    MessagesBacklog.Add(msg);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }
        }

        /// <summary>
        /// Copies and clears the backlog under the lock, then appends to the file and list view
        /// after releasing it, so workers adding messages wait only for the copy. Example: 37
        /// queued messages are written to the log file, added as 37 rows, and the 37th becomes the
        /// current message. It does nothing off the UI thread.
        /// </summary>
        private void ProcessMessagesBacklog()
        {
            if (this.InvokeRequired)
                return;
            List<string> processLogMessages = null;
            lock (lockMessageBacklog)
            {
                if (MessagesBacklog.Count > 0)
                {
                    processLogMessages = new List<string>(MessagesBacklog);
                    MessagesBacklog.Clear();
                }
            }
            if (processLogMessages != null && processLogMessages.Count > 0)
            {
                LoggedMessagesFile.Append(processLogMessages);
                AddMessagesToMessagesListView(processLogMessages);
                textBox_Current_Message.Text = processLogMessages.Last();
            }
        }

        private void AddMessagesToMessagesListView(List<string> messages, eLogMessageStatus operationStatus = eLogMessageStatus.Success)
        {
            if (messages == null || messages.Count <= 0)
                return;
            // BeginUpdate and EndUpdate batch the inserts so the list repaints once per drain
            // rather than once per message.
            listView_MessagesLog.BeginUpdate();
            foreach (string msg in messages)
            {
                listView_MessagesLog.Items.Add(msg);
            }
            listView_MessagesLog.EndUpdate();
        }

        private void AddMessageToMessagesListView(string msg, eLogMessageStatus operationStatus = eLogMessageStatus.Success)
        {
            ListViewItem newMessage = new ListViewItem();
            newMessage.SubItems[0].Text = msg;
            listView_MessagesLog.Items.Add(newMessage);
        }


        /// <summary>
        /// Example: "line {0}: {1}" with one argument throws FormatException. The exception is
        /// logged and the unformatted text is returned, so the message is still queued.
        /// </summary>
        private string StringFormatSafe(string formatMsg, params object[] args)
        {
            try
            {
                return string.Format(formatMsg, args);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }
            return formatMsg;
        }

        /// <summary>
        /// Seeds the shared statistics from WizardState. A resumed run continues its earlier
        /// counts, while a restart, zeroed by ResetStatisticsOnRestart, begins at zero.
        /// </summary>
        private void InitializeStatistics()
        {
            UploadStatistics batchUploadStatistics = new UploadStatistics()
            {
                LinesFailed = WizardState.LinesFailed,
                LinesProcessed = WizardState.LinesProcessed,
                LinesSuccessful = WizardState.LinesSuccessful,
                LinesTotal = WizardState.LinesCount,
                NumberOfCreates = WizardState.NumberOfCreates,
                NumberOfFailedCreates = WizardState.NumberOfFailedCreates,
                NumberOfFailedOther = WizardState.NumberOfFailedOther,
                NumberOfFailedTranslations = WizardState.NumberOfFailedTranslations,
                NumberOfFailedUpdates = WizardState.NumberOfFailedUpdates,
                NumberOfUpdates = WizardState.NumberOfUpdates
            };
            UploadStatistics.Initialize(batchUploadStatistics);
        }

        private void timer_UpdateDurration_Tick(object sender, EventArgs e)
        {
            // Not gated by IsUploadRunning, so the duration includes any StartInit time.
            CalculateDurration();
        }

        /// <summary>
        /// Every 500 ms while the upload runs, this copies a statistics snapshot into WizardState
        /// and refreshes the boxes, bar and status, then the rate and time estimate. WizardState
        /// lags the workers by up to one tick, and that lagged state is what the 1000 ms archive
        /// timer stores.
        /// </summary>
        private void timer_ShowProgress_Tick(object sender, EventArgs e)
        {
            if (!this.IsUploadRunning)
                return;

            UploadStatistics batchUploadStatistics = UploadStatistics.FetchStatistics();
            if (batchUploadStatistics != null)
            {
                WizardState.LinesFailed = batchUploadStatistics.LinesFailed;
                WizardState.LinesProcessed = batchUploadStatistics.LinesProcessed;
                WizardState.LinesSuccessful = batchUploadStatistics.LinesSuccessful;
                WizardState.NumberOfCreates = batchUploadStatistics.NumberOfCreates;
                WizardState.NumberOfFailedCreates = batchUploadStatistics.NumberOfFailedCreates;
                WizardState.NumberOfFailedOther = batchUploadStatistics.NumberOfFailedOther;
                WizardState.NumberOfFailedTranslations = batchUploadStatistics.NumberOfFailedTranslations;
                WizardState.NumberOfFailedUpdates = batchUploadStatistics.NumberOfFailedUpdates;
                WizardState.NumberOfUpdates = batchUploadStatistics.NumberOfUpdates;

                UpdateStatisticsControls(batchUploadStatistics);

                SafelyUpdateProgress(batchUploadStatistics);
                this.textBox_Status.Text = UploadStatistics.StatusText;
            }
            CalculateTimeRemaining();
        }

        /// <summary>
        /// ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum. The
        /// exception is swallowed and the bar keeps its old value, for example when LinesProcessed
        /// passes the Maximum taken from LinesCount.
        /// </summary>
        private void SafelyUpdateProgress(UploadStatistics statistics)
        {
            try
            {
                this.progressBar_Uploading.Value = statistics.LinesProcessed;
            }
            catch (Exception)
            {
            }
        }

        private void ScrollLastMessageIntoView()
        {
            if (this.InvokeRequired)
                return;
            if (listView_MessagesLog.Items.Count > 0)
            {
                int index = listView_MessagesLog.Items.Count - 1;
                if (index < 0)
                {
                    index = 0;
                }
                ListViewItem item = listView_MessagesLog.Items[index];
                // Setting TopItem scrolls the list so the newest message is the first row shown.
                listView_MessagesLog.TopItem = item;
            }
        }

        public override void UpdateStateBeforeClose()
        {
            base.UpdateStateBeforeClose();
            // Saves after the base handling, so the archive holds the counters as of closing, even
            // if the worker is still running.
            SaveBatchFileStatisticsToArchive();
        }

        private void timer_MessageLogSave_Tick(object sender, EventArgs e)
        {
            // Each 1000 ms tick flushes queued messages to the log file and the list view.
            ProcessMessagesBacklog();
        }

        private void timer_SaveBatchStatistics_Tick(object sender, EventArgs e)
        {
            // Each 1000 ms tick stores WizardState, which is written only when it changed since
            // the last store.
            SaveBatchFileStatisticsToArchive();
        }

        /// <summary>
        /// Values run from 0 to 7 in declaration order. ProcessLine switches on them, and Unknown
        /// and HeaderLine count in no statistic.
        /// </summary>
        private enum eUploadResult
        {
            Unknown = 0,
            HeaderLine = 1,
            TranslationFailed,
            CreateWasSuccessful,
            CreateError,
            UpdateWasSuccessful,
            UpdateError,
            GeneralError
        }

        private enum eLogMessageStatus
        {
            Unknown = 0,
            Success,
            Error
        }
    }
}
