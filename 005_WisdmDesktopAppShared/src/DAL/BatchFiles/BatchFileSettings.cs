/*
 * Holds the settings, column setup and progress counters of one batch file upload, along with
 * derived values for resuming, status text and elapsed time. Nearly every setter calls
 * SetModifiedIf with whether the value changed, so one sticky flag records any change since the
 * last ClearModifiedFlag; the Id and cumulative duration setters do not touch it. Resume logic
 * reads ResumeSelection and LinesProcessed, and status logic reads LinesCount, LinesProcessed,
 * LinesFailed and WasCancelled, so these must be kept current while lines are processed.
 * BatchFileSettingsArchiveAccessor stores each instance as XML in a file named after its Id.
 */
using System;
using System.Collections.Generic;
using WisdmDesktopAppShared.DAL;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
    public class BatchFileSettings
    {
        public enum eResumeOption
        {
            Unknown,
            Continue,
            Restart,
        }


        /// <summary>
        /// Each new instance gets a fresh GUID string. The setter lets any value replace it, and
        /// that value becomes the archive file name.
        /// </summary>
        private string _id = Guid.NewGuid().ToString();
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Sticky change flag: set by any setter whose value changed and by AddSessionDuration, and
        /// cleared only by ClearModifiedFlag.
        /// </summary>
        private bool _isModified = false;

        private string filePath;
        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                // The flag is raised only when the value differs; setting the same path again
                // leaves the flag as it was.
                SetModifiedIf(filePath != value);
                filePath = value;
            }
        }

        private char? columnSeparator;
        public char? ColumnSeparator
        {
            get
            {
                return columnSeparator;
            }
            set
            {
                SetModifiedIf(columnSeparator != value);
                columnSeparator = value;
            }
        }

        /// <summary>
        /// Falls back to a comma when no separator is set, so readers always get a usable char.
        /// </summary>
        public char ColumnSeparatorSafe
        {
            get
            {
                if (ColumnSeparator.HasValue) { return ColumnSeparator.Value; }
                return ',';
            }
        }

        private bool isFullRefresh;
        public bool IsFullRefresh
        {
            get
            {
                return isFullRefresh;
            }
            set
            {
                SetModifiedIf(isFullRefresh != value);
                isFullRefresh = value;
            }
        }

        private bool firstLineIsHeader;
        public bool FirstLineIsHeader
        {
            get
            {
                return firstLineIsHeader;
            }
            set
            {
                SetModifiedIf(firstLineIsHeader != value);
                firstLineIsHeader = value;
            }
        }

        private int linesCount;
        public int LinesCount
        {
            get
            {
                return linesCount;
            }
            set
            {
                SetModifiedIf(linesCount != value);
                linesCount = value;
            }
        }

        private int linesProcessed;
        public int LinesProcessed
        {
            get
            {
                return linesProcessed;
            }
            set
            {
                SetModifiedIf(linesProcessed != value);
                linesProcessed = value;
            }
        }

        private int linesFailed;
        public int LinesFailed
        {
            get
            {
                return linesFailed;
            }
            set
            {
                SetModifiedIf(linesFailed != value);
                linesFailed = value;
            }
        }

        private int linesSuccessful;
        public int LinesSuccessful
        {
            get
            {
                return linesSuccessful;
            }
            set
            {
                SetModifiedIf(linesSuccessful != value);
                linesSuccessful = value;
            }
        }

        private int numberOfCreates;
        public int NumberOfCreates
        {
            get
            {
                return numberOfCreates;
            }
            set
            {
                SetModifiedIf(numberOfCreates != value);
                numberOfCreates = value;
            }
        }

        private int numberOfUpdates;
        public int NumberOfUpdates
        {
            get
            {
                return numberOfUpdates;
            }
            set
            {
                SetModifiedIf(numberOfUpdates != value);
                numberOfUpdates = value;
            }
        }

        private int numberOfFailedCreates;
        public int NumberOfFailedCreates
        {
            get
            {
                return numberOfFailedCreates;
            }
            set
            {
                SetModifiedIf(numberOfFailedCreates != value);
                numberOfFailedCreates = value;
            }
        }

        private int numberOfFailedUpdates;
        public int NumberOfFailedUpdates
        {
            get
            {
                return numberOfFailedUpdates;
            }
            set
            {
                SetModifiedIf(numberOfFailedUpdates != value);
                numberOfFailedUpdates = value;
            }
        }

        private int numberOfFailedTranslations;
        public int NumberOfFailedTranslations
        {
            get
            {
                return numberOfFailedTranslations;
            }
            set
            {
                SetModifiedIf(numberOfFailedTranslations != value);
                numberOfFailedTranslations = value;
            }
        }

        private int numberOfFailedOther;
        public int NumberOfFailedOther
        {
            get
            {
                return numberOfFailedOther;
            }
            set
            {
                SetModifiedIf(numberOfFailedOther != value);
                numberOfFailedOther = value;
            }
        }

        /// <summary>
        /// Continue resumes at LinesProcessed, while Restart and Unknown start at 0. Example: with
        /// 500 lines processed, Continue gives 500 and Restart gives 0.
        /// </summary>
        public int StartingLineIndex
        {
            get
            {
                if (ResumeSelection == eResumeOption.Continue)
                {
                    return LinesProcessed;
                }
                return 0;
            }
        }

        /// <summary>
        /// A plain difference of the raw counters: 1000 lines with 400 processed leaves 600. The
        /// status methods and CanBeResumed treat exactly 0 as finished.
        /// </summary>
        public int LinesRemaining
        {
            get
            {
                return LinesCount - LinesProcessed;
            }

        }

        private DateTime startTime;
        public DateTime StartTime
        {
            get
            {
                return startTime;
            }
            set
            {
                SetModifiedIf(startTime != value);
                startTime = value;
            }
        }

        private DateTime finishedTime;
        public DateTime FinishedTime
        {
            get
            {
                return finishedTime;
            }
            set
            {
                SetModifiedIf(finishedTime != value);
                finishedTime = value;
            }
        }

        /// <summary>
        /// A positive cumulative duration, built by AddSessionDuration, takes priority; otherwise
        /// the span between StartTime and FinishedTime is used. Example: a cumulative 0 with a
        /// start at 10:00 and a finish at 10:30 gives 30 minutes.
        /// </summary>
        public TimeSpan GetDuration()
        {
            if (CumulativeDurration > TimeSpan.Zero)
            {
                return CumulativeDurration;
            }
            return FinishedTime - StartTime;
        }

        /// <summary>
        /// Single backing store for both CumulativeDurration and CumulativeDurrationTicks, so
        /// setting either one changes the other; neither setter raises the modified flag.
        /// </summary>
        public long _cumulativeDurationTicks = 0;

        public TimeSpan CumulativeDurration
        {
            get
            {
                return TimeSpan.FromTicks(_cumulativeDurationTicks);
            }
            set
            {
                _cumulativeDurationTicks = value.Ticks;
            }
        }

        public long CumulativeDurrationTicks
        {
            get
            {
                return _cumulativeDurationTicks;
            }
            set
            {
                _cumulativeDurationTicks = value;
            }
        }

        /// <summary>
        /// Uses GetDuration, so it reports the cumulative time when there is any and the single run
        /// otherwise. BuildCummulativeDurrationMessage always reports the cumulative time and gives
        /// an empty string when that is zero.
        /// </summary>
        public string BuildDurrationMessage()
        {
            return DoBuildDurrationMessage(GetDuration());
        }

        public string BuildCummulativeDurrationMessage()
        {
            return DoBuildDurrationMessage(CumulativeDurration);
        }

        /// <summary>
        /// Shows only the two largest units, days counted as hours; for example, 1 day 2 h 5 min
        /// gives "26 hours, 5 minutes". A zero or negative duration gives an empty string.
        /// </summary>
        public static string DoBuildDurrationMessage(TimeSpan durration)
        {
            if (durration > TimeSpan.Zero)
            {
                if (durration.TotalHours >= 1)
                {
                    // TotalHours is truncated, so 26.5 hours reads as 26 hours, 30 minutes;
                    // Minutes is the 0-59 component.
                    return string.Format("{0} hours, {1} minutes", (int)durration.TotalHours, durration.Minutes);
                }
                else if (durration.Minutes > 0)
                {
                    // Reached only under an hour, so Minutes and Seconds hold the whole remainder;
                    // 90 seconds reads as 1 minutes, 30 seconds.
                    return string.Format("{0} minutes, {1} seconds", durration.Minutes, durration.Seconds);
                }
                else if (durration.Seconds > 0)
                {
                    return string.Format("{0} seconds", durration.Seconds);
                }
                else if (durration.Milliseconds > 0)
                {
                    return string.Format("{0} miliseconds", durration.Milliseconds);
                }
                else
                {
                    return string.Format("0 miliseconds");
                }
            }
            return string.Empty;
        }

        private string messagesFilePath;
        public string MessagesFilePath
        {
            get
            {
                return messagesFilePath;
            }
            set
            {
                SetModifiedIf(messagesFilePath != value);
                messagesFilePath = value;
            }
        }

        private bool wasCancelled;
        public bool WasCancelled
        {
            get
            {
                return wasCancelled;
            }
            set
            {
                SetModifiedIf(wasCancelled != value);
                wasCancelled = value;
            }
        }

        /// <summary>
        /// Remaining lines are checked before cancellation, so a cancelled run whose lines were all
        /// processed still reads Complete. GetStatusShort checks cancellation first and reports
        /// Cancelled for the same run.
        /// </summary>
        public string GetStatusMessage()
        {
            if (LinesRemaining == 0)
            {
                if (LinesFailed == 0)
                {
                    return "Complete";
                }
                else
                {
                    return "Complete with Failures";
                }                
            }
            else if(WasCancelled)
            {
                return "Incomplete; Cancelled";
            }
            return "Incomplete";
        }
        public string GetStatusShort()
        {
            if (WasCancelled)
            {
                return "Cancelled";
            }
            else if (LinesRemaining == 0)
            {
                return "Complete";
            }
            return "Incomplete";
        }

        /// <summary>
        /// True only while LinesRemaining is positive; a count of 0 or below cannot be resumed.
        /// </summary>
        public bool CanBeResumed
        {
            get
            {
                return LinesRemaining > 0;
            }
        }

        private bool isResuming;
        public bool IsResuming
        {
            get
            {
                return isResuming;
            }
            set
            {
                SetModifiedIf(isResuming != value);
                isResuming = value;
            }
        }

        private eResumeOption resumeSelection;
        public eResumeOption ResumeSelection
        {
            get
            {
                return resumeSelection;
            }
            set
            {
                SetModifiedIf(resumeSelection != value);
                resumeSelection = value;
            }
        }

        /// <summary>
        /// Unknown counts as neither restart nor continue, so both flags can be false at once.
        /// </summary>
        public bool IsResumeRestart { get { return ResumeSelection == eResumeOption.Restart; } }
        public bool IsResumeContinue { get { return ResumeSelection == eResumeOption.Continue; } }

        private long numberOfBytes;
        public long NumberOfBytes
        {
            get
            {
                return numberOfBytes;
            }
            set
            {
                SetModifiedIf(numberOfBytes != value);
                numberOfBytes = value;
            }
        }

        /// <summary>
        /// Excludes the header line when FirstLineIsHeader is set: 101 lines with a header give 100
        /// data lines.
        /// </summary>
        public long GetNumberOfDataLines()
        {
            if (FirstLineIsHeader)
            {
                return LinesCount - 1;
            }
            return LinesCount;
        }

        /// <summary>
        /// Adds finish minus start to the cumulative total, so repeated sessions add up, and a
        /// finish earlier than the start reduces the total. The flag is raised explicitly because
        /// the CumulativeDurration setter does not raise it.
        /// </summary>
        public void AddSessionDuration(DateTime startTime, DateTime finishTime)
        {
            var sessionTimeSpan = finishTime - startTime;

            CumulativeDurration = CumulativeDurration + sessionTimeSpan;

            SetModifiedIf(true);
        }


        private List<ColumnMapping> _columnMappings = new List<ColumnMapping>();
        /// <summary>
        /// The setter raises the flag even when given the same list, but adding to or removing from
        /// the list obtained through the getter does not raise it.
        /// </summary>
        public List<ColumnMapping> ColumnMappings
        {
            get
            {
                return _columnMappings;
            }
            set
            {
                SetModifiedIf(true);
                _columnMappings = value;
            }
        }

        /// <summary>
        /// Checks for null because the setter accepts null.
        /// </summary>
        public bool HasColumnMappings
        {
            get
            {
                return _columnMappings != null && _columnMappings.Count > 0;
            }
        }

        private List<FileColumn> _fileColumns = new List<FileColumn>();
        public List<FileColumn> FileColumns
        {
            get
            {
                return _fileColumns;
            }
            set
            {
                SetModifiedIf(true);
                _fileColumns = value;
            }
        }

        /// <summary>
        /// Like HasColumnMappings, this counts a null list as having none, since the setter accepts
        /// null.
        /// </summary>
        public bool HasFileColumns
        {
            get
            {
                return _fileColumns != null && _fileColumns.Count > 0;
            }
        }

        /// <summary>
        /// Combines with OR, so a false condition never clears an earlier change.
        /// </summary>
        private void SetModifiedIf(bool condition)
        {
            _isModified |= condition;
        }

        public bool WasModified()
        {
            return _isModified;
        }
        /// <summary>
        /// Resets the flag, so that WasModified reports only changes made after this call.
        /// </summary>
        public void ClearModifiedFlag()
        {
            _isModified = false;
        }


        private int numberOfThreads;
        public int NumberOfThreads
        {
            get
            {
                return numberOfThreads;
            }
            set
            {
                SetModifiedIf(numberOfThreads != value);
                numberOfThreads = value;
            }
        }

        private string loggedMessagesFilePath;
        public string LoggedMessagesFilePath
        {
            get
            {
                return loggedMessagesFilePath;
            }
            set
            {
                SetModifiedIf(loggedMessagesFilePath != value);
                loggedMessagesFilePath = value;
            }
        }

        private string erroredOutLinesFilePath;
        public string ErroredOutLinesFilePath
        {
            get
            {
                return erroredOutLinesFilePath;
            }
            set
            {
                SetModifiedIf(erroredOutLinesFilePath != value);
                erroredOutLinesFilePath = value;
            }
        }
    }
}
