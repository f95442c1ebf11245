/*
 * Runs the upload step of the batch-file wizard and shows its progress. OnLoad seeds the shared
 * counters from WizardState, starts four UI timers and a BackgroundWorker. The worker may open a
 * full refresh on the service, skips a header line, then starts several threads that pull lines
 * from one shared file accessor and translate each into an SLTD record. Each record is created, or
 * found and updated if it exists, or deleted and created again when the theft type cannot be
 * changed. Worker threads touch only the concurrent counters, the rate counter and two locked
 * buffers, while the UI timers copy snapshots into the controls, the message list, the log file
 * and the settings archive. RunWorkerCompleted stops the timers, flushes what is left, copies the
 * final counts into WizardState and reports to the parent wizard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VelviRa.Common;
using VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos;
using WebServiceHelper.Wisdm;
using WebServiceHelper.Wisdm.Parameters;
using WebServiceHelper.Wisdm.Results;
using WebServiceHelper.Wisdm.WisdmSltdServiceRef;
using WisdmDesktopAppShared;
using WisdmDesktopAppShared.DAL;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.Utilites;
using WisdmDesktopAppShared.Utilities;
using WismdDesktopAppWF.DAL;

namespace WisdmDesktopAppWF.UploadWizard
{
    public partial class SltdBFUploadProgressPage3 : SltdBFUploadWizardPageBaseControl
    {
        #region Fields

        /// <summary>
        /// Set on the BackgroundWorker thread just before the worker threads start and cleared in
        /// RunWorkerCompleted. timer_ShowProgress_Tick does nothing while it is false.
        /// </summary>
        bool IsUploadRunning;
        /// <summary>
        /// Set in OnLoad before the worker starts. RunWorkerCompleted reads its Value without a
        /// null check and relies on this.
        /// </summary>
        DateTime? StartedTime;

        /// <summary>
        /// The one set of counters that every worker thread increments and that the UI timers read
        /// through FetchStatistics snapshots. InitializeStatistics seeds it from WizardState in
        /// OnLoad.
        /// </summary>
        WisdmDesktopAppShared.DAL.BatchFiles.ConcurrentUploadStatistics UploadStatistics = new WisdmDesktopAppShared.DAL.BatchFiles.ConcurrentUploadStatistics();

        /// <summary>
        /// Serializes appends to TheErroredOutLinesSaver, which all worker threads call through
        /// AddRawFileLineToErroredOutLinesFile.
        /// </summary>
        readonly object _erroredOutLinesLocker = new object();
        /// <summary>
        /// Collects the raw text of every line that failed, so those lines can be run again. Its
        /// FilePath is stored in WizardState by SaveBatchFileStatisticsToArchive.
        /// </summary>
        readonly ErroredOutLinesSaver TheErroredOutLinesSaver = new ErroredOutLinesSaver("SLTD");
        /// <summary>
        /// Incremented once per processed line by the worker threads. It is read on the UI thread
        /// by CalculateTimeRemaining to show the rate and the estimated time left.
        /// </summary>
        readonly RateCounter TheRateCounter = new RateCounter();

        /// <summary>
        /// Guards MessagesBacklog. Workers add to the list under it, and ProcessMessagesBacklog
        /// takes a copy of the list and empties it under the same lock.
        /// </summary>
        readonly object lockMessageBacklog = new object();
        /// <summary>
        /// Messages waiting to be shown. They are queued from any thread and moved to the list view
        /// and the log file only on the UI thread, by the message-log timer and by
        /// RunWorkerCompleted.
        /// </summary>
        List<string> MessagesBacklog = new List<string>();

        /// <summary>
        /// Receives every message that leaves the backlog. Its FilePath is kept in WizardState next
        /// to the errored-out lines file.
        /// </summary>
        readonly LoggedMessagesFileSaver LoggedMessagesFile = new LoggedMessagesFileSaver("SltdBatchUpload");

        #endregion

        #region Constructors

        public SltdBFUploadProgressPage3(BatchFileSettings state, WisdmDesktopAppShared.GUI.IParentWizard parentWizard)
            : base(state, parentWizard)
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when the wizard asks to cancel. It returns true, so the wizard may close, only
        /// when no upload is running. While an upload runs it always returns false: either the user
        /// declined, or cancellation has started and the page must wait for RunWorkerCompleted.
        /// </summary>
        public override bool HandleCancel()
        {
            // IsBusy stays true until RunWorkerCompleted has been raised, so the prompt also
            // appears while the run is winding down.
            if (backgroundWorker1.IsBusy)
            {
                string msg = "Are you sure you want to stop this upload operation before it is complete?";
                if (MessageBox.Show(Parent, msg, MessageBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Sets both the text box and the shared status at once, so the next progress
                    // tick does not overwrite the text with "Uploading...".
                    textBox_Status.Text = UploadStatistics.StatusText = "Cancelling...";
                    // Cancelling the token makes each worker thread leave its loop before it reads
                    // its next line. A line already being uploaded still finishes.
                    cancellationTokenSource.Cancel();

                    // CancelAsync sets CancellationPending. DoWork checks it after the threads
                    // finish to set e.Cancel, to skip the full-refresh finalize and to suppress
                    // the unread-file error.
                    backgroundWorker1.CancelAsync();

                    TheParentWizard?.OnCancelling();
                    // The page stays open. RunWorkerCompleted later calls OnCancelled once the
                    // workers have stopped.
                    return false;
                }
                else
                {
                    // Declining the prompt leaves the upload running and keeps the wizard open.
                    return false;
                }
            }
            // No upload is running, so cancelling is allowed straight away.
            return true;
        }

        /// <summary>
        /// Starts the upload as soon as the page loads. The order matters: counters are reset and
        /// seeded before the timers can read them, and the timers are running before the worker
        /// starts producing data.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            textBox_FilePath.Text = WizardState.FilePath;

            listView_MessagesLog.Items.Clear();

            // Must run before InitializeStatistics, or a restarted resume would seed the
            // concurrent counters with the previous run's totals.
            ResetStatisticsOnRestart();

            UpdateStatisticsControls();
            // Copies the WizardState counters into UploadStatistics. A resumed run therefore
            // continues from its stored totals instead of from zero.
            InitializeStatistics();

            // The duration and the session time recorded in RunWorkerCompleted are measured from
            // this moment, not from when the worker threads start.
            StartedTime = DateTime.Now;
            CalculateTimeRemaining();

            progressBar_Uploading.Maximum = WizardState.LinesCount;
            progressBar_Uploading.Value = WizardState.StartingLineIndex;

            // Intervals from the designer: duration every 1000 ms, progress every 500 ms, message
            // log every 1000 ms, statistics save every 1000 ms.
            timer_UpdateDurration.Start();
            timer_ShowProgress.Start();
            timer_MessageLogSave.Start();
            timer_SaveBatchStatistics.Start();

            // DoWork runs on a thread-pool thread. RunWorkerCompleted comes back on the UI thread,
            // which started the worker here.
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Runs only when a resume restarts the file. It zeros every counter in WizardState; a
        /// resume that continues keeps its counts.
        /// </summary>
        void ResetStatisticsOnRestart()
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
        /// Static, so one source is shared by every instance of this page. DoWork replaces it at
        /// the start of each run, and HandleCancel cancels whichever source is current.
        /// </summary>
        static CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Runs the whole upload off the UI thread and returns only after all worker threads have
        /// finished. An exception thrown here reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // A fresh source for each run, so a token cancelled in an earlier run does not stop
            // the new worker threads.
            cancellationTokenSource = new CancellationTokenSource();

            // A full refresh brackets the upload with StartInit on the service now and
            // FinalizeInit after the last line.
            if (WizardState.IsFullRefresh)
            {
                AddMessage("Starting a 'Full Refresh' of all SLTD records for your NCB in INTERPOL's database.");
                var result = RunWisdmSltdStartInit();
                // If StartInit fails, the method returns before any line is read, and its messages
                // are already in the backlog.
                if (!result) return;
            }

            // Shared by every worker thread. The accessor starts at StartingLineIndex, so a
            // resumed run continues where the last one stopped.
            var fileAccessor = new ConcurrentFileAccessor(WizardState.FilePath, WizardState.StartingLineIndex);

            // Stores the settings once before any line is processed, with the errored-lines and
            // log file paths included.
            SaveBatchFileStatisticsToArchive();

            UploadStatistics.StatusText = "Uploading...";

            // The header is read here on the BackgroundWorker thread before any worker exists, so
            // no worker can receive it as data. It counts as a successful "other" line.
            // A run that continues has skipped (and counted) it already.
            if (WizardState.FirstLineIsHeader && WizardState.StartingLineIndex == 0)
            {
                var fileLine = fileAccessor.GetNextLineRecord();
                var columnsInFile = new List<string>(CsvLineToColumnsParser.ParseCsvLineIntoColumns(fileLine.LineText, WizardState.ColumnSeparatorSafe));
                var columnsCount = columnsInFile.Count;
                AddMessage("Successfully processed column headers in line 1");
                UploadStatistics.IncrementSuccessfulOtherLine();
            }

            // The total comes from WizardState.LinesCount, which was also used for the progress
            // bar Maximum in OnLoad.
            UploadStatistics.SetTotalNumberOfLines(WizardState.LinesCount);

            // The configured limit on threads, with 30 passed as the default. The requested count
            // is clamped to 1..max: 0 becomes 1, and 50 with a limit of 30 becomes 30.
            int max = AppConfigAccessor.GetTopLevelSettingAsInteger("MaximumNumberOfThreads", 30);
            int threads = WizardState.NumberOfThreads;
            if (threads < 1) threads = 1;
            else if (threads > max) threads = max;

            // From here on timer_ShowProgress_Tick copies counters into the controls.
            IsUploadRunning = true;

            AddMessageFormat("Starting processing with {0} threads.", threads);
            // Static and shared, so it is reset before the threads start. Each worker raises it
            // with Interlocked.Increment as it exits.
            threadsCompleteCount = 0;
            for (int i = 0; i < threads; i++)
            {
                // Plain threads, not pool threads. Each gets the same counters, file accessor,
                // page and token, and competes for lines until the file ends or the token is
                // cancelled.
                var newThread = new Thread(ProcessLine2);
                newThread.Start(new ProcessLine2Parameters(UploadStatistics, fileAccessor, this, cancellationTokenSource.Token));
            }

            // Polls every 100 ms until every started thread has counted itself out. Only after
            // that is it safe to read the final counters and the accessor's position.
            while (threadsCompleteCount < threads)
            {
                Thread.Sleep(100);
            }

            // Workers that were not cancelled stop short of the end only when the file could not
            // be read; the run then fails, and a full refresh is not finalized.
            if (fileAccessor.NotEndOfFile && !backgroundWorker1.CancellationPending)
            {
                throw new System.IO.IOException("The batch file could not be read to its end.");
            }

            // With e.Cancel set, RunWorkerCompleted sees e.Cancelled as true and calls OnCancelled
            // on the parent wizard.
            if (backgroundWorker1.CancellationPending)
            {
                e.Cancel = true;
            }

            // FinalizeInit is sent only for a run that was not cancelled. A cancelled full refresh
            // never gets it.
            if (!backgroundWorker1.CancellationPending && WizardState.IsFullRefresh)
            {
                AddMessage("Finishing a 'Full Refresh' of all SLTD records for your NCB in INTERPOL's database.");
                var result = RunWisdmSltdFinalizeInit();
                if (!result)
                {
                    UploadStatistics.StatusText = "Failed";
                    return;
                }
            }

            // Checked after the finalize block, so a cancelled run skips it and ends with the
            // "Cancelled" status.
            if (e.Cancel)
            {
                AddMessage("The operation was cancelled");
                UploadStatistics.StatusText = "Cancelled";
                return;
            }

            AddMessage("The batch file processing is complete.");
            UploadStatistics.StatusText = "Finished";
        }

        /// <summary>
        /// Counts finished worker threads for the wait loop in DoWork. Being static, it is shared
        /// by all instances of the page.
        /// </summary>
        public static int threadsCompleteCount = 0;
        /// <summary>
        /// The body of each worker thread. It is static, so it reaches the page's state, rate
        /// counter and message queue only through parameters.Page. It loops: take a line, parse and
        /// translate it, upload it, then update counters and messages by outcome.
        /// </summary>
        public static void ProcessLine2(object parametersObj)
        {
            ProcessLine2Parameters parameters = (ProcessLine2Parameters)parametersObj;
            ConcurrentFileAccessor fileAccessor = parameters.FileAccessor;
            BatchFileSettings state = parameters.Page.WizardState;
            WisdmDesktopAppShared.DAL.BatchFiles.ConcurrentUploadStatistics statistics = parameters.Statistics;
            // NotEndOfFile is checked before each read. Another thread may still take the last
            // line first, so the record returned below is checked as well.
            while (fileAccessor.NotEndOfFile)
            {
                // The token is checked once per line, so cancellation stops a thread between lines
                // and not in the middle of an upload.
                if (parameters.Token.IsCancellationRequested)
                {
                    break;
                }

                var fileLine = fileAccessor.GetNextLineRecord();
                // No record means the file could not be read.
                if (fileLine == null || fileLine.IsEndOfFile) break;

                var lineNumberInCsvFile = fileLine.LineNumberInFile;
                var rawStringLine = fileLine.LineText;
                List<string> columnsInCsvFile = new List<string>(CsvLineToColumnsParser.ParseCsvLineIntoColumns(rawStringLine, state.ColumnSeparatorSafe));

                TranslatedLine translatedLine = null;
                // A translation that throws is logged and leaves translatedLine null, which
                // UploadSltdRecord reports as TranslationFailed.
                try { translatedLine = CsvLineTranslator.TranslateLine(lineNumberInCsvFile, columnsInCsvFile, state.ColumnMappings); }
                catch (Exception ex) { Logger.WriteException(ex); }
                // Runs the create, update or delete-and-recreate sequence. All the messages for
                // that sequence are queued inside it.
                eUploadResult uploadResult = UploadSltdRecord(translatedLine, parameters);

                // Counted for every processed line, failed or not, so the displayed rate counts
                // lines handled rather than lines uploaded.
                parameters.Page.TheRateCounter.Increment();

                // Every failure case also saves the raw line to the errored-out lines file.
                // Results without a case here, such as Unknown, change no counter and add no
                // message.
                switch (uploadResult)
                {
                    case eUploadResult.CreateWasSuccessful:
                        statistics.IncrementSuccessfulCreates();
                        if (Debugger.IsAttached)
                            parameters.Page.AddMessageFormat("Successfully created SLTD record for line {0} on thread {1}", lineNumberInCsvFile, Thread.CurrentThread.ManagedThreadId);
                        else
                            parameters.Page.AddMessageFormat("Successfully created SLTD record for line {0}", lineNumberInCsvFile);
                        break;
                    case eUploadResult.UpdateWasSuccessful:
                        statistics.IncrementSuccessfulUpdates();
                        if (Debugger.IsAttached)
                            parameters.Page.AddMessageFormat("Successfully updated SLTD record for line {0} on thread {1}", lineNumberInCsvFile, Thread.CurrentThread.ManagedThreadId);
                        else
                            parameters.Page.AddMessageFormat("Successfully updated SLTD record for line {0}", lineNumberInCsvFile);
                        break;
                    case eUploadResult.TranslationFailed:
                        statistics.IncrementFailedTranslations();
                        parameters.Page.AddMessageFormat("Failed to translate line {0}", lineNumberInCsvFile);
                        parameters.Page.AddRawFileLineToErroredOutLinesFile(rawStringLine);
                        break;
                    case eUploadResult.CreateError:
                        statistics.IncrementFailedCreates();
                        parameters.Page.AddMessageFormat("Failed to create SLTD record for line {0}", lineNumberInCsvFile);
                        parameters.Page.AddRawFileLineToErroredOutLinesFile(rawStringLine);
                        break;
                    // A failed delete is counted among failed updates, because the delete happens
                    // only inside the update path when the theft type changes.
                    case eUploadResult.DeleteError:
                        statistics.IncrementFailedUpdates();
                        parameters.Page.AddMessageFormat("Failed to delete SLTD record for line {0}", lineNumberInCsvFile);
                        parameters.Page.AddRawFileLineToErroredOutLinesFile(rawStringLine);
                        break;
                    case eUploadResult.UpdateError:
                        statistics.IncrementFailedUpdates();
                        parameters.Page.AddMessageFormat("Failed to update SLTD record for line {0}", lineNumberInCsvFile);
                        parameters.Page.AddRawFileLineToErroredOutLinesFile(rawStringLine);
                        break;
                    case eUploadResult.GeneralError:
                        statistics.IncrementGeneralError();
                        parameters.Page.AddMessageFormat("Failed to process line {0}", lineNumberInCsvFile);
                        parameters.Page.AddRawFileLineToErroredOutLinesFile(rawStringLine);
                        break;
                }
            }

            Interlocked.Increment(ref threadsCompleteCount);
        }

        /// <summary>
        /// Called from the worker threads. The lock ensures only one thread at a time appends to
        /// the saver.
        /// </summary>
        void AddRawFileLineToErroredOutLinesFile(string fileLine)
        {
            lock (_erroredOutLinesLocker)
            {
                TheErroredOutLinesSaver.Append(fileLine);
            }
        }

        /// <summary>
        /// Sends FinalizeInit to close a full refresh and returns true only when the service
        /// answers NO_ERROR. An exception adds its message and returns false; an error answer adds
        /// one message per error condition and returns false.
        /// </summary>
        bool RunWisdmSltdFinalizeInit()
        {
            string errorMsg = string.Empty;
            AnswerXml answer = null;
            try
            {
                // The final true reached below covers only a null answer that threw no exception.
                answer = SltdServiceHelper.FinalizeInit(HelperFunctions.GetIpsgServiceSettings(), true);
                if (answer.ResultCode == Result.NO_ERROR)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
            }

            // An exception message takes priority over an error answer, because answer stays null
            // when the call throws.
            if (errorMsg.NotNullOrEmpty())
            {
                AddMessage(errorMsg);
                return false;
            }
            else if (answer != null && answer.ResultCode != Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(answer);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens a full refresh with StartInit. It follows the same rules as
        /// RunWisdmSltdFinalizeInit: true on NO_ERROR, false with messages on an exception or an
        /// error answer.
        /// </summary>
        bool RunWisdmSltdStartInit()
        {
            string errorMsg = string.Empty;
            AnswerXml answer = null;
            try
            {
                answer = SltdServiceHelper.StartInit(HelperFunctions.GetIpsgServiceSettings(), true);
                if (answer.ResultCode == Result.NO_ERROR)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
            }

            if (errorMsg.NotNullOrEmpty())
            {
                AddMessage(errorMsg);
                return false;
            }
            else if (answer != null && answer.ResultCode != Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(answer);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on worker threads and returns one result per line. It tries a create first; if the
        /// record already exists it finds and updates it; if the update is refused because the
        /// theft type changed, it deletes the found record and creates it again. The answer
        /// variables stay in scope so the error chain at the end can decide which failure to
        /// report.
        /// </summary>
        static eUploadResult UploadSltdRecord(TranslatedLine translatedLine, ProcessLine2Parameters parameters)
        {
            // A null translatedLine means translation threw in ProcessLine2.
            if (translatedLine == null) return eUploadResult.TranslationFailed;

            // Columns with no matching translated value come back as null.
            var sltdRecord = BuildSltdRecordFrom(translatedLine);

            string errorMsg = string.Empty;
            CreateOrUpdateSltdRecordAnswer answerCreate = null;
            CreateOrUpdateSltdRecordAnswer answerUpdate = null;
            CreateOrUpdateSltdRecordAnswer answerCreateAgain = null;
            CreateOrUpdateSltdRecordAnswer answerDelete = null;

            try
            {
                var settings = HelperFunctions.GetIpsgServiceSettings();

                // A null answer from the create is reported as a time-out.
                answerCreate = SltdServiceHelper.CreateSLTDRecord(settings, sltdRecord, true);

                if (answerCreate == null)
                {
                    parameters.Page.AddMessageFormat("Error on line {0}; The WISDM create operation timed out.", translatedLine.LineNumber);
                    return eUploadResult.CreateError;
                }

                // Each successful create, update or recreate is written to the operations archive
                // with the answer that confirmed it.
                if (IsSuccessful(answerCreate))
                {
                    WismdDesktopAppWF.DAL.WisdmSltdOperationsArchiveHelper.ArchiveCreateOrUpdateSltdRecord(sltdRecord, answerCreate);
                    return eUploadResult.CreateWasSuccessful;
                }

                // Handle case when an update is needed
                if (IndicatesSltdRecordAlreadyExists(answerCreate))
                {
                    // Cleared so that the final error chain reports the outcome of the update path
                    // rather than the "already exists" error from this create.
                    answerCreate = null;

                    SearchDocumentAnswer answerSearch = null;
                    // The search answer comes back through the out parameter. It supplies the
                    // Document-Item-Id if the record must later be deleted.
                    answerUpdate = SltdServiceHelper.FindAndUpdateSltdRecord(settings, sltdRecord, out answerSearch, waitForAnswerNotRecieved:true);

                    // With no update answer, the search answer decides the message. After a search
                    // that succeeded, the update itself timed out.
                    if (answerUpdate == null)
                    {
                        // check search result to give better error message
                        if (answerSearch != null)
                        {
                            if (answerSearch.ResultCode == Result.NO_ANSWER)
                            {
                                parameters.Page.AddMessageFormat("Error on line {0}; Could not find the SLTD record's Document-Item-Id for DIN '{1}' and Document-Type '{2}'.", translatedLine.LineNumber, sltdRecord.DocumentNR, sltdRecord.DocumentTypeId);
                                return eUploadResult.UpdateError;
                            }
                            else if (answerSearch.ResultCode != Result.NO_ERROR)
                            {
                                parameters.Page.AddMessageFormat("Error on line {0}; Failed during search operation for SLTD record with DIN '{1}' and Document-Type '{2}'.", translatedLine.LineNumber, sltdRecord.DocumentNR, sltdRecord.DocumentTypeId);
                                parameters.Page.AddMessageForEachErrorCondition(answerSearch);
                                return eUploadResult.UpdateError;
                            }
                        }
                        parameters.Page.AddMessageFormat("Error on line {0}; The WISDM update operation timed out.", translatedLine.LineNumber);
                        return eUploadResult.UpdateError;
                    }
                    else
                    {
                        // A successful update is counted as an update.
                        if (IsSuccessful(answerUpdate))
                        {
                            WismdDesktopAppWF.DAL.WisdmSltdOperationsArchiveHelper.ArchiveCreateOrUpdateSltdRecord(sltdRecord, answerUpdate);
                            return eUploadResult.UpdateWasSuccessful;
                        }

                        // Only error code 209 in an OTHER_ERROR_CODE answer leads to delete and
                        // recreate. answerUpdate is then cleared, so the delete or second create
                        // decides what the final error chain reports.
                        if (IsWisdmErrorForTheftTypeChange(answerUpdate))
                        {
                            // To handle type change we must delete record and create a new one
                            // Delete record, create a new one instead

                            answerUpdate = null;

                            // Null when the search found nothing, failed, or did not hold the
                            // nested item id.
                            string wsDocumentItemId = GetWisdmRecordDocItemIdFromSearchAnswer(answerSearch);

                            if (wsDocumentItemId.NotNullOrEmpty())
                            {
                                answerDelete = SltdServiceHelper.DeleteSltdRecord(settings, wsDocumentItemId, true);
                                if (answerDelete == null)
                                {
                                    parameters.Page.AddMessageFormat("Error on line {0}; The WISDM delete operation timed out.", translatedLine.LineNumber);
                                    return eUploadResult.DeleteError;
                                }
                                else
                                {
                                    if (IsSuccessful(answerDelete))
                                    {
                                        // The id is blanked before the record is sent to be
                                        // created again.
                                        sltdRecord.DocumentItemId = "";
                                        // A successful recreate returns UpdateWasSuccessful below.
                                        // A replaced record therefore counts as an update, not as
                                        // a create.
                                        answerCreateAgain = SltdServiceHelper.CreateSLTDRecord(settings, sltdRecord, true);

                                        if (answerCreateAgain == null)
                                        {
                                            parameters.Page.AddMessageFormat("Error on line {0}; The WISDM create operation timed out.", translatedLine.LineNumber);
                                            return eUploadResult.CreateError;
                                        }

                                        if (IsSuccessful(answerCreateAgain))
                                        {
                                            WismdDesktopAppWF.DAL.WisdmSltdOperationsArchiveHelper.ArchiveCreateOrUpdateSltdRecord(sltdRecord, answerCreateAgain);
                                            return eUploadResult.UpdateWasSuccessful;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no id, nothing is deleted and the line fails as an update.
                                parameters.Page.AddMessageFormat("Error on line {0}; Could not find the SLTD record's Document-Item-Id for DIN '{1}' and Document-Type '{2}'.", translatedLine.LineNumber, sltdRecord.DocumentNR, sltdRecord.DocumentTypeId);
                                return eUploadResult.UpdateError;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
            }

            // Checked in a fixed order: exception, update, create, recreate, delete. Because
            // answerCreate and answerUpdate are cleared on the paths above, at most one of the
            // later answers still holds an error. A failed recreate is reported as UpdateError.
            if (errorMsg.NotNullOrEmpty())
            {
                parameters.Page.AddMessageFormat("Error on line {0}; {1}", translatedLine.LineNumber, errorMsg);
                return eUploadResult.GeneralError;
            }
            else if (answerUpdate != null && answerUpdate.ResultCode != Result.NO_ERROR)
            {
                parameters.Page.AddMessageForEachErrorCondition(answerUpdate, translatedLine.LineNumber);
                return eUploadResult.UpdateError;
            }
            else if (answerCreate != null && answerCreate.ResultCode != Result.NO_ERROR)
            {
                parameters.Page.AddMessageForEachErrorCondition(answerCreate, translatedLine.LineNumber);
                return eUploadResult.CreateError;
            }
            else if (answerCreateAgain != null && answerCreateAgain.ResultCode != Result.NO_ERROR)
            {
                parameters.Page.AddMessageForEachErrorCondition(answerCreateAgain, translatedLine.LineNumber);
                return eUploadResult.UpdateError;
            }
            else if (answerDelete != null && answerDelete.ResultCode != Result.NO_ERROR)
            {
                parameters.Page.AddMessageForEachErrorCondition(answerDelete, translatedLine.LineNumber);
                return eUploadResult.DeleteError;
            }

            // Reached only when no branch above returned and no held answer shows an error.
            return eUploadResult.Unknown;
        }

        /// <summary>
        /// A null answer, which the create calls above treat as a time-out, counts as a failure.
        /// </summary>
        static bool IsSuccessful(CreateOrUpdateSltdRecordAnswer answer)
        {
            if (answer == null) return false;
            return answer.ResultCode == Result.NO_ERROR;
        }

        /// <summary>
        /// Returns the first search result's first origin's first document item id. It returns null
        /// for a null answer, NO_ANSWER, any other error code, or missing result arrays.
        /// </summary>
        protected static string GetWisdmRecordDocItemIdFromSearchAnswer(SearchDocumentAnswer searchResult)
        {
            if (searchResult == null) return null;

            // NO_ANSWER is the result code that FindAndUpdate's caller also treats as "record not
            // found".
            if (searchResult.ResultCode == Result.NO_ANSWER) // No records found
            {
                return null;
            }
            else if (searchResult.ResultCode == Result.NO_ERROR) // Record is found
            {
                if (searchResult.SearchResults == null) return null;
                if (searchResult.SearchResults.search == null) return null;
                if (searchResult.SearchResults.search.Length == 0) return null;

                // Any of the nested origin or document arrays may be null or empty; the resulting
                // exception is logged and null is returned.
                try
                {
                    // gets the the doc-item-id property as returned from WISDM
                    return searchResult.SearchResults.search[0].origin[0].document[0].item_id;
                }
                catch (Exception ex)
                {
                    Logger.WriteException(ex);
                }
                return null;
            }
            else // some other error
            {
                return null;
            }
        }

        /// <summary>
        /// True only when the update answer carries this code in its error infos.
        /// </summary>
        static bool IsWisdmErrorForTheftTypeChange(CreateOrUpdateSltdRecordAnswer wsAnswer)
        {
            int errorCode = 209; // ERROR_TYPE_OF_THEFT_NOT_MODIFIABLE
            return HasErrorInfosRecordWithCode(wsAnswer, errorCode);
        }

        /// <summary>
        /// Looks for errorCode in every info item of every error-info entry, but only when
        /// ResultCode is OTHER_ERROR_CODE. A null answer throws inside the try, which is logged and
        /// gives false.
        /// </summary>
        static bool HasErrorInfosRecordWithCode(AnswerXml wsAnswer, int errorCode)
        {
            try
            {
                if (wsAnswer.ResultCode == Result.OTHER_ERROR_CODE && wsAnswer.HasErrorInfos())
                {
                    foreach (infosInfo errorInfo in wsAnswer.ErrorInfos.info)
                    {
                        foreach (var infoItem in errorInfo.i)
                        {
                            if (infoItem.err == errorCode)
                            {
                                return true;
                            }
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
        /// Used for per-line failures on worker threads. Each message starts with the CSV line
        /// number and includes the error code of every info item. Exceptions while reading the
        /// answer are swallowed, so reporting never breaks the upload.
        /// </summary>
        void AddMessageForEachErrorCondition(AnswerXml answer, int lineNumber)
        {
            if (answer == null) return;

            try
            {
                // The answer's own error text goes first and without the line number, through
                // AddMessage, which also sets the current-message box when called on the UI
                // thread.
                if (answer.ErrorMessage.NotNullOrEmpty())
                {
                    AddMessage(answer.ErrorMessage);
                }

                // should already be a message in the Error-Message XML, but just in case:
                var resultCodeName = Enum.GetName(answer.ResultCode.GetType(), answer.ResultCode);
                // The separate other-error code is shown only when ResultCode is OTHER_ERROR_CODE.
                if (answer.ResultCode == Result.OTHER_ERROR_CODE)
                {
                    AddMessageFormat("Error on line {0}: Returned a result-code of '{1}', and Other-error-code of '{2}'", lineNumber, resultCodeName, answer.ResultOtherCode);
                }
                else
                {
                    AddMessageFormat("Error on line {0}: Returned a result-code of '{1}'", lineNumber, resultCodeName);
                }

                // Each info entry's context comes from its "for" attribute, and every item under
                // it becomes its own message.
                if (answer.ErrorInfos != null && answer.ErrorInfos?.info?.Length > 0)
                {
                    foreach (var info in answer.ErrorInfos.info)
                    {
                        foreach (var infoItem in info.i)
                        {
                            AddMessageFormat("Error on line {0}: Context '{1}': Message '{2}'; Code '{3}'", lineNumber, info.@for, infoItem.Value, infoItem.err);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The variant for calls not tied to a CSV line, namely StartInit and FinalizeInit. The
        /// messages carry no line number or error code, and exceptions are swallowed in the same
        /// way.
        /// </summary>
        void AddMessageForEachErrorCondition(AnswerXml answer)
        {
            if (answer == null) return;

            try
            {
                if (answer.ErrorMessage.NotNullOrEmpty())
                {
                    AddMessage(answer.ErrorMessage);
                }

                // should already be a message in the Error-Message XML, but just in case:
                var resultCodeName = Enum.GetName(answer.ResultCode.GetType(), answer.ResultCode);
                if (answer.ResultCode == Result.OTHER_ERROR_CODE)
                {
                    AddMessageFormat("Returned a result-code of '{0}', and Other-error-code of '{1}'", resultCodeName, answer.ResultOtherCode);
                }
                else
                {
                    AddMessageFormat("Returned a result-code of '{0}'", resultCodeName);
                }

                if (answer.ErrorInfos != null && answer.ErrorInfos?.info?.Length > 0)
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
            }
        }

        /// <summary>
        /// Decides that a failed create only means the record exists: an "SLTDItem" info item with
        /// error 103 whose text contains "is already searchable". Any other create failure is
        /// reported as CreateError.
        /// </summary>
        static bool IndicatesSltdRecordAlreadyExists(CreateOrUpdateSltdRecordAnswer answer)
        {
            if (answer == null) return false;

            if (answer.ErrorInfos?.info != null)
            {
                foreach (var info in answer.ErrorInfos.info)
                {
                    if (info.@for == "SLTDItem")
                    {
                        foreach (var infoItem in info.i)
                        {
                            if (infoItem.err == 103 && infoItem.Value.Contains("is already searchable"))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Maps the translated columns by name onto the service record. Names with no translated
        /// column become null fields.
        /// </summary>
        static SltdRecordParameter BuildSltdRecordFrom(TranslatedLine translatedLine)
        {
            return new SltdRecordParameter()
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
                TheftTypeId = GetTranslatedValueForColumn(translatedLine, "TheftTypeId"),
            };
        }

        /// <summary>
        /// Returns string.Empty for a null line or an empty name, and null when no column has that
        /// name. For two columns with the same name, the first one's value is used.
        /// </summary>
        static string GetTranslatedValueForColumn(TranslatedLine translatedLine, string columnName)
        {
            if (translatedLine == null || columnName.IsNullOrEmpty()) return string.Empty;

            return translatedLine.Columns
                .Where(c => c.ColumnName == columnName)
                .Select(c => c?.TranslatedValue)
                .Take(1) //  Should be a list of one, but take 1 to force Firstorder() to give same behaviour as FirstOrderDefault() we want if list has 0 items found
                .FirstOrDefault();
        }

        /// <summary>
        /// Run each second by its timer. It shows the time elapsed since OnLoad, formatted by
        /// BatchFileSettings.
        /// </summary>
        void CalculateDurration()
        {
            if (StartedTime != null)
            {
                var now = DateTime.Now;
                var timeDif = now - StartedTime.Value;

                textBox_Durration.Text = BatchFileSettings.DoBuildDurrationMessage(timeDif);
            }
            else
            {
                textBox_Durration.Text = string.Empty;
            }
        }

        /// <summary>
        /// The rate shown is per second when at least one line per second is averaged, otherwise
        /// per minute. The estimate divides WizardState.LinesRemaining by that rate with integer
        /// division; both boxes are blank when neither rate is above zero.
        /// </summary>
        void CalculateTimeRemaining()
        {
            int linesPerSecondRate = TheRateCounter.GetAverageRatePerSecond();
            int linesPerMinuteRate = TheRateCounter.GetRatePerMinute();


            if (linesPerSecondRate > 0)
            {
                textBox_Rate.Text = $"{linesPerSecondRate} / second";
            }
            else if (linesPerMinuteRate > 0)
            {
                textBox_Rate.Text = $"{linesPerMinuteRate} / minute";
            }
            else
            {
                textBox_Rate.Text = "";
            }

            var timeRemaining = TimeSpan.Zero;
            if (linesPerSecondRate > 0)
            {
                // Integer division: 1,000 lines left at 7 per second gives 142 seconds, shown as
                // "2 minutes, 22 seconds".
                timeRemaining = TimeSpan.FromSeconds(WizardState.LinesRemaining / linesPerSecondRate);
            }
            else if (linesPerMinuteRate > 0)
            {
                // For example, 1,000 lines left at 30 per minute gives 33 minutes, shown as "33
                // minutes, 0 seconds".
                timeRemaining = TimeSpan.FromMinutes(WizardState.LinesRemaining / linesPerMinuteRate);
            }

            // From one hour up only hours and minutes are shown: 5,000 seconds gives "1 hours, 23
            // minutes". Under one second the box is blank.
            if (timeRemaining.TotalHours >= 1)
            {
                textBox_TimeRemaining.Text = $"{(int)timeRemaining.TotalHours} hours, {timeRemaining.Minutes} minutes";
            }
            else if (timeRemaining.Minutes > 0)
            {
                textBox_TimeRemaining.Text = $"{timeRemaining.Minutes} minutes, {timeRemaining.Seconds} seconds";
            }
            else if (timeRemaining.Seconds > 0)
            {
                textBox_TimeRemaining.Text = $"{timeRemaining.Seconds} seconds";
            }
            else
            {
                textBox_TimeRemaining.Text = "";
            }
        }

        /// <summary>
        /// Fills the count boxes from WizardState. Called from any other thread, it silently does
        /// nothing rather than marshal to the UI thread.
        /// </summary>
        void UpdateStatisticsControls()
        {
            // Only the UI thread may touch the controls. There is no Invoke here.
            if (InvokeRequired) return;

            textBox_TotalLines.Text = WizardState.LinesCount.ToString("N0");

            textBox_FailedLines.Text = WizardState.LinesFailed.ToString("N0");
            textBox_ProcessedLines.Text = WizardState.LinesProcessed.ToString("N0");
            textBox_SuccessesLines.Text = WizardState.LinesSuccessful.ToString("N0");
            textBox_RemainingLines.Text = WizardState.LinesRemaining.ToString("N0");

            textBox_CreatesNumber.Text = WizardState.NumberOfCreates.ToString("N0");
            textBox_UpdatesNumber.Text = WizardState.NumberOfUpdates.ToString("N0");
        }

        /// <summary>
        /// Same display as the other overload, but fed from a snapshot of the concurrent counters.
        /// Remaining lines come from the snapshot's own RemainingLines.
        /// </summary>
        void UpdateStatisticsControls(WisdmDesktopAppShared.DAL.BatchFiles.UploadStatistics statistics)
        {
            if (InvokeRequired) return;

            textBox_TotalLines.Text = statistics.LinesTotal.ToString("N0");

            textBox_FailedLines.Text = statistics.LinesFailed.ToString("N0");
            textBox_ProcessedLines.Text = statistics.LinesProcessed.ToString("N0");
            textBox_SuccessesLines.Text = statistics.LinesSuccessful.ToString("N0");
            textBox_RemainingLines.Text = statistics.RemainingLines.ToString("N0");

            textBox_CreatesNumber.Text = statistics.NumberOfCreates.ToString("N0");
            textBox_UpdatesNumber.Text = statistics.NumberOfUpdates.ToString("N0");
        }

        /// <summary>
        /// Runs on the UI thread after DoWork has returned or thrown. The timers stop first, so no
        /// tick writes after the final values below.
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
            // Flushes messages queued since the last timer tick, including the failure message
            // just added, into the list and the log file.
            ProcessMessagesBacklog(); // <- final backlog

            // The bar is emptied and disabled whatever the outcome, so the final counts are read
            // from the text boxes.
            progressBar_Uploading.Value = 0;
            progressBar_Uploading.Enabled = false;

            WisdmOperationsArchive.SaveToFile(); // helpful in debugging and when WISDM crashes.

            // Only a run that DoWork marked with e.Cancel reports as cancelled. A run that threw
            // reports e.Error instead.
            if (e.Cancelled) TheParentWizard?.OnCancelled();
            IsUploadRunning = false;

            // The final snapshot overwrites WizardState, so a later resume starts from these
            // totals.
            var statistics = UploadStatistics.FetchStatistics();
            if (statistics != null)
            {
                WizardState.LinesFailed = statistics.LinesFailed;
                WizardState.LinesProcessed = statistics.LinesProcessed;
                WizardState.LinesSuccessful = statistics.LinesSuccessful;
                WizardState.NumberOfCreates = statistics.NumberOfCreates;
                WizardState.NumberOfFailedCreates = statistics.NumberOfFailedCreates;
                WizardState.NumberOfFailedOther = statistics.NumberOfFailedOther;
                WizardState.NumberOfFailedTranslations = statistics.NumberOfFailedTranslations;
                WizardState.NumberOfFailedUpdates = statistics.NumberOfFailedUpdates;
                WizardState.NumberOfUpdates = statistics.NumberOfUpdates;

                UpdateStatisticsControls(statistics);
            }

            // Each run adds its own start-to-finish span to the session duration stored in
            // WizardState.
            WizardState.StartTime = StartedTime.Value;
            WizardState.FinishedTime = DateTime.Now;
            WizardState.AddSessionDuration(StartedTime.Value, DateTime.Now);

            WizardState.WasCancelled = e.Cancelled;

            TheParentWizard?.OnUploadingFinished();

            textBox_Status.Text = UploadStatistics.StatusText;
            ScrollLastMessageIntoView();
            // The last save, made after the times and WasCancelled are set. It is written only if
            // WizardState reports a change.
            SaveBatchFileStatisticsToArchive();
        }

        /// <summary>
        /// Called each second by a timer, at the start of DoWork, on completion and before close.
        /// It copies the latest counters and both file paths into WizardState, then stores the
        /// record when it changed or saveAlways is true.
        /// </summary>
        void SaveBatchFileStatisticsToArchive(bool saveAlways = false)
        {
            var statistics = UploadStatistics.FetchStatistics();
            if (statistics != null)
            {
                WizardState.LinesFailed = statistics.LinesFailed;
                WizardState.LinesProcessed = statistics.LinesProcessed;
                WizardState.LinesSuccessful = statistics.LinesSuccessful;
                WizardState.NumberOfCreates = statistics.NumberOfCreates;
                WizardState.NumberOfFailedCreates = statistics.NumberOfFailedCreates;
                WizardState.NumberOfFailedOther = statistics.NumberOfFailedOther;
                WizardState.NumberOfFailedTranslations = statistics.NumberOfFailedTranslations;
                WizardState.NumberOfFailedUpdates = statistics.NumberOfFailedUpdates;
                WizardState.NumberOfUpdates = statistics.NumberOfUpdates;
            }

            WizardState.ErroredOutLinesFilePath = TheErroredOutLinesSaver.FilePath;
            WizardState.LoggedMessagesFilePath = LoggedMessagesFile.FilePath;

            // The modified flag is cleared after each store, so later ticks with no new progress
            // do not write again.
            if (saveAlways || WizardState.WasModified())
            {
                BatchFileSettingsArchiveAccessor.StoreRecord(WizardState);
                WizardState.ClearModifiedFlag();
            }
        }

        /// <summary>
        /// Safe from worker threads: it only formats and queues. Unlike AddMessage it never sets
        /// the current-message box, which ProcessMessagesBacklog updates instead.
        /// </summary>
        void AddMessageFormat(string formatMsg, params object[] args)
        {
            string msg = StringFormatSafe(formatMsg, args);
            lock (lockMessageBacklog) { MessagesBacklog.Add(msg); }
        }
        /// <summary>
        /// Null or empty messages are dropped before reaching the backlog.
        /// </summary>
        void AddMessage(string msg)
        {
            if (msg.IsNullOrEmpty()) return;
            DoAddMessage2(msg);
        }

        /// <summary>
        /// Any thread may call it. The current-message box is set straight away only on the UI
        /// thread; on other threads the message waits in the backlog.
        /// </summary>
        void DoAddMessage2(string msg)
        {
            try
            {
                if (msg.IsNullOrEmpty()) return;

                if (!InvokeRequired)
                {
                    textBox_Current_Message.Text = msg;
                }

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
        /// MUST be run from the UI thread
        /// </summary>
        void ProcessMessagesBacklog()
        {
            // Called off the UI thread, it returns and leaves the backlog untouched for the next
            // UI-thread call.
            if (InvokeRequired)
                return;

            List<string> copyMessages = null;

            // Copying and clearing under the lock keeps the file write and list update below
            // outside it, so worker threads are not blocked while they run.
            lock (lockMessageBacklog)
            {
                if (MessagesBacklog.Count > 0)
                {
                    copyMessages = new List<string>(MessagesBacklog);
                    MessagesBacklog.Clear();
                }
            }

            if (copyMessages == null || copyMessages.Count == 0) return;

            // The log file receives each message in the order it was queued, before the list view
            // shows it.
            LoggedMessagesFile.Append(copyMessages);

            AddMessagesToMessagesListView(copyMessages);

            // The box shows the newest message from this batch.
            textBox_Current_Message.Text = copyMessages.Last();
        }


        enum eLogMessageStatus
        {
            Unknown,
            Success,
            Error
        }

        /// <summary>
        /// The outcome of one line. ProcessLine2 uses it to pick which counter to increment and
        /// which message to queue.
        /// </summary>
        enum eUploadResult
        {
            Unknown,
            HeaderLine,
            TranslationFailed,
            CreateWasSuccessful,
            CreateError,
            UpdateWasSuccessful,
            UpdateError,
            GeneralError,
            DeleteError
        }

        /// <summary>
        /// MUST be run from the UI thread
        /// </summary>
        void AddMessagesToMessagesListView(List<string> messages, eLogMessageStatus operationStatus = eLogMessageStatus.Success)
        {
            if (messages == null || messages.Count <= 0)
                return;

            // BeginUpdate and EndUpdate make the list redraw once for the whole batch instead of
            // once per item.
            listView_MessagesLog.BeginUpdate();

            foreach (var msg in messages)
            {
                listView_MessagesLog.Items.Add(msg);
            }

            listView_MessagesLog.EndUpdate();
        }

        /// <summary>
        /// MUST be run from the UI thread
        /// </summary>
        void AddMessageToMessagesListView(string msg, eLogMessageStatus operationStatus = eLogMessageStatus.Success)
        {
            // SubItems[0] is the item's own text, the one shown in the single "Message" column.
            var lvi = new ListViewItem();
            lvi.SubItems[0].Text = msg;
            listView_MessagesLog.Items.Add(lvi);
        }


        /// <summary>
        /// If the format string does not match the arguments, for example "{0} {1}" with one
        /// argument, the exception is logged and the raw format string is returned unchanged.
        /// </summary>
        string StringFormatSafe(string formatMsg, params object[] args)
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
        /// Builds a snapshot from WizardState and loads it into the concurrent counters. The total
        /// comes from LinesCount.
        /// </summary>
        void InitializeStatistics()
        {
            var statistics = new UploadStatistics()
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
                NumberOfUpdates = WizardState.NumberOfUpdates,
            };

            UploadStatistics.Initialize(statistics);
        }


        /// <summary>
        /// Ticks once per second until RunWorkerCompleted stops the timer.
        /// </summary>
        private void timer_UpdateDurration_Tick(object sender, EventArgs e)
        {
            CalculateDurration();
        }

        /// <summary>
        /// Ticks every 500 ms. Each tick copies a counter snapshot into WizardState, the text boxes
        /// and the bar, then recalculates the rate and the time left from the updated WizardState.
        /// </summary>
        private void timer_ShowProgress_Tick(object sender, EventArgs e)
        {
            // Before DoWork sets IsUploadRunning, which comes after the full-refresh start and the
            // header line, the tick does nothing.
            if (!IsUploadRunning)
                return;

            var statistics = UploadStatistics.FetchStatistics();
            if (statistics != null)
            {
                WizardState.LinesFailed = statistics.LinesFailed;
                WizardState.LinesProcessed = statistics.LinesProcessed;
                WizardState.LinesSuccessful = statistics.LinesSuccessful;
                WizardState.NumberOfCreates = statistics.NumberOfCreates;
                WizardState.NumberOfFailedCreates = statistics.NumberOfFailedCreates;
                WizardState.NumberOfFailedOther = statistics.NumberOfFailedOther;
                WizardState.NumberOfFailedTranslations = statistics.NumberOfFailedTranslations;
                WizardState.NumberOfFailedUpdates = statistics.NumberOfFailedUpdates;
                WizardState.NumberOfUpdates = statistics.NumberOfUpdates;

                UpdateStatisticsControls(statistics);
                SafelyUpdateProgress(statistics);

                textBox_Status.Text = UploadStatistics.StatusText;
            }
            CalculateTimeRemaining();
        }

        /// <summary>
        /// A ProgressBar throws when Value is outside Minimum..Maximum. That exception is swallowed
        /// here, and the bar keeps its last value.
        /// </summary>
        void SafelyUpdateProgress(WisdmDesktopAppShared.DAL.BatchFiles.UploadStatistics statistics)
        {
            try
            {
                progressBar_Uploading.Value = statistics.LinesProcessed;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Makes the last message the top item of the list view, so it is visible once the run has
        /// ended.
        /// </summary>
        void ScrollLastMessageIntoView()
        {
            if (InvokeRequired) return;

            if (listView_MessagesLog.Items.Count > 0)
            {
                int lastItemIndex = listView_MessagesLog.Items.Count - 1;
                if (lastItemIndex < 0) lastItemIndex = 0;
                var ensureVislbleItx = listView_MessagesLog.Items[lastItemIndex];
                listView_MessagesLog.TopItem = ensureVislbleItx;
            }
        }

        /// <summary>
        /// Stores the latest counters and paths when the wizard closes the page.
        /// </summary>
        public override void UpdateStateBeforeClose()
        {
            base.UpdateStateBeforeClose();

            SaveBatchFileStatisticsToArchive();
        }

        /// <summary>
        /// Moves queued messages to the log file and the list view once per second while the upload
        /// runs.
        /// </summary>
        private void timer_MessageLogSave_Tick(object sender, EventArgs e)
        {
            ProcessMessagesBacklog();
        }

        /// <summary>
        /// Saves progress once per second, so an interrupted run can resume from close to where it
        /// stopped.
        /// </summary>
        private void timer_SaveBatchStatistics_Tick(object sender, EventArgs e)
        {
            SaveBatchFileStatisticsToArchive();
        }

        #endregion
    }
}
