/*
 * Runs the upload step of the SMV batch wizard: a BackgroundWorker reads the batch file from the
 * saved starting line and starts several threads, and each thread takes the next line from one
 * shared ConcurrentFileAccessor, translates it through the column mappings and sends it to the SMV
 * service as a create, falling back to an update when the record already exists. Worker threads
 * write no controls; they bump a shared ConcurrentUploadStatistics and queue text in a locked
 * message backlog. UI timers poll both: every 500 ms the counters are copied into WizardState and
 * shown, and every second the backlog is written to the log file and list, the duration is
 * refreshed and changed settings are stored. OnLoad must seed the statistics before the worker
 * starts, and RunWorkerCompleted stops the timers before it records and saves the final state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using System.ComponentModel;

using VelviRa.Common;
using VelviRa.WebServiceHelpers;
using VelviRa.WebServiceHelpers.Wisdm.Parameters;
using VelviRa.WebServiceHelpers.Wisdm.Results;
using WebServiceHelper.Common.Results;
using WebServiceHelper.Wisdm;
using WebServiceHelper.Wisdm.SMV;
using WebServiceHelper.Wisdm.SMV.Results;
using WebServiceHelper.Wisdm.SMV.Parameters;
using WisdmSmvDesktopAppWF.DAL;
using WisdmDesktopAppShared;
using WisdmDesktopAppShared.GUI;
using WisdmDesktopAppShared.Utilities;
using WisdmDesktopAppShared.Utilites;
using WisdmDesktopAppShared.DAL.BatchFiles;
using WisdmDesktopAppShared.DAL;
using WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef;
using WisdmSmvServiceRef = WebServiceHelper.Wisdm.SMV.WisdmSmvServiceRef;
using System.Diagnostics;

namespace WisdmSmvDesktopAppWF.UploadWizard
{
    public partial class SmvBFUploadProgressPage3 : SmvBFUploadWizardPageBaseControl
    {
        #region Constructors and Form Level Methods

        /// <summary>
        /// Static, so every instance of the page shares it. DoWork replaces it with a fresh source
        /// at its start, and HandleCancel cancels whichever source is current, which stops each
        /// worker thread before its next line.
        /// </summary>
        private static CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Counts the worker threads that have left ProcessLine2. DoWork resets it to zero before
        /// starting them and polls it until it equals the thread count, and Interlocked keeps
        /// concurrent increments from being lost.
        /// </summary>
        public static int threadsCompleteCount = 0;

        /// <summary>
        /// True from just before the worker threads start until RunWorkerCompleted; the progress
        /// timer does nothing while it is false.
        /// </summary>
        private bool IsUploadRunning = false;
        /// <summary>
        /// Set in OnLoad before the worker starts, so the casts in RunWorkerCompleted find a value;
        /// while it is null, CalculateDurration shows an empty box.
        /// </summary>
        private DateTime? StartedTime;

        /// <summary>
        /// Counters shared by all worker threads; the UI reads them only through FetchStatistics
        /// snapshots.
        /// </summary>
        private ConcurrentUploadStatistics UploadStatistics = new ConcurrentUploadStatistics();
        /// <summary>
        /// Serializes appends from several worker threads to the errored-out lines file.
        /// </summary>
        private object _erroredOutLinesLocker = new object();
        private ErroredOutLinesSaver TheErroredOutLinesSaver = new ErroredOutLinesSaver("SMV");
        /// <summary>
        /// Incremented once per processed line whatever its result; CalculateTimeRemaining reads
        /// its per-second and per-minute rates.
        /// </summary>
        private RateCounter TheRateCounter = new RateCounter();
        /// <summary>
        /// Guards MessagesBacklog, which worker threads fill and the UI thread drains.
        /// </summary>
        private object lockMessageBacklog = new object();
        private List<string> MessagesBacklog = new List<string>();
        /// <summary>
        /// Status taken by the list view helpers; the helper bodies shown add each message the same
        /// way whatever the status.
        /// </summary>
        private enum eLogMessageStatus
        {
            Unknown = 0,
            Success,
            Error
        }
        /// <summary>
        /// Outcome of one line from UploadSmvRecord; ProcessLine2 maps each value to a counter and
        /// a message, and Unknown and HeaderLine change neither.
        /// </summary>
        private enum eUploadResult
        {
            Unknown = 0,
            HeaderLine,
            TranslationFailed,
            CreateWasSuccessful,
            CreateError,
            UpdateWasSuccessful,
            UpdateError,
            GeneralError
        }
        /// <summary>
        /// Receives every message drained from the backlog; its path is stored with the batch
        /// settings.
        /// </summary>
        private LoggedMessagesFileSaver LoggedMessagesFile = new LoggedMessagesFileSaver("SmvBatchUpload");

        /// <summary>
        /// InitializeComponent builds the controls and the four timers; nothing runs until OnLoad.
        /// </summary>
        public SmvBFUploadProgressPage3(BatchFileSettings state, IParentWizard parentWizard)
            : base(state, parentWizard)
        {
            InitializeComponent();
        }



        /// <summary>
        /// While the worker is busy this returns false whether or not the user confirms, so the
        /// page stays up until the worker finishes; it returns true only when no upload is running.
        /// </summary>
        public override bool HandleCancel()
        {
            if (backgroundWorker1.IsBusy)
            {
                String message = "Are you sure you want to stop this upload operation before it is complete?";
                if (MessageBox.Show(this.Parent, message, MessageBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Stored in the statistics as well as shown, so the next progress tick keeps
                    // showing it until DoWork sets Cancelled.
                    textBox_Status.Text = UploadStatistics.StatusText = "Cancelling...";

                    // Cancelling the token makes each worker thread break out before taking
                    // another line; a line already being sent finishes normally.
                    cancellationTokenSource.Cancel();

                    // CancellationPending is what DoWork checks after the threads end, to mark the
                    // run cancelled and skip the full-refresh finalize.
                    backgroundWorker1.CancelAsync();
                    TheParentWizard?.OnCancelling();

                    return false;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Starts the run. Counters are reset for a restart before they are shown and copied into
        /// the concurrent statistics, and StartedTime is set before the timers and the worker use
        /// it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            textBox_FilePath.Text = WizardState.FilePath;
            listView_MessagesLog.Items.Clear();

            ResetStatisticsOnRestart();
            UpdateStatisticsControls();
            InitializeStatistics();
            StartedTime = DateTime.Now;
            CalculateTimeRemaining();

            // Maximum is set before Value, since ProgressBar rejects a Value outside Minimum to
            // Maximum; a resumed run starts the bar at the saved line index.
            progressBar_Uploading.Maximum = WizardState.LinesCount;
            progressBar_Uploading.Value = WizardState.StartingLineIndex;

            // The timers tick on the UI thread and keep running until RunWorkerCompleted stops
            // them.
            timer_UpdateDurration.Start();
            timer_ShowProgress.Start();
            timer_MessageLogSave.Start();
            timer_SaveBatchStatistics.Start();
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Only a resumed run that restarts from the beginning zeroes the saved counters; a plain
        /// resume keeps them, so InitializeStatistics continues counting from the saved totals.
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
        /// Runs on the BackgroundWorker thread and blocks until every upload thread is done. The
        /// final status goes through UploadStatistics.StatusText, because this thread writes no
        /// controls.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // A new source for each run, so a cancel of an earlier run leaves this run's threads
            // alone.
            cancellationTokenSource = new CancellationTokenSource();

            // A full refresh brackets the upload with StartInit and FinalizeInit; if StartInit
            // fails, no line is read.
            if (WizardState.IsFullRefresh)
            {
                AddMessage("Starting a 'Full Refresh' of all SMV records for your NCB in INTERPOL's database.");

                if (!RunWisdmSmvStartInit())
                {
                    return;
                }
            }

            // One accessor, positioned at the saved starting line, is shared by all threads; each
            // call hands out the next unread line.
            ConcurrentFileAccessor fileAccessor = new ConcurrentFileAccessor(WizardState.FilePath, WizardState.StartingLineIndex);
            // Stores the settings, including the two output file paths, before any line is sent;
            // nothing is written unless WizardState changed.
            SaveBatchFileStatisticsToArchive(saveAlways: false);

            UploadStatistics.StatusText = "Uploading...";

            if (WizardState.FirstLineIsHeader && WizardState.StartingLineIndex == 0)
            {
                FileLineRecord headerLineRecord = fileAccessor.GetNextLineRecord();
                List<string> headerColumns = new List<string>(CsvLineToColumnsParser.ParseCsvLineIntoColumns(headerLineRecord.LineText, WizardState.ColumnSeparatorSafe));
                int colCount = headerColumns.Count;

                AddMessage("Successfully processed column headers in line 1");
                UploadStatistics.IncrementSuccessfulOtherLine();
            }

            UploadStatistics.SetTotalNumberOfLines(WizardState.LinesCount);

            // Clamped to the range 1 through the configured maximum, 30 by default: a requested 0
            // becomes 1, and 50 with the default becomes 30.
            int maxNumberOfThreads = AppConfigAccessor.GetTopLevelSettingAsInteger("MaximumNumberOfThreads", 30);
            int numberOfThreads = WizardState.NumberOfThreads;
            if (numberOfThreads < 1)
            {
                numberOfThreads = 1;
            }
            else if (numberOfThreads > maxNumberOfThreads)
            {
                numberOfThreads = maxNumberOfThreads;
            }
            

            // Set before the threads start so the progress timer begins reading the statistics.
            IsUploadRunning = true;
            AddMessageFormat("Starting processing with {0} threads.", numberOfThreads);
            // The count is static, so it must be zeroed before any thread of this run starts.
            threadsCompleteCount = 0;

            // Each thread gets its own parameter object, but all share the same statistics, file
            // accessor, page and token.
            for (int i = 0; i < numberOfThreads; i++)
            {
                ParameterizedThreadStart ts = ProcessLine2;
                Thread thread1 = new Thread(ts);
                thread1.Start(new ProcessLine2Parameters(UploadStatistics, fileAccessor, this, cancellationTokenSource.Token));
            }

            // Polls every 100 ms; this worker thread stays here until each upload thread has
            // incremented the count.
            while (threadsCompleteCount < numberOfThreads)
            {
                Thread.Sleep(100);
            }

            // Threads that were not cancelled stop short of the end only when the file could not
            // be read; the run then fails, and a full refresh is not finalized.
            if (fileAccessor.NotEndOfFile && !backgroundWorker1.CancellationPending)
            {
                throw new System.IO.IOException("The batch file could not be read to its end.");
            }

            // Checked only after all threads have stopped, so the counters are final by the time
            // RunWorkerCompleted reads them.
            if(backgroundWorker1.CancellationPending)
            {
                e.Cancel = true;
            }

            // Finalize runs only for a full refresh that was not cancelled; if it fails, the
            // status is Failed and no completion message is added.
            if (!backgroundWorker1.CancellationPending &&  WizardState.IsFullRefresh)
            {
                AddMessage("Finishing a 'Full Refresh' of all SMV records for your NCB in INTERPOL's database.");
                if (!RunWisdmSmvFinalizeInit())
                {
                    UploadStatistics.StatusText = "Failed";
                    return;
                }
            }


            if (e.Cancel)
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
        /// Body of each upload thread; it is static and reaches the page only through its
        /// parameters. It takes lines until the accessor is exhausted, the token is cancelled or a
        /// read returns no record, then counts itself as finished.
        /// </summary>
        public static void ProcessLine2(object parametersObj)
        {
            ProcessLine2Parameters parameters = (ProcessLine2Parameters)parametersObj;
            ConcurrentFileAccessor fileAccessor = parameters.FileAccessor;
            BatchFileSettings fileSettings = parameters.Page.WizardState;
            ConcurrentUploadStatistics uploadStatistics = parameters.Statistics;

            while (fileAccessor.NotEndOfFile)
            {
                // Checked once per line, so after a cancel the line in flight still completes.
                if (parameters.Token.IsCancellationRequested)
                {
                    break;
                }

               
                FileLineRecord dataLineRecord = fileAccessor.GetNextLineRecord();

                // Another thread may take the last line between the NotEndOfFile check and this
                // read, so the record itself must be checked too. No record means the file could
                // not be read.
                if (dataLineRecord == null || dataLineRecord.IsEndOfFile)
                {
                    break;
                }

                int lineNumberInFile = dataLineRecord.LineNumberInFile;
                string fileLine = dataLineRecord.LineText;
                // Split with the configured separator, then mapped through the column mappings.
                List<string> rawColumns = new List<string>(CsvLineToColumnsParser.ParseCsvLineIntoColumns(fileLine, fileSettings.ColumnSeparatorSafe));
                TranslatedLine translatedLine = null;
                // A translation exception is logged and leaves translatedLine null, which
                // UploadSmvRecord reports as TranslationFailed.
                try { translatedLine = CsvLineTranslator.TranslateLine(lineNumberInFile, rawColumns, fileSettings.ColumnMappings); }
                catch (Exception ex) { Logger.WriteException(ex, ""); }

                eUploadResult result = UploadSmvRecord(translatedLine, parameters);
                // Counted for every line, failures included, so the rate reflects all lines
                // handled.
                parameters.Page.TheRateCounter.Increment();
                switch (result)
                {
                    case eUploadResult.CreateWasSuccessful:
                        uploadStatistics.IncrementSuccessfulCreates();
                      // With a debugger attached, the message also names the managed thread id.
                      if(Debugger.IsAttached)
                        {
                            parameters.Page.AddMessageFormat("Successfully created SMV record for line {0} on thread {1}", lineNumberInFile, Thread.CurrentThread.ManagedThreadId);
                        }
                        else
                        {
                            parameters.Page.AddMessageFormat("Successfully created SMV record for line {0}", lineNumberInFile);
                        }
                        break;
                    case eUploadResult.UpdateWasSuccessful:
                        uploadStatistics.IncrementSuccessfulUpdates();
                        if(Debugger.IsAttached)
                        {
                            parameters.Page.AddMessageFormat("Successfully updated SMV record for line {0} on thread {1}", lineNumberInFile, Thread.CurrentThread.ManagedThreadId);
                        }
                        else
                        {
                            parameters.Page.AddMessageFormat("Successfully updated SMV record for line {0}", lineNumberInFile);
                        }
                        break;
                    // Each failure case bumps its own counter, queues a message and copies the raw
                    // file line to the errored-out lines file.
                    case eUploadResult.TranslationFailed:
                        uploadStatistics.IncrementFailedTranslations();
                        parameters.Page.AddMessageFormat("Failed to translate line {0}", lineNumberInFile);
                        parameters.Page.AddRawFileLineToErroredOutLinesFile(fileLine);
                        break;
                    case eUploadResult.CreateError:
                        uploadStatistics.IncrementFailedCreates();
                        parameters.Page.AddMessageFormat("Failed to create SMV record for line {0}", lineNumberInFile);
                        parameters.Page.AddRawFileLineToErroredOutLinesFile(fileLine);
                        break;
                    case eUploadResult.UpdateError:
                        uploadStatistics.IncrementFailedUpdates();
                        parameters.Page.AddMessageFormat("Failed to update SMV record for line {0}", lineNumberInFile);
                        parameters.Page.AddRawFileLineToErroredOutLinesFile(fileLine);
                        break;
                    case eUploadResult.GeneralError:
                        uploadStatistics.IncrementGeneralError();
                        parameters.Page.AddMessageFormat("Failed to process line {0}", lineNumberInFile);
                        parameters.Page.AddRawFileLineToErroredOutLinesFile(fileLine);
                        break;
                    // Unknown and HeaderLine change no counter and add no message.
                    case eUploadResult.Unknown:
                        break;
                    case eUploadResult.HeaderLine:
                        break;
                }
            }
            // Reached on every exit from the loop, including cancel, end of file and a failed
            // read, so DoWork's wait can finish.
            Interlocked.Increment(ref threadsCompleteCount);
        }

        /// <summary>
        /// Called from many threads at once; the lock keeps their appends from interleaving.
        /// </summary>
        private void AddRawFileLineToErroredOutLinesFile(string fileLine)
        {
            lock (_erroredOutLinesLocker)
            {
                TheErroredOutLinesSaver.Append(fileLine);
            }
        }

        /// <summary>
        /// Asks the service to finalize a full refresh. NO_ERROR returns true, an exception logs
        /// its message and returns false, and a non-success answer logs each error and returns
        /// false. A null answer throws on ResultCode and is handled as an exception, so the last
        /// return is reached only when an exception had an empty message.
        /// </summary>
        private bool RunWisdmSmvFinalizeInit()
        {
            string exceptionMessage = string.Empty;
            AnswerXml answer = null;

            try
            {
                answer = SmvServiceHelper.FinalizeInit(HelperFunctions.GetIpsgServiceSettings(), true);
                if (answer.ResultCode == WisdmSmvServiceRef.Result.NO_ERROR)
                {
                    return true;
                }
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

            if (answer != null && answer.ResultCode != WisdmSmvServiceRef.Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(answer);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Same pattern as RunWisdmSmvFinalizeInit, for the StartInit call made before a full
        /// refresh reads any line.
        /// </summary>
        private bool RunWisdmSmvStartInit()
        {
            string exceptionMessage = string.Empty;
            AnswerXml answer = null;

            try
            {
                answer = SmvServiceHelper.StartInit(HelperFunctions.GetIpsgServiceSettings(), true);
                if (answer.ResultCode == WisdmSmvServiceRef.Result.NO_ERROR)
                {
                    return true;
                }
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

            if (answer != null && answer.ResultCode != WisdmSmvServiceRef.Result.NO_ERROR)
            {
                AddMessageForEachErrorCondition(answer);

                return false;
            }

            return true;
        }








        /// <summary>
        /// Sends one translated line to the service as a create-or-update; if the answer says the
        /// record already exists, it calls FindAndUpdateSmvRecord instead. Each successful call is
        /// archived with its answer. An exception becomes GeneralError with a queued message;
        /// otherwise the update answer is checked before the create answer.
        /// </summary>
        private static eUploadResult UploadSmvRecord(TranslatedLine translatedLine, ProcessLine2Parameters parameters)
        {
            if (translatedLine == null)
            {
                return eUploadResult.TranslationFailed;
            }

            WebServiceHelper.Wisdm.SMV.Parameters.SmvRecordParameter smvRecord = BuildSmvRecordFrom(translatedLine);
            string exceptionMessage = string.Empty;
            CreateOrUpdateSmvRecordAnswer answerCreate = null;
            CreateOrUpdateSmvRecordAnswer answerUpdate = null;
            
            try
            {
                var ipsgServiceSettings  = HelperFunctions.GetIpsgServiceSettings();
                answerCreate = SmvServiceHelper.CreateOrUpdateSMVRecord(ipsgServiceSettings, smvRecord, true);

                // A null answer fails the line without detailed error messages; ProcessLine2 still
                // queues its own failure line.
                if (answerCreate == null)
                {
                    return eUploadResult.CreateError;
                }

                if (answerCreate.ResultCode == WisdmSmvServiceRef.Result.NO_ERROR)
                {
                    WisdmSmvOperationsArchiveHelper.ArchiveCreateOrUpdateSmvRecord(smvRecord, answerCreate);
                    return eUploadResult.CreateWasSuccessful;
                }

                // A create error that does not mean an existing record falls through to the
                // CreateError check after the try.
                if (IndicatesSmvRecordAlreadyExists(answerCreate))
                {
                    answerUpdate = SmvServiceHelper.FindAndUpdateSmvRecord(ipsgServiceSettings, smvRecord, true);
                    if(answerUpdate == null)
                    {
                        return eUploadResult.UpdateError;
                    }

                    if (answerUpdate.ResultCode == WisdmSmvServiceRef.Result.NO_ERROR)
                    {
                        WisdmSmvOperationsArchiveHelper.ArchiveCreateOrUpdateSmvRecord(smvRecord, answerUpdate);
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
                parameters.Page.AddMessageFormat("Error on line {0}; {1}", translatedLine.LineNumber, exceptionMessage);
                return eUploadResult.GeneralError;
            }

            // When an update was tried, the create answer holds the existing-record error, so the
            // update's errors are the ones reported.
            if (answerUpdate != null && answerUpdate.ResultCode != WisdmSmvServiceRef.Result.NO_ERROR)
            {
                parameters.Page.AddMessageForEachErrorCondition(answerUpdate, translatedLine.LineNumber);
                return eUploadResult.UpdateError;
            }

            if (answerCreate != null && answerCreate.ResultCode != WisdmSmvServiceRef.Result.NO_ERROR)
            {
                parameters.Page.AddMessageForEachErrorCondition(answerCreate, translatedLine.LineNumber);
                return eUploadResult.CreateError;
            }

            // Reached only when nothing failed visibly, such as an exception with an empty message
            // and no error answer; ProcessLine2 counts this result nowhere.
            return eUploadResult.Unknown;
        }

        /// <summary>
        /// Queues the answer's error message, the result code name (plus the other-error code when
        /// the code is OTHER_ERROR_CODE) and one line per error info item, each prefixed with the
        /// file line number. Any exception while reading the answer is swallowed, so reporting
        /// cannot end an upload thread.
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
                // Enum.GetName returns the member name, for example 'NO_ERROR', or null for a
                // value with no named member.
                String result = Enum.GetName(answer.ResultCode.GetType(), answer.ResultCode);
                if (answer.ResultCode == WisdmSmvServiceRef.Result.OTHER_ERROR_CODE)
                {
                    AddMessageFormat("Error on line {0}: Returned a result-code of '{1}', and Other-error-code of '{2}'", lineNumber, result, answer.ResultOtherCode);
                }
                else
                {
                    AddMessageFormat("Error on line {0}: Returned a result-code of '{1}'", lineNumber, result);
                }

                if (answer.ErrorInfos != null && answer.ErrorInfos.info?.Length > 0)
                {
                    foreach (var infosInfo in answer.ErrorInfos.info)
                    {
                        foreach (var i in infosInfo.i)
                        {
                            AddMessageFormat("Error on line {0}: Context '{1}': Message '{2}'", lineNumber, infosInfo.@for, i.Value);
                        }
                    }
                }
            }
            catch(Exception)
            {
                // do nothing.
            }
        }

        /// <summary>
        /// Gives the same output as the line-numbered overload, without the line prefix; the
        /// full-refresh calls use it.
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
                String result = Enum.GetName(answer.ResultCode.GetType(), answer.ResultCode);
                if (answer.ResultCode == WisdmSmvServiceRef.Result.OTHER_ERROR_CODE)
                {
                    AddMessageFormat("Returned a result-code of '{0}', and Other-error-code of '{1}'", result, answer.ResultOtherCode);
                }
                else
                {
                    AddMessageFormat("Returned a result-code of '{0}'", result);
                }

                if (answer.ErrorInfos != null && answer.ErrorInfos.info?.Length > 0)
                {
                    foreach (var infosInfo in answer.ErrorInfos.info)
                    {
                        foreach (var i in infosInfo.i)
                        {
                            AddMessageFormat("Error: Context '{0}': Message '{1}'", infosInfo.@for, i.Value);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // do nothing.
            }
        }

        /// <summary>
        /// True when the create answer has already_exist '1', or when an error info for 'SMVItem'
        /// holds code 103 with text containing 'is already searchable'. For example, an answer with
        /// already_exist '0' but such a 103 message still returns true.
        /// </summary>
        private static bool IndicatesSmvRecordAlreadyExists(CreateOrUpdateSmvRecordAnswer answer)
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
                        foreach (var errMsg in errorInfo.i)
                        {
                            if (errMsg.err == 103 && errMsg.Value.Contains("is already searchable") )
                                return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True only when the answer's inconsistent_make_vin flag is '1'; a null answer gives
        /// false.
        /// </summary>
        private bool IndicatesInconsistantMakeVin(CreateOrUpdateSmvRecordAnswer answerCreate)
        {
            if (answerCreate == null)
            {
                return false;
            }

            return answerCreate.inconsistent_make_vin == "1";
        }

        /// <summary>
        /// Copies ten scalar fields by column name, then adds one vehicle-number entry for each of
        /// the six identifier columns that has a value. A column missing from the line leaves its
        /// field null.
        /// </summary>
        private static WebServiceHelper.Wisdm.SMV.Parameters.SmvRecordParameter BuildSmvRecordFrom(TranslatedLine translatedLine)
        {
            var smvRecord = new WebServiceHelper.Wisdm.SMV.Parameters.SmvRecordParameter
            {
                vin = GetTranslatedValueForColumn(translatedLine, "vin"),
                color_id = GetTranslatedValueForColumn(translatedLine, "color_id"),
                make = GetTranslatedValueForColumn(translatedLine, "make"),
                model = GetTranslatedValueForColumn(translatedLine, "model"),
                national_reference = GetTranslatedValueForColumn(translatedLine, "national_reference"),
                office_reference = GetTranslatedValueForColumn(translatedLine, "office_reference"),
                registration_country_id = GetTranslatedValueForColumn(translatedLine, "registration_country_id"),
                registration_mark = GetTranslatedValueForColumn(translatedLine, "registration_mark"),
                theft_country_id = GetTranslatedValueForColumn(translatedLine, "theft_country_id"),
                theft_date = GetTranslatedValueForColumn(translatedLine, "theft_date")
            };

            // The order of these calls sets the order of the entries in numbers; each entry uses
            // sequence '1'.
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "AirbagNumber");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "infotainment_number");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "Engine_number");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "gearbox_number");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "production_number");
            GetTranslatedValueForVehicleNumberAndAddToSmvRecord(smvRecord, translatedLine, "security_number");

            return smvRecord;
        }

        /// <summary>
        /// Null and empty values add nothing, so a line with only an engine number produces a
        /// single entry.
        /// </summary>
        private static void GetTranslatedValueForVehicleNumberAndAddToSmvRecord(WebServiceHelper.Wisdm.SMV.Parameters.SmvRecordParameter smvRecord, TranslatedLine translatedLine, string columnName)
        {
            string value = GetTranslatedValueForColumn(translatedLine, columnName);
            if (value.NotNullOrEmpty())
            {
                var parm = new WebServiceHelper.Wisdm.SMV.Parameters.SmvVehicleNumberParameter
                {
                    number = value,
                    type_id = GetSmvVehicleNumberForName(columnName),
                    sequence = "1"
                };
                smvRecord.numbers.Add(parm);
            }
        }

        /// <summary>
        /// Maps the six identifier column names to the type codes sent with each number; names must
        /// match exactly, and any other name gives an empty code.
        /// </summary>
        private static string GetSmvVehicleNumberForName(string columnName)
        {
            switch (columnName)
            {
                case "AirbagNumber":
                    return "ABN";
                case "infotainment_number":
                    return "BEN";
                case "Engine_number":
                    return "ENG";
                case "gearbox_number":
                    return "GBN";
                case "production_number":
                    return "PRN";
                case "security_number":
                    return "SEC";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Returns the first translated value whose column name matches exactly, case included. A
        /// null line or empty name gives String.Empty, but a name with no matching column gives
        /// null.
        /// </summary>
        private static string GetTranslatedValueForColumn(TranslatedLine translatedLine, string columnName)
        {
            if (translatedLine == null || columnName.IsNullOrEmpty())
            {
                return String.Empty;
            }

            return (from c in translatedLine.Columns
                        where c.ColumnName == columnName
                        select c.TranslatedValue).Take(1).FirstOrDefault();
        }

        /// <summary>
        /// Called every second by timer_UpdateDurration; shows the time elapsed since OnLoad.
        /// </summary>
        private void CalculateDurration()
        {
            if (StartedTime != null)
            {
                TimeSpan elapsedTime = DateTime.Now - (DateTime)StartedTime;
                textBox_Durration.Text = BatchFileSettings.DoBuildDurrationMessage(elapsedTime);
            }
            else
            {
                textBox_Durration.Text = String.Empty;
            }
        }

        /// <summary>
        /// Prefers the average per-second rate and falls back to the per-minute rate when fewer
        /// than one line a second is done. Example: 1,200 lines remaining at 4 per second gives 300
        /// seconds, shown as '5 minutes, 0 seconds'; at 0 per second but 30 per minute it gives 40
        /// minutes. With no rate, the duration stays zero and both boxes are blank.
        /// </summary>
        private void CalculateTimeRemaining()
        {
            int secsRate = TheRateCounter.GetAverageRatePerSecond();
            int minsRate = TheRateCounter.GetRatePerMinute();
            if (secsRate > 0)
            {
                textBox_Rate.Text = string.Format("{0} / second", secsRate);
            }
            else if (minsRate > 0)
            {
                textBox_Rate.Text = string.Format("{0} / minute", minsRate);
            }
            else
            {
                textBox_Rate.Text = "";
            }

            TimeSpan durration = TimeSpan.Zero;
            if (secsRate > 0)
            {
                durration = TimeSpan.FromSeconds(WizardState.LinesRemaining / secsRate);
            }
            else if (minsRate > 0)
            {
                 durration = TimeSpan.FromMinutes(WizardState.LinesRemaining / minsRate);
            }

            // Hours come from the whole TotalHours and the seconds are dropped, so 5,400 seconds
            // reads '1 hours, 30 minutes'.
            if (durration.TotalHours >= 1)
            {
                textBox_TimeRemaining.Text = String.Format("{0} hours, {1} minutes", (int)durration.TotalHours, durration.Minutes);
            }
            else if (durration.Minutes > 0)
            {
                textBox_TimeRemaining.Text = String.Format("{0} minutes, {1} seconds", durration.Minutes, durration.Seconds);
            }
            else if (durration.Seconds > 0)
            {
                textBox_TimeRemaining.Text = String.Format("{0} seconds", durration.Seconds);
            }
            else
            {
                textBox_TimeRemaining.Text = "";
            }
        }

        /// <summary>
        /// Shows the counters saved in WizardState; it does nothing when called off the UI thread.
        /// </summary>
        private void UpdateStatisticsControls()
        {
            if (InvokeRequired)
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
        /// Same as the other overload, but reads a statistics snapshot.
        /// </summary>
        private void UpdateStatisticsControls(UploadStatistics statistics)
        {
            if (InvokeRequired)
            {
                return;
            }

            textBox_TotalLines.Text = statistics.LinesTotal.ToString("N0");
            textBox_FailedLines.Text = statistics.LinesFailed.ToString("N0");
            textBox_ProcessedLines.Text = statistics.LinesProcessed.ToString("N0");
            textBox_SuccessesLines.Text = statistics.LinesSuccessful.ToString("N0");
            textBox_RemainingLines.Text = statistics.RemainingLines.ToString("N0");

            textBox_CreatesNumber.Text = statistics.NumberOfCreates.ToString("N0");
            textBox_UpdatesNumber.Text = statistics.NumberOfUpdates.ToString("N0");
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns or throws. The timers stop first so that no
        /// tick changes the status or saves while the final state is being recorded.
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
                // e.Error is set when DoWork threw; the message is queued before the backlog flush
                // below, so it reaches both the list and the log file.
                AddMessageFormat("The batch file processing failed: {0}", e.Error.Message);
                UploadStatistics.StatusText = "Failed";
            }
            ProcessMessagesBacklog();

            // The bar is reset to zero and disabled rather than left at the final count.
            progressBar_Uploading.Value = 0;
            progressBar_Uploading.Enabled = false;

            WisdmOperationsArchive.SaveToFile();
            if (e.Cancelled)
            {
                TheParentWizard?.OnCancelled();
            }
            IsUploadRunning = false;

            // The final snapshot goes into WizardState before OnUploadingFinished, so the parent
            // sees the completed counts.
            UploadStatistics uploadStatistics = UploadStatistics.FetchStatistics();
            if (uploadStatistics != null)
            {
                WizardState.LinesFailed = uploadStatistics.LinesFailed;
                WizardState.LinesProcessed = uploadStatistics.LinesProcessed;
                WizardState.LinesSuccessful = uploadStatistics.LinesSuccessful;

                WizardState.NumberOfCreates = uploadStatistics.NumberOfCreates;
                WizardState.NumberOfFailedCreates = uploadStatistics.NumberOfFailedCreates;
                WizardState.NumberOfFailedOther = uploadStatistics.NumberOfFailedOther;
                WizardState.NumberOfFailedTranslations = uploadStatistics.NumberOfFailedTranslations;
                WizardState.NumberOfFailedUpdates = uploadStatistics.NumberOfFailedUpdates;
                WizardState.NumberOfUpdates = uploadStatistics.NumberOfUpdates;

                UpdateStatisticsControls(uploadStatistics);
            }
            // This session's span is also added to the settings' running total of session time.
            WizardState.StartTime = (DateTime)StartedTime;
            WizardState.FinishedTime = DateTime.Now;
            WizardState.AddSessionDuration((DateTime)StartedTime, DateTime.Now);
            WizardState.WasCancelled = e.Cancelled;
            TheParentWizard?.OnUploadingFinished();
            textBox_Status.Text = UploadStatistics.StatusText;
            ScrollLastMessageIntoView();
            // saveAlways is false, so the settings are stored only if WizardState.WasModified
            // reports a change.
            SaveBatchFileStatisticsToArchive(saveAlways: false);
        }

        /// <summary>
        /// Copies the latest counters and the two output file paths into WizardState, then stores
        /// it only when forced or modified, clearing the flag so the same state is not stored again
        /// on the next tick. Called at the start of DoWork, every second, at completion and before
        /// close.
        /// </summary>
        private void SaveBatchFileStatisticsToArchive(bool saveAlways = false)
        {
            UploadStatistics uploadStatistics = UploadStatistics.FetchStatistics();
            if (uploadStatistics != null)
            {
                WizardState.LinesFailed = uploadStatistics.LinesFailed;
                WizardState.LinesProcessed = uploadStatistics.LinesProcessed;
                WizardState.LinesSuccessful = uploadStatistics.LinesSuccessful;

                WizardState.NumberOfCreates = uploadStatistics.NumberOfCreates;
                WizardState.NumberOfFailedCreates = uploadStatistics.NumberOfFailedCreates;
                WizardState.NumberOfFailedOther = uploadStatistics.NumberOfFailedOther;
                WizardState.NumberOfFailedTranslations = uploadStatistics.NumberOfFailedTranslations;
                WizardState.NumberOfFailedUpdates = uploadStatistics.NumberOfFailedUpdates;
                WizardState.NumberOfUpdates = uploadStatistics.NumberOfUpdates;
            }

            WizardState.ErroredOutLinesFilePath = TheErroredOutLinesSaver.FilePath;
            WizardState.LoggedMessagesFilePath = LoggedMessagesFile.FilePath;
            if (saveAlways || WizardState.WasModified())
            {
                BatchFileSettingsArchiveAccessor.StoreRecord(WizardState);
                WizardState.ClearModifiedFlag();
            }
        }

        #endregion

        #region Message Processing

        /// <summary>
        /// Formats and queues only; it writes no control, which is why worker threads use it. The
        /// current-message box catches up when the backlog is flushed.
        /// </summary>
        private void AddMessageFormat(string formatMsg, params object[] args)
        {
            string msg = StringFormatSafe(formatMsg, args);

            lock (lockMessageBacklog)
            {
                MessagesBacklog.Add(msg);
            }
        }

        /// <summary>
        /// Null or empty messages are dropped.
        /// </summary>
        private void AddMessage(string msg)
        {
            if (msg.IsNullOrEmpty())
            {
                return;
            }

            DoAddMessage2(msg);
        }

        /// <summary>
        ///     append message to end of list in messages page
        /// </summary>
        /// <param name="msg"> message text </param>
        private void DoAddMessage2(string msg)
        {
            try
            {
                if (msg.IsNullOrEmpty())
                {
                    return;
                }
                // Only on the UI thread is the current-message box updated at once; from other
                // threads the message just waits in the backlog.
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
                Logger.WriteException(ex, "");
            }
        }

        /// <summary>
        ///     Add any accumulated messages in backlog to the page
        /// </summary>
        private void ProcessMessagesBacklog()
        {
            // Drains the backlog on the UI thread only; called every second and once at
            // completion.
            if (InvokeRequired)
            {
                return;
            }

            List<string> messages = null;
            // Messages are copied out under the lock and the lock is released before the slower
            // file and list updates, so writers are held only for the copy.
            lock (lockMessageBacklog)
            {
                if (MessagesBacklog.Count > 0)
                {
                    messages = new List<string>(MessagesBacklog);
                    MessagesBacklog.Clear();
                }
            }
            if (messages == null || messages.Count == 0)
            {
                return;
            }

            // The same batch goes to the log file and the list in arrival order, and the box shows
            // the newest message.
            LoggedMessagesFile.Append(messages);
            AddMessagesToMessagesListView(messages);
            textBox_Current_Message.Text = messages.Last();
        }

        /// <summary>
        ///     Add the message list in the messages form
        /// </summary>
        /// <param name="messages"> the messages to add </param>
        /// <param name="operationStatus"> success or failure </param>
        private void AddMessagesToMessagesListView(List<string> messages, eLogMessageStatus operationStatus = eLogMessageStatus.Success)
        {
            if (messages == null || messages.Count <= 0)
            {
                return;
            }

            // BeginUpdate and EndUpdate redraw the list once per batch instead of once per
            // message.
            listView_MessagesLog.BeginUpdate();
            foreach (string msg in messages)
            {
                listView_MessagesLog.Items.Add(msg);
            }
            listView_MessagesLog.EndUpdate();
        }

        /// <summary>
        /// Adds a single message as the text of the item's first subitem.
        /// </summary>
        private void AddMessageToMessagesListView(string msg, eLogMessageStatus operationStatus = eLogMessageStatus.Success)
        {
            ListViewItem newItem = new ListViewItem();
            newItem.SubItems[0].Text = msg;
            listView_MessagesLog.Items.Add(newItem);
        }

        /// <summary>
        /// On a bad format, for example '{2}' with only two arguments, the exception is logged and
        /// the raw format string is returned instead.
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

        #endregion

        #region Timer Related Methods

        /// <summary>
        /// Seeds the concurrent counters from WizardState, so a resumed run keeps counting from the
        /// saved totals and a restart counts from the zeros ResetStatisticsOnRestart wrote.
        /// </summary>
        private void InitializeStatistics()
        {
            UploadStatistics initialStatistics = new UploadStatistics()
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
            UploadStatistics.Initialize(initialStatistics);
        }

        private void timer_UpdateDurration_Tick(object sender, EventArgs e)
        {
            this.CalculateDurration();
        }

        /// <summary>
        /// Every 500 ms on the UI thread while the upload runs: copies a snapshot into WizardState,
        /// updates the boxes, bar and status, and recomputes the rate and time remaining.
        /// </summary>
        private void timer_ShowProgress_Tick(object sender, EventArgs e)
        {
            if (!IsUploadRunning)
            {
                return;
            }
            UploadStatistics uploadStatistics = UploadStatistics.FetchStatistics();
            if (uploadStatistics != null)
            {
                WizardState.LinesFailed = uploadStatistics.LinesFailed;
                WizardState.LinesProcessed = uploadStatistics.LinesProcessed;
                WizardState.LinesSuccessful = uploadStatistics.LinesSuccessful;
                WizardState.NumberOfCreates = uploadStatistics.NumberOfCreates;
                WizardState.NumberOfFailedCreates = uploadStatistics.NumberOfFailedCreates;
                WizardState.NumberOfFailedOther = uploadStatistics.NumberOfFailedOther;
                WizardState.NumberOfFailedTranslations = uploadStatistics.NumberOfFailedTranslations;
                WizardState.NumberOfFailedUpdates = uploadStatistics.NumberOfFailedUpdates;
                WizardState.NumberOfUpdates = uploadStatistics.NumberOfUpdates;

                UpdateStatisticsControls(uploadStatistics);
                SafelyUpdateProgress(uploadStatistics);
                textBox_Status.Text = UploadStatistics.StatusText;
            }
            CalculateTimeRemaining();
        }

        /// <summary>
        /// ProgressBar.Value throws when the value lies outside Minimum to Maximum, for example a
        /// processed count above LinesCount; the bar then keeps its last value.
        /// </summary>
        private void SafelyUpdateProgress(UploadStatistics statistics)
        {
            try
            {
                progressBar_Uploading.Value = statistics.LinesProcessed;
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Scrolls the list so the newest message is the top visible item; UI thread only.
        /// </summary>
        private void ScrollLastMessageIntoView()
        {
            if (InvokeRequired)
            {
                return;
            }

            if (listView_MessagesLog.Items.Count > 0)
            {
                int index = listView_MessagesLog.Items.Count - 1;
                if (index < 0)
                {
                    index = 0;
                }
                ListViewItem listViewItem = listView_MessagesLog.Items[index];
                listView_MessagesLog.TopItem = listViewItem;
            }
        }

        /// <summary>
        /// Before close, stores the counters and paths if WizardState changed.
        /// </summary>
        public override void UpdateStateBeforeClose()
        {
            base.UpdateStateBeforeClose();

            this.SaveBatchFileStatisticsToArchive(saveAlways: false);
        }

        /// <summary>
        /// Each second flushes queued messages to the log file and the list.
        /// </summary>
        private void timer_MessageLogSave_Tick(object sender, EventArgs e)
        {
            ProcessMessagesBacklog();
        }

        /// <summary>
        /// Each second stores WizardState if it changed since the last store.
        /// </summary>
        private void timer_SaveBatchStatistics_Tick(object sender, EventArgs e)
        {
            this.SaveBatchFileStatisticsToArchive(saveAlways: false);
        }

        #endregion
    }//end class
}//end Namespace
