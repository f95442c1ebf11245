/*
 * Drives the upload step of a batch-file wizard. When the page loads, it starts a BackgroundWorker
 * that reads the CSV file through one shared ConcurrentFileAccessor and runs several identical
 * loops in parallel. Each loop translates one line at a time into an SMV record and sends it to
 * the web service as a create, falling back to an update when the answer says the record already
 * exists. Worker-side code records counts in a ConcurrentUploadStatistics object, queues log
 * messages in a locked list, and touches controls only behind InvokeRequired checks. Four WinForms
 * timers on the UI thread copy the counts into WizardState and the controls, drain the message
 * queue to a log file and the list view, and store WizardState in the archive. A 'full refresh'
 * wraps the uploads in a start call before and a finalize call after, and the completion handler
 * stops the timers, writes back final counts and times, and notifies the parent wizard.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelviRa.Common;
using VelviRa.WebServiceHelpers.Wisdm.Results;
using VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos;
using WebServiceHelper.Wisdm;
using WebServiceHelper.Wisdm.SMV;
using WebServiceHelper.Wisdm.SMV.Parameters;
using WebServiceHelper.Wisdm.SMV.Results;
using WisdmDesktopAppShared;
using WisdmDesktopAppShared.DAL;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.GUI;
using WisdmDesktopAppShared.Utilites;
using WisdmDesktopAppShared.Utilities;
using WisdmSmvDesktopAppWF.DAL;


namespace WisdmSmvDesktopAppWF.UploadWizard
{
    public class SmvBFUploadProgressPage2 : SmvBFUploadWizardPageBaseControl
    {
        #region Private Instance Fields
        /// <summary>
        /// Set just before the parallel loops start and cleared in RunWorkerCompleted; the progress
        /// timer copies statistics only while it is true.
        /// </summary>
        private bool IsUploadRunning;
        /// <summary>
        /// Shared by all upload threads, which increment its counters, and by the UI-thread timers,
        /// which read snapshots through FetchStatistics; its StatusText also carries the status
        /// shown in textBox_Status.
        /// </summary>
        private ConcurrentUploadStatistics UploadStatistics = new ConcurrentUploadStatistics();
        /// <summary>
        /// Set once in OnLoad before the timers and worker start; RunWorkerCompleted reads .Value,
        /// so it must already be set when the worker finishes.
        /// </summary>
        private DateTime? StartedTime;
        public static int threadsCompleteCount;
        /// <summary>
        /// Serializes appends to TheErroredOutLinesSaver, since several upload threads may write a
        /// failed line at the same time.
        /// </summary>
        private object _erroredOutLinesLocker = new object();
        /// <summary>
        /// Receives the raw text of each line that fails translation, create, update or general
        /// processing; its FilePath is copied into WizardState.
        /// </summary>
        private ErroredOutLinesSaver TheErroredOutLinesSaver = new ErroredOutLinesSaver("SMV");
        /// <summary>
        /// Incremented once per processed line by every upload thread, whatever the result;
        /// CalculateTimeRemaining reads its per-second and per-minute rates.
        /// </summary>
        private RateCounter TheRateCounter = new RateCounter();
        /// <summary>
        /// Guards MessagesBacklog; worker threads add under it and ProcessMessagesBacklog copies
        /// and clears the list under it.
        /// </summary>
        private object lockMessageBacklog = new object();
        /// <summary>
        /// Messages waiting to be shown, filled from any thread and emptied on the UI thread by the
        /// message timer and at completion.
        /// </summary>
        private List<string> MessagesBacklog = new List<string>();
        /// <summary>
        /// Drained messages are appended here before they are added to the list view; its FilePath
        /// is copied into WizardState.
        /// </summary>
        private LoggedMessagesFileSaver LoggedMessagesFile = new LoggedMessagesFileSaver("SmvBatchUpload");
        #endregion Private Instance Fields

        public SmvBFUploadProgressPage2(BatchFileSettings state, IParentWizard parentWizard)
            : base(state, parentWizard)
        {
            InitializeComponent();
        }

        #region Overrides to AppWizardUCBase
        /// <summary>
        /// Returns true only when no upload is running, letting the wizard close. While the worker
        /// is busy it returns false whether or not the user confirms, and a confirmed cancel is
        /// finished later by RunWorkerCompleted calling OnCancelled.
        /// </summary>
        public override bool HandleCancel()
        {
            if (backgroundWorker1.IsBusy)
            {
                string msg = "Are you sure you want to stop this upload operation before it is complete?";

                if (MessageBox.Show(this.Parent, msg, MessageBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The status goes both to the box and to the shared statistics, because the
                    // progress timer rewrites the box from StatusText every 500 ms and would
                    // otherwise replace "Cancelling...".
                    this.textBox_Status.Text = this.UploadStatistics.StatusText = "Cancelling...";
                    // Only requests a stop; each upload loop checks CancellationPending before
                    // taking its next line, so lines already being sent still finish.
                    this.backgroundWorker1.CancelAsync();
                    if (this.TheParentWizard != null) { this.TheParentWizard.OnCancelling(); }
                    return false; // Don't close the form.  Let the backgroundWorker handle that
                }
                else
                {
                    return false; // Don't close the form
                }
            }
            return true; // Cancel was successful.  Close the form.
        }
        /// <summary>
        /// Prepares counters and controls and then starts the upload. The order matters, because
        /// the worker and the timers expect WizardState, the shared statistics and StartedTime to
        /// be set up already.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.textBox_FilePath.Text = WizardState.FilePath;
            // Clears the sample rows that InitializeComponent puts in the list.
            this.listView_MessagesLog.Items.Clear();

            // The reset must come before InitializeStatistics, which seeds the shared counters
            // from WizardState; a resume that is not a restart keeps its earlier counts and
            // continues from them.
            ResetStatisticsOnRestart();
            UpdateStatisticsControls();
            this.InitializeStatistics();

            this.StartedTime = DateTime.Now;
            CalculateTimeRemaining();

            // Example: resuming a 5,000-line file at line index 1,200 starts the bar at 1,200 of
            // 5,000, and the progress timer later moves it to LinesProcessed.
            this.progressBar_Uploading.Maximum = WizardState.LinesCount;
            this.progressBar_Uploading.Value = WizardState.StartingLineIndex;

            this.timer_UpdateDurration.Start();
            this.timer_ShowProgress.Start();
            this.timer_MessageLogSave.Start();
            this.timer_SaveBatchStatistics.Start();

            // Runs backgroundWorker1_DoWork on a thread-pool thread; RunWorkerCompleted is raised
            // afterwards and does the final bookkeeping.
            this.backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Only a resume that is also marked as a restart zeroes the saved counts; a plain resume
        /// and a fresh run keep what WizardState already holds.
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
        /// Runs off the UI thread in this order: optional start call, header skip, parallel
        /// uploads, optional finalize call, then the final status. A failed start call returns
        /// before any line is read and before the status is set to "Uploading...".
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (WizardState.IsFullRefresh)
            {
                AddMessage("Starting a 'Full Refresh' of all SMV records for your NCB in INTERPOL's database.");
                if (!RunWisdmSmvStartInit())
                {
                    return;
                }
            }

            // Positioned at StartingLineIndex, so a resumed run continues from there; every upload
            // loop pulls its lines from this one instance.
            ConcurrentFileAccessor fileAccessor = new ConcurrentFileAccessor(WizardState.FilePath, WizardState.StartingLineIndex);
            // Copies the current counts and log file paths into WizardState and stores it if it
            // changed, before any line is uploaded.
            SaveBatchFileStatisticsToArchive();

            this.UploadStatistics.StatusText = "Uploading...";

            // The header is read here, before the threads start, so no thread receives it as a
            // record. Its columns are parsed but not kept. A resumed run has skipped (and counted)
            // it already.
            if (WizardState.FirstLineIsHeader && WizardState.StartingLineIndex == 0)
            {
                var line0 = fileAccessor.GetNextLineRecord().LineText;
                List<string> columns = new List<string>(CsvLineToColumnsParser.ParseCsvLineIntoColumns(line0, WizardState.ColumnSeparatorSafe));
                int columnsCount = columns.Count;
                
                this.AddMessage("Successfully processed column headers in line 1");
                // The header is recorded in the shared statistics through
                // IncrementSuccessfulOtherLine rather than through the create or update counters.
                this.UploadStatistics.IncrementSuccessfulOtherLine();
            }

            this.UploadStatistics.SetTotalNumberOfLines(WizardState.LinesCount);

            // Get the configured maximum number of threads and reduce
            // what the user wants if it is higher than that
            int iconfMaxCores = AppConfigAccessor.GetTopLevelSettingAsInteger("MaximumNumberOfThreads", 30);
            // Clamped to the range 1 to the configured maximum. For example, a request for 0
            // threads runs 1, and a request for 50 with a limit of 30 runs 30.
            int wanted = WizardState.NumberOfThreads;
            if (wanted < 1) { wanted = 1; }
            else if (wanted > iconfMaxCores) { wanted = iconfMaxCores; }

            /////////////////////////////////////////////////////////////////////////////////////////
            // This section is run if we're uploading records
            /////////////////////////////////////////////////////////////////////////////////////////
            IsUploadRunning = true;

            this.AddMessageFormat("Starting processing with {0} threads.", wanted);

            // Every action runs the same loop over the shared accessor; the number of actions sets
            // how many loops may pull lines at once.
            List<Action> acts = new List<Action>();
            for (int i = 0; i < wanted; ++i)
            {
                acts.Add(
                    () =>
                    {
                        ProcessLine(fileAccessor, UploadStatistics);
                    }
                );
            }

            // Parallel.Invoke returns only after every action has returned, so the code below runs
            // after the file is exhausted or cancellation has stopped all loops. It does not
            // guarantee that all actions run at the same moment.
            Parallel.Invoke(acts.ToArray());

            if (backgroundWorker1.CancellationPending)
            {
                // Sets RunWorkerCompletedEventArgs.Cancelled for the completion handler, which
                // then calls OnCancelled on the wizard.
                e.Cancel = true;
            }

            // The finalize call is skipped on cancel, so a cancelled full refresh is never
            // finalized here.
            if (!backgroundWorker1.CancellationPending && WizardState.IsFullRefresh)
            {
                AddMessage("Finishing a 'Full Refresh' of all SMV records for your NCB in INTERPOL's database.");
                // On failure the run ends with the status "Failed", and the completion message
                // below is not logged.
                if (!RunWisdmSmvFinalizeInit())
                {
                    UploadStatistics.StatusText = "Failed";
                    return;
                }
            }

            if (e.Cancel)
            {
                AddMessage("The operation was cancelled");
                this.UploadStatistics.StatusText = "Cancelled";
                return;
            }

            AddMessage("The batch file processing is complete.");
            this.UploadStatistics.StatusText = "Finished";
        }  // backgroundWorker1_DoWork

        /// <summary>
        /// Each upload thread runs this loop until end of file or cancellation. A line is parsed
        /// with the configured separator, translated through the column mappings and uploaded. The
        /// line is then counted and logged, and on failure its raw text is copied to the
        /// errored-out lines file.
        /// </summary>
        private void ProcessLine(ConcurrentFileAccessor fileAccessor, ConcurrentUploadStatistics statisticsAccessor)
        {
            while (fileAccessor.NotEndOfFile)
            {
                if (this.backgroundWorker1.CancellationPending)
                {
                    break;
                }

                // The loop test and this call are separate steps on a shared accessor, so another
                // thread can take the last line in between; in that case the record's IsEndOfFile
                // is what stops the loop.
                FileLineRecord record = fileAccessor.GetNextLineRecord();
                if (record.IsEndOfFile)
                {
                    break;
                }
                // LineNumberInFile is the number used in every message about this line.
                int iLineCount = record.LineNumberInFile;
                string fileLineText = record.LineText;

                List<string> columns = new List<string>(CsvLineToColumnsParser.ParseCsvLineIntoColumns(fileLineText, WizardState.ColumnSeparatorSafe));
                // UploadSmvRecord treats a null result from the translator as a failed
                // translation.
                TranslatedLine translatedLine = CsvLineTranslator.TranslateLine(iLineCount, columns, WizardState.ColumnMappings);

                eUploadResult result = UploadSmvRecord(translatedLine);

                // Counted before the result is examined, so failures and Unknown results also add
                // to the rate.
                TheRateCounter.Increment();

                switch (result)
                {
                    case eUploadResult.CreateWasSuccessful:
                        {
                            statisticsAccessor.IncrementSuccessfulCreates();

                            // With a debugger attached, the managed thread id is added to show
                            // which loop handled the line.
                            if (Debugger.IsAttached)
                            {
                                AddMessageFormat("Successfully created SMV record for line {0} on thread {1}", iLineCount, System.Threading.Thread.CurrentThread.ManagedThreadId);
                            }
                            else
                            {
                                AddMessageFormat("Successfully created SMV record for line {0}", iLineCount);
                            }
                        } break;
                    case eUploadResult.UpdateWasSuccessful:
                        {
                            statisticsAccessor.IncrementSuccessfulUpdates();

                            if (Debugger.IsAttached)
                            {
                                AddMessageFormat("Successfully updated SMV record for line {0} on thread {1}", iLineCount, System.Threading.Thread.CurrentThread.ManagedThreadId);
                            }
                            else
                            {
                                AddMessageFormat("Successfully updated SMV record for line {0}", iLineCount);
                            }
                        } break;
                    // Each failure case counts the failure, logs the line number and appends the
                    // untouched line text, so the errored-out file holds failed lines in their
                    // original form.
                    case eUploadResult.TranslationFailed:
                        {
                            statisticsAccessor.IncrementFailedTranslations();
                            AddMessageFormat("Failed to translate line {0}", iLineCount);
                            AddRawFileLineToErroredOutLinesFile(fileLineText);
                        } break;
                    case eUploadResult.CreateError:
                        {
                            statisticsAccessor.IncrementFailedCreates();
                            AddMessageFormat("Failed to create SMV record for line {0}", iLineCount);
                            AddRawFileLineToErroredOutLinesFile(fileLineText);
                        } break;
                    case eUploadResult.UpdateError:
                        {
                            statisticsAccessor.IncrementFailedUpdates();
                            AddMessageFormat("Failed to update SMV record for line {0}", iLineCount);
                            AddRawFileLineToErroredOutLinesFile(fileLineText);
                        } break;
                    case eUploadResult.GeneralError:
                        {
                            statisticsAccessor.IncrementGeneralError();
                            AddMessageFormat("Failed to process line {0}", iLineCount);
                            AddRawFileLineToErroredOutLinesFile(fileLineText);
                        } break;

                    // Unknown and HeaderLine results are neither counted nor logged, although the
                    // rate counter has already been incremented for them.
                    case eUploadResult.Unknown:
                        break;

                    case eUploadResult.HeaderLine:
                        break;
                    default:
                        break;
                }
            }
        }  // process lines

        /// <summary>
        /// The lock makes appends from concurrent upload threads run one at a time.
        /// </summary>
        private void AddRawFileLineToErroredOutLinesFile(string fileLine)
        {
            lock (_erroredOutLinesLocker)
            {
                TheErroredOutLinesSaver.Append(fileLine);
            }
        }

        /// <summary>
        /// Calls the service's finalize step after a full refresh and returns true on NO_ERROR. A
        /// thrown exception logs its message and returns false, and a non-success answer logs each
        /// of its error conditions and returns false. A null answer fails on ResultCode inside the
        /// try and is handled as an exception.
        /// </summary>
        private bool RunWisdmSmvFinalizeInit()
        {
            string errorMsg = string.Empty;
            AnswerXml answer = null;
            try
            {
                answer = SmvServiceHelper.FinalizeInit(HelperFunctions.GetIpsgServiceSettings(), true);
                if (answer.ResultCode == WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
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

            if (answer != null && answer.ResultCode != WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(answer);
                return false;
            }

            // Reached when an exception had an empty message and no non-success answer is
            // available to report.
            return true;
        }

        /// <summary>
        /// Follows the same pattern as RunWisdmSmvFinalizeInit for the start step, except that a
        /// non-success answer logs only its ErrorMessage, not each error condition.
        /// </summary>
        private bool RunWisdmSmvStartInit()
        {
            string errorMsg = string.Empty;
            AnswerXml answer = null;
            try
            {
                answer = SmvServiceHelper.StartInit(HelperFunctions.GetIpsgServiceSettings(), true);
                if (answer.ResultCode == WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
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

            if (answer != null && answer.ResultCode != WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
            {
                AddMessage(answer.ErrorMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tries a create first, and when the answer shows the record already exists, runs
        /// FindAndUpdateSmvRecord with the same record; each successful create or update is
        /// archived before returning. Failures are classified after the try: a thrown exception
        /// with a message gives GeneralError, then a failed update answer gives UpdateError, then a
        /// failed create answer gives CreateError. Unknown remains when none of these apply.
        /// </summary>
        private eUploadResult UploadSmvRecord(TranslatedLine translatedLine)
        {
            if (translatedLine == null)
            {
                return eUploadResult.TranslationFailed;
            }

            SmvRecordParameter smvRecord = BuildSmvRecordFrom(translatedLine);

            string errorMsg = string.Empty;
            CreateOrUpdateSmvRecordAnswer answerCreate = null;
            CreateOrUpdateSmvRecordAnswer answerUpdate = null;

            try
            {
                // The same settings are used for both the create call and the update call.
                IpsgServiceSettings settings = HelperFunctions.GetIpsgServiceSettings();
                answerCreate = SmvServiceHelper.CreateOrUpdateSMVRecord(settings, smvRecord, true);
                if (answerCreate == null)
                {
                    return eUploadResult.CreateError;
                }

                if (answerCreate.ResultCode == WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
                {
                    // Because archiving is inside the try, an exception thrown here turns the
                    // result into GeneralError even though the create answer was NO_ERROR.
                    WisdmSmvOperationsArchiveHelper.ArchiveCreateOrUpdateSmvRecord(smvRecord, answerCreate);
                    return eUploadResult.CreateWasSuccessful;
                }
                else if (IndicatesSmvRecordAlreadyExists(answerCreate))
                {
                    // Only reached for an "already exists" answer; a create rejected for any other
                    // reason skips this step and ends as CreateError below.
                    answerUpdate = SmvServiceHelper.FindAndUpdateSmvRecord(settings, smvRecord, true);
                    if (answerUpdate == null)
                    {
                        return eUploadResult.UpdateError;
                    }
                    if (answerUpdate.ResultCode == WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
                    {
                        WisdmSmvOperationsArchiveHelper.ArchiveCreateOrUpdateSmvRecord(smvRecord, answerUpdate);
                        return eUploadResult.UpdateWasSuccessful;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
            }

            if (errorMsg.NotNullOrEmpty())
            {
                AddMessageFormat("Error on line {0}; {1}", translatedLine.LineNumber, errorMsg);
                return eUploadResult.GeneralError;
            }
            // The update answer is checked first because, when it exists, it comes from the later
            // call and decides the result.
            if (answerUpdate != null && answerUpdate.ResultCode != WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(answerUpdate, translatedLine.LineNumber);
                return eUploadResult.UpdateError;
            }
            else if (answerCreate != null && answerCreate.ResultCode != WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(answerCreate, translatedLine.LineNumber);
                return eUploadResult.CreateError;
            }

            return eUploadResult.Unknown;
        }

        /// <summary>
        /// Logs the answer's ErrorMessage, then its result-code name (with ResultOtherCode when the
        /// code is OTHER_ERROR_CODE), then one line for each i entry of each ErrorInfos info, all
        /// tagged with the file line number. Exceptions are swallowed so that reporting an error
        /// cannot raise a new one inside the upload loop.
        /// </summary>
        private void AddMessageForEachErrorCondition(AnswerXml answer, int lineNumber)
        {
            if (answer == null) { return; }

            try
            {
                if (answer.ErrorMessage.NotNullOrEmpty()) { AddMessage(answer.ErrorMessage); }

                // Enum.GetName returns the symbolic name, for example "OTHER_ERROR_CODE", or null
                // for an undefined value, which formats as an empty string.
                string resultName = Enum.GetName(answer.ResultCode.GetType(), answer.ResultCode);

                if (answer.ResultCode == WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.OTHER_ERROR_CODE)
                {
                    AddMessageFormat(
                        "Error on line {0}: Returned a result-code of '{1}', and Other-error-code of '{2}'",
                        lineNumber,
                        resultName,
                        answer.ResultOtherCode
                        );
                }
                else
                {
                    AddMessageFormat("Error on line {0}: Returned a result-code of '{1}'", lineNumber, resultName);
                }

                if (answer.ErrorInfos != null && answer.ErrorInfos.info != null && answer.ErrorInfos.info.Length > 0)
                {
                    foreach (infosInfo eInfo in answer.ErrorInfos.info)
                    {
                        foreach (VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos.infosInfoI infoX in eInfo.i)
                        {
                            AddMessageFormat("Error on line {0}: Context '{1}': Message '{2}'", lineNumber, eInfo.@for, infoX.Value);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Some error could have caused this function to be called...don't let this be the issue
            }
        }  // AddMessageForEachErrorCondition

        /// <summary>
        /// Produces the same output as the line-numbered overload without the "Error on line"
        /// prefix; it is used for the finalize answer, which belongs to no file line.
        /// </summary>
        private void AddMessageForEachErrorCondition(AnswerXml answer)
        {
            if (answer == null) { return; }

            try
            {
                if (answer.ErrorMessage.NotNullOrEmpty()) { AddMessage(answer.ErrorMessage); }

                string resultName = Enum.GetName(answer.ResultCode.GetType(), answer.ResultCode);

                if (answer.ResultCode == WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef.Result.OTHER_ERROR_CODE)
                {
                    AddMessageFormat(
                        "Returned a result-code of '{0}', and Other-error-code of '{1}'",
                        resultName,
                        answer.ResultOtherCode
                        );
                }
                else
                {
                    AddMessageFormat("Returned a result-code of '{0}'", resultName);
                }

                if (answer.ErrorInfos != null && answer.ErrorInfos.info != null && answer.ErrorInfos.info.Length > 0)
                {
                    foreach (infosInfo eInfo in answer.ErrorInfos.info)
                    {
                        foreach (VelviRa.WebServiceHelpers.Wisdm.Results.ErrorInfos.infosInfoI infoX in eInfo.i)
                        {
                            AddMessageFormat("Error: Context '{0}': Message '{1}'", eInfo.@for, infoX.Value);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Some error could have caused this function to be called...don't let this be the issue
            }
        }  // AddMessageForEachErrorCondition

        /// <summary>
        /// Either signal counts as "already exists": the already_exist flag equal to "1", or an
        /// "SMVItem" info entry carrying err 103 whose text contains "is already searchable". Both
        /// string tests are exact and case-sensitive, and a null answer gives false.
        /// </summary>
        private bool IndicatesSmvRecordAlreadyExists(CreateOrUpdateSmvRecordAnswer answer)
        {
            if (answer == null) { return false; }

            // This is the indication that the SMV record is already in the WISDM system
            if (answer.already_exist == "1") { return true; }

            // This is another one (in addition to the above one) that indicates that the SMV record is already in the WISDM system
            if (answer.ErrorInfos?.info != null)
            {
                foreach (var eInfo in answer.ErrorInfos.info)
                {
                    if (eInfo.@for == "SMVItem")
                    {
                        foreach (var infoX in eInfo.i)
                        {
                            if (infoX.err == 103 && infoX.Value.Contains("is already searchable"))
                                return true;
                        }
                    }
                }
            }

            return false;
        }  // IndicatesSmvRecordAlreadyExists

        /// <summary>
        /// Returns true only when inconsistent_make_vin is exactly "1"; a null answer gives false.
        /// </summary>
        private bool IndicatesInconsistantMakeVin(CreateOrUpdateSmvRecordAnswer answerCreate)
        {
            if (answerCreate == null) { return false; }

            return answerCreate.inconsistent_make_vin == "1";
        }

        /// <summary>
        /// Copies mapped columns by exact name into a new SmvRecordParameter. A name with no
        /// matching column leaves that field null, and each vehicle-number column adds an entry to
        /// numbers only when its value is non-empty.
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

            // Necessary to smart-match to this programs arcane column mapping identifiers
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "AirbagNumber");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "infotainment_number");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "Engine_number");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "gearbox_number");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "production_number");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "security_number");

            return smvRecord;
        }

        /// <summary>
        /// Example: a mapped "Engine_number" column with value "X123" adds one entry with number
        /// "X123", type_id "ENG" and sequence "1"; an empty or missing value adds nothing.
        /// </summary>
        private void GetTranslatedValueForVehicleNumberAndAddToSmvRecord(SmvRecordParameter smvRecord, TranslatedLine translatedLine, string columnName)
        {
            string val = GetTranslatedValueForColumn(translatedLine, columnName);
            if (val.NotNullOrEmpty())
            {
                smvRecord.numbers.Add(
                    new SmvVehicleNumberParameter() { number = val, type_id = GetSmvVehicleNumberForName(columnName), sequence = "1" }
                );
            }
        }

        /// <summary>
        /// Maps the six vehicle-number column names to their type codes by exact, case-sensitive
        /// match; any other name yields an empty string.
        /// </summary>
        private string GetSmvVehicleNumberForName(string columnName)
        {
            switch (columnName)
            {
                case "AirbagNumber":
                    {
                        return "ABN";
                    }
                case "infotainment_number":
                    {
                        return "BEN";
                    }
                case "Engine_number":
                    {
                        return "ENG";
                    }
                case "gearbox_number":
                    {
                        return "GBN";
                    }
                case "production_number":
                    {
                        return "PRN";
                    }
                case "security_number":
                    {
                        return "SEC";
                    }
                default:
                    {
                        return string.Empty;
                    }
            }
        }

        /// <summary>
        /// Returns string.Empty for a null line or an empty column name, but null when no column
        /// has that name; when names repeat, the first match wins.
        /// </summary>
        private string GetTranslatedValueForColumn(TranslatedLine translatedLine, string columnName)
        {
            if (translatedLine == null || columnName.IsNullOrEmpty()) { return string.Empty; }

            return translatedLine.Columns.Where(c => c.ColumnName == columnName).Select(c => c.TranslatedValue).Take(1).FirstOrDefault();
        }

        /// <summary>
        /// Called every second by timer_UpdateDurration; it shows the time since StartedTime,
        /// formatted by BatchFileSettings.DoBuildDurrationMessage.
        /// </summary>
        private void CalculateDurration()
        {
            if (StartedTime != null)
            {
                var elapsedTime = DateTime.Now - StartedTime.Value;
                this.textBox_Durration.Text = BatchFileSettings.DoBuildDurrationMessage(elapsedTime);
            }
            else
            {
                this.textBox_Durration.Text = string.Empty;
            }
        }

        /// <summary>
        /// The per-second average takes priority, and the per-minute rate is used only when that
        /// average is 0. With both at 0 the estimate and the rate box are cleared.
        /// </summary>
        private void CalculateTimeRemaining()
        {
           int rateSec = this.TheRateCounter.GetAverageRatePerSecond();
           int rateMin = this.TheRateCounter.GetRatePerMinute();

            if (rateSec > 0)
            {
                this.textBox_Rate.Text = string.Format("{0} / second", rateSec);
            }
            else if (rateMin > 0)
            {
                this.textBox_Rate.Text = string.Format("{0} / minute", rateMin); 
            }
            else
            {
                this.textBox_Rate.Text = "";
                this.textBox_TimeRemaining.Text = "";
                return;
            }

            // LinesRemaining comes from WizardState, which the progress timer keeps current.
            // Example: 1,000 lines at 4 per second gives 250 seconds, shown as "4 minutes, 10
            // seconds". At 0 per second but 30 per minute, 900 lines give 30 minutes, shown as "30
            // minutes, 0 seconds".
            TimeSpan timeRemaing = TimeSpan.Zero;
            if (rateSec > 0)
            {
                timeRemaing = TimeSpan.FromSeconds((double)(WizardState.LinesRemaining / rateSec));
            }
            else if (rateMin > 0)
            {
                timeRemaing = TimeSpan.FromMinutes((double)(WizardState.LinesRemaining / rateMin));
            }

            // Whole days count as hours. For example, 90,000 seconds displays as "25 hours, 0
            // minutes".
            if (timeRemaing.TotalHours >= 1)
            {
                this.textBox_TimeRemaining.Text = string.Format("{0} hours, {1} minutes", (int)timeRemaing.TotalHours, timeRemaing.Minutes);
            }
            else if (timeRemaing.Minutes > 0)
            {
                this.textBox_TimeRemaining.Text = string.Format("{0} minutes, {1} seconds", timeRemaing.Minutes, timeRemaing.Seconds);
            }
            else if (timeRemaing.Seconds > 0)
            {
                this.textBox_TimeRemaining.Text = string.Format("{0} seconds", timeRemaing.Seconds);
            }
            else
            {
                // Also reached when the estimate is under one second; for example, 3 lines left at
                // 4 per second leaves the box empty.
                this.textBox_TimeRemaining.Text = "";
            }
        }

        /// <summary>
        /// Shows the counts held in WizardState; OnLoad uses it before the shared statistics are
        /// seeded. Off the UI thread it does nothing rather than marshal the call.
        /// </summary>
        private void UpdateStatisticsControls()
        {
            if (InvokeRequired)
            {
                return;
            }

            // Update the GUI
            this.textBox_TotalLines.Text = WizardState.LinesCount.ToString("N0");
            this.textBox_FailedLines.Text = WizardState.LinesFailed.ToString("N0");
            this.textBox_ProcessedLines.Text = WizardState.LinesProcessed.ToString("N0");
            this.textBox_SuccessesLines.Text = WizardState.LinesSuccessful.ToString("N0");
            this.textBox_RemainingLines.Text = WizardState.LinesRemaining.ToString("N0");
            this.textBox_CreatesNumber.Text = WizardState.NumberOfCreates.ToString("N0");
            this.textBox_UpdatesNumber.Text = WizardState.NumberOfUpdates.ToString("N0");
        }      
        /// <summary>
        /// Shows the same counts from a statistics snapshot; the progress timer and the completion
        /// handler call it on the UI thread.
        /// </summary>
        private void UpdateStatisticsControls(UploadStatistics statistics)
        {
            if (InvokeRequired)
            {
                return;
            }

            // Update the GUI
            this.textBox_TotalLines.Text = statistics.LinesTotal.ToString("N0");
            this.textBox_FailedLines.Text = statistics.LinesFailed.ToString("N0");
            this.textBox_ProcessedLines.Text = statistics.LinesProcessed.ToString("N0");
            this.textBox_SuccessesLines.Text = statistics.LinesSuccessful.ToString("N0");
            this.textBox_RemainingLines.Text = statistics.RemainingLines.ToString("N0");
            this.textBox_CreatesNumber.Text = statistics.NumberOfCreates.ToString("N0");
            this.textBox_UpdatesNumber.Text = statistics.NumberOfUpdates.ToString("N0");       
        }

        /// <summary>
        /// Raised on the UI thread after DoWork ends, either normally or by exception. Timers stop
        /// first so no tick rewrites the final values, and the error message is queued before the
        /// backlog is drained so that it appears. The operations archive is then saved, final
        /// counts, times and the cancel flag go into WizardState, the wizard is notified, and the
        /// state is stored once more.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Stop any processes that should stop running
            this.timer_UpdateDurration.Stop();
            this.timer_ShowProgress.Stop();
            this.timer_MessageLogSave.Stop();
            this.timer_SaveBatchStatistics.Stop();

            // DoWork threw, for example on a batch file that can not be read.
            if (e.Error != null)
            {
                AddMessageFormat("The batch file processing failed: {0}", e.Error.Message);
                UploadStatistics.StatusText = "Failed";
            }

            // Ensure messages are shown
            ProcessMessagesBacklog();

            // Update the GUI
            this.progressBar_Uploading.Value = 0;
            // The bar is reset to 0 and disabled once the run is over.
            this.progressBar_Uploading.Enabled = false;

            WisdmOperationsArchive.SaveToFile();

            if (e.Cancelled)
            {
                if (this.TheParentWizard != null) { this.TheParentWizard.OnCancelled(); }
            }

            this.IsUploadRunning = false;
            // When the snapshot is null, WizardState keeps the counts last copied by the progress
            // timer.
            UploadStatistics statistics = UploadStatistics.FetchStatistics();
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

            // StartedTime was set in OnLoad, so .Value is available here.
            WizardState.StartTime = this.StartedTime.Value;
            WizardState.FinishedTime = DateTime.Now;
            WizardState.AddSessionDuration(this.StartedTime.Value, DateTime.Now);

            // Audit Trail - part 1
            WizardState.WasCancelled = e.Cancelled;

            if (this.TheParentWizard != null) { this.TheParentWizard.OnUploadingFinished(); }

            // Shows the final StatusText, such as "Finished", "Cancelled" or "Failed", set by
            // DoWork or by the error branch above.
            this.textBox_Status.Text = this.UploadStatistics.StatusText;
            ScrollLastMessageIntoView();

            // This final store comes after all counts, times and the cancel flag are in
            // WizardState.
            SaveBatchFileStatisticsToArchive();
        }

        /// <summary>
        /// Copies the latest counts and the two log file paths into WizardState. It then stores
        /// WizardState through BatchFileSettingsArchiveAccessor when saveAlways is set or
        /// WizardState reports a change. Clearing the modified flag afterwards keeps the 1-second
        /// timer from storing an unchanged state again.
        /// </summary>
        private void SaveBatchFileStatisticsToArchive(bool saveAlways = false)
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

            WizardState.ErroredOutLinesFilePath = this.TheErroredOutLinesSaver.FilePath;
            WizardState.LoggedMessagesFilePath = this.LoggedMessagesFile.FilePath;

            if (saveAlways || WizardState.WasModified())
            {
                BatchFileSettingsArchiveAccessor.StoreRecord(WizardState);

                WizardState.ClearModifiedFlag();
            }
        }

        /// <summary>
        /// Formats and queues only; it does not touch textBox_Current_Message, which
        /// ProcessMessagesBacklog later sets to the newest queued message.
        /// </summary>
        private void AddMessageFormat(string formatMsg, params object[] args)
        {
            string msg = StringFormatSafe(formatMsg, args);
            lock (lockMessageBacklog)
            {
                this.MessagesBacklog.Add(msg);
            }
        }

        /// <summary>
        /// Null or empty messages are dropped.
        /// </summary>
        private void AddMessage(string msg)
        {
            if (msg.IsNullOrEmpty()) { return; }

            DoAddMessage2(msg);
        }

        /// <summary>
        /// On the UI thread the message is shown at once as the current message, and from any
        /// thread it is queued for the log file and list view. Exceptions are written through
        /// Logger instead of being thrown.
        /// </summary>
        private void DoAddMessage2(string msg)
        {
            try
            {
                if (msg.IsNullOrEmpty()) { return; }

                if (!this.InvokeRequired)
                {
                    this.textBox_Current_Message.Text = msg;
                }

                lock (lockMessageBacklog)
                {
                    this.MessagesBacklog.Add(msg);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex, "");
            }
        }

        /// <summary>
        /// Runs on the UI thread from the message timer and at completion. The backlog is copied
        /// and cleared under the lock, and the slower file write and list-view update happen after
        /// the lock is released, so upload threads adding messages wait only for the copy.
        /// </summary>
        private void ProcessMessagesBacklog()
        {
            if (this.InvokeRequired)
            {
                return;
            }

            List<string> messages = null;
            lock (lockMessageBacklog)
            {
                if (this.MessagesBacklog.Count > 0)
                {
                    messages = new List<string>(this.MessagesBacklog);
                    this.MessagesBacklog.Clear();
                }
            }

            if (messages == null || messages.Count == 0)
            {
                return;
            }

            // Save messages to file
            this.LoggedMessagesFile.Append(messages);

            // Add messages to listview
            AddMessagesToMessagesListView(messages);

            // The current-message box ends up showing the newest message of the drained batch.
            this.textBox_Current_Message.Text = messages.Last();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate keep the list from repainting after each added row.
        /// </summary>
        private void AddMessagesToMessagesListView(List<string> messages, eLogMessageStatus operationStatus = eLogMessageStatus.Success)
        {
            if (messages == null || messages.Count <= 0)
            {
                return;
            }

            this.listView_MessagesLog.BeginUpdate();
            foreach (string msg in messages)
            {
                this.listView_MessagesLog.Items.Add(msg);
            }
            this.listView_MessagesLog.EndUpdate();
        }

        private void AddMessageToMessagesListView(string msg, eLogMessageStatus operationStatus = eLogMessageStatus.Success)
        {
            var lvi = new ListViewItem();
            lvi.SubItems[0].Text = msg;
            this.listView_MessagesLog.Items.Add(lvi);
        }

        /// <summary>
        /// string.Format throws when the format string and arguments do not match. The error is
        /// then logged and the unformatted string is returned, so the message is still shown; for
        /// example, "line {1}" with one argument yields the text "line {1}".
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
        /// Seeds the shared statistics from WizardState, so the counters of a resumed run continue
        /// from the saved values; LinesTotal comes from LinesCount.
        /// </summary>
        private void InitializeStatistics()
        {
            UploadStatistics statistics = new UploadStatistics();
            statistics.LinesFailed = WizardState.LinesFailed;
            statistics.LinesProcessed = WizardState.LinesProcessed;
            statistics.LinesSuccessful = WizardState.LinesSuccessful;
            statistics.LinesTotal = WizardState.LinesCount;
            statistics.NumberOfCreates = WizardState.NumberOfCreates;
            statistics.NumberOfFailedCreates = WizardState.NumberOfFailedCreates;
            statistics.NumberOfFailedOther = WizardState.NumberOfFailedOther;
            statistics.NumberOfFailedTranslations = WizardState.NumberOfFailedTranslations;
            statistics.NumberOfFailedUpdates = WizardState.NumberOfFailedUpdates;
            statistics.NumberOfUpdates = WizardState.NumberOfUpdates;

            this.UploadStatistics.Initialize(statistics);
        }

        private void timer_UpdateDurration_Tick(object sender, EventArgs e)
        {
            CalculateDurration();
        }

        /// <summary>
        /// Every 500 ms while uploading, this takes a snapshot of the shared statistics, copies it
        /// into WizardState, and refreshes the counts, progress bar and status. The time estimate
        /// is refreshed on every tick, even after the upload ends.
        /// </summary>
        private void timer_ShowProgress_Tick(object sender, EventArgs e)
        {
            if (this.IsUploadRunning)
            {
                UploadStatistics statistics = UploadStatistics.FetchStatistics();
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

                    this.textBox_Status.Text = this.UploadStatistics.StatusText;
                }
            }

            CalculateTimeRemaining();
        }

        /// <summary>
        /// ProgressBar.Value throws ArgumentOutOfRangeException for a value outside Minimum to
        /// Maximum; the exception is swallowed so that a tick never fails over the bar.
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

        /// <summary>
        /// Setting TopItem scrolls the list so that the last message is the top visible row.
        /// </summary>
        private void ScrollLastMessageIntoView()
        {
            if (this.InvokeRequired)
            {
                return;
            }

            if (this.listView_MessagesLog.Items.Count > 0)
            {
                int index = this.listView_MessagesLog.Items.Count - 1;
                if (index < 0) { index = 0; }
                var listViewItem = this.listView_MessagesLog.Items[index];
                this.listView_MessagesLog.TopItem = listViewItem;
            }
        }

        /// <summary>
        /// Stores the statistics when the wizard closes the page, so the counts from an unfinished
        /// run are kept.
        /// </summary>
        public override void UpdateStateBeforeClose()
        {
            base.UpdateStateBeforeClose();
            this.SaveBatchFileStatisticsToArchive();
        }

        private void timer_MessageLogSave_Tick(object sender, EventArgs e)
        {
            ProcessMessagesBacklog();
        }

        /// <summary>
        /// Every second, stores WizardState when it has changed.
        /// </summary>
        private void timer_SaveBatchStatistics_Tick(object sender, EventArgs e)
        {
            this.SaveBatchFileStatisticsToArchive();
        }
        #endregion Overrides to AppWizardUCBase

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: the sample message rows and the progress-bar Maximum and Value set here
        /// are replaced in OnLoad. The progress timer ticks every 500 ms and the other three every
        /// 1000 ms, and the worker is given cancellation support with its DoWork and
        /// RunWorkerCompleted handlers attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem("Loading File at path \"C:\\SltdBatchFiles\\SltdData1.CSV\"");
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem("Translating Line 1");
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem("Uploading record 1 to WISDM");
            this.progressBar_Uploading = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_TotalLines = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_FilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_Current_Message = new System.Windows.Forms.TextBox();
            this.listView_MessagesLog = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_ProcessedLines = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_SuccessesLines = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_FailedLines = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_RemainingLines = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox_Status = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_UpdatesNumber = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox_CreatesNumber = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox_Rate = new System.Windows.Forms.TextBox();
            this.textBox_Durration = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox_TimeRemaining = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer_UpdateDurration = new System.Windows.Forms.Timer(this.components);
            this.timer_ShowProgress = new System.Windows.Forms.Timer(this.components);
            this.timer_MessageLogSave = new System.Windows.Forms.Timer(this.components);
            this.timer_SaveBatchStatistics = new System.Windows.Forms.Timer(this.components);
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar_Uploading
            // 
            this.progressBar_Uploading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar_Uploading.Location = new System.Drawing.Point(212, 113);
            this.progressBar_Uploading.Maximum = 5104;
            this.progressBar_Uploading.Name = "progressBar_Uploading";
            this.progressBar_Uploading.Size = new System.Drawing.Size(415, 23);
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
            this.textBox_TotalLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            this.textBox_FilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.label1.Text = "Step 9:  Uploading";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.textBox_Current_Message);
            this.groupBox3.Controls.Add(this.listView_MessagesLog);
            this.groupBox3.Location = new System.Drawing.Point(0, 313);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(638, 262);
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
            this.textBox_Current_Message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Current_Message.Location = new System.Drawing.Point(69, 19);
            this.textBox_Current_Message.Name = "textBox_Current_Message";
            this.textBox_Current_Message.ReadOnly = true;
            this.textBox_Current_Message.Size = new System.Drawing.Size(563, 22);
            this.textBox_Current_Message.TabIndex = 8;
            // 
            // listView_MessagesLog
            // 
            this.listView_MessagesLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_MessagesLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView_MessagesLog.GridLines = true;
            this.listView_MessagesLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_MessagesLog.HideSelection = false;
            this.listView_MessagesLog.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem8,
            listViewItem9,
            listViewItem10});
            this.listView_MessagesLog.Location = new System.Drawing.Point(7, 47);
            this.listView_MessagesLog.MultiSelect = false;
            this.listView_MessagesLog.Name = "listView_MessagesLog";
            this.listView_MessagesLog.Size = new System.Drawing.Size(625, 209);
            this.listView_MessagesLog.TabIndex = 3;
            this.listView_MessagesLog.UseCompatibleStateImageBehavior = false;
            this.listView_MessagesLog.View = System.Windows.Forms.View.Details;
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
            this.textBox_ProcessedLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(212, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(91, 23);
            this.label7.TabIndex = 11;
            this.label7.Text = "Successes";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBox_SuccessesLines
            // 
            this.textBox_SuccessesLines.Location = new System.Drawing.Point(312, 24);
            this.textBox_SuccessesLines.Name = "textBox_SuccessesLines";
            this.textBox_SuccessesLines.ReadOnly = true;
            this.textBox_SuccessesLines.Size = new System.Drawing.Size(96, 22);
            this.textBox_SuccessesLines.TabIndex = 10;
            this.textBox_SuccessesLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(215, 56);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(91, 23);
            this.label8.TabIndex = 13;
            this.label8.Text = "Failures";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBox_FailedLines
            // 
            this.textBox_FailedLines.Location = new System.Drawing.Point(312, 53);
            this.textBox_FailedLines.Name = "textBox_FailedLines";
            this.textBox_FailedLines.ReadOnly = true;
            this.textBox_FailedLines.Size = new System.Drawing.Size(96, 22);
            this.textBox_FailedLines.TabIndex = 12;
            this.textBox_FailedLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            this.textBox_RemainingLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.textBox_Status);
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
            this.groupBox1.Size = new System.Drawing.Size(633, 148);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Progress:";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(9, 113);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(92, 23);
            this.label14.TabIndex = 21;
            this.label14.Text = "Status";
            // 
            // textBox_Status
            // 
            this.textBox_Status.Location = new System.Drawing.Point(107, 114);
            this.textBox_Status.Name = "textBox_Status";
            this.textBox_Status.ReadOnly = true;
            this.textBox_Status.Size = new System.Drawing.Size(95, 22);
            this.textBox_Status.TabIndex = 20;
            this.textBox_Status.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            this.textBox_UpdatesNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            this.textBox_CreatesNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.textBox_Rate);
            this.groupBox4.Controls.Add(this.textBox_Durration);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.textBox_TimeRemaining);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Location = new System.Drawing.Point(3, 223);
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
            this.textBox_Rate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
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
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer_UpdateDurration
            // 
            this.timer_UpdateDurration.Interval = 1000;
            this.timer_UpdateDurration.Tick += new System.EventHandler(this.timer_UpdateDurration_Tick);
            // 
            // timer_ShowProgress
            // 
            this.timer_ShowProgress.Interval = 500;
            this.timer_ShowProgress.Tick += new System.EventHandler(this.timer_ShowProgress_Tick);
            // 
            // timer_MessageLogSave
            // 
            this.timer_MessageLogSave.Interval = 1000;
            this.timer_MessageLogSave.Tick += new System.EventHandler(this.timer_MessageLogSave_Tick);
            // 
            // timer_SaveBatchStatistics
            // 
            this.timer_SaveBatchStatistics.Interval = 1000;
            this.timer_SaveBatchStatistics.Tick += new System.EventHandler(this.timer_SaveBatchStatistics_Tick);
            // 
            // SltdBFUploadProgressPage2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.textBox_FilePath);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label1);
            this.Name = "SltdBFUploadProgressPage2";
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

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_FilePath;
        private System.Windows.Forms.ProgressBar progressBar_Uploading;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_TotalLines;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_Current_Message;
        private System.Windows.Forms.ListView listView_MessagesLog;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_RemainingLines;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_FailedLines;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_SuccessesLines;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_ProcessedLines;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox textBox_Durration;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox_TimeRemaining;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox_Rate;
        /// <summary>
        /// Cancellation is enabled and both handlers are attached in InitializeComponent.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer_UpdateDurration;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBox_UpdatesNumber;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox_CreatesNumber;
        private System.Windows.Forms.Timer timer_ShowProgress;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox_Status;
        private System.Windows.Forms.Timer timer_MessageLogSave;
        private System.Windows.Forms.Timer timer_SaveBatchStatistics;
        #endregion Component Designer generated code

        private enum eLogMessageStatus
        {
            Unknown = 0,
            Success = 1,
            Error = 2,
        }

        /// <summary>
        /// The outcome of one line, returned by UploadSmvRecord and dispatched in ProcessLine's
        /// switch.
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
            GeneralError,
        }
    }
}
