/*
 * Buffers operation records in memory and writes them in batches as XML audit files under an
 * AuditTrail folder in the Windows Forms common application data path. AddOperation and SaveToFile
 * both hold one static lock, so adds and saves never interleave. A save runs when the buffer
 * reaches the configured count, when more than the configured hours have passed since the last
 * save, or on an explicit SaveToFile. Each successful save empties the buffer and drops the file
 * path, so the next batch goes to a new file.
 */
using VelviRa.Common;
using VelviRa.Common.Serialization;
using System;
using System.Collections.Generic;
using System.IO;

namespace WisdmDesktopAppShared.DAL
{
    public static class WisdmOperationsArchive
    {
        private static object _locker = new object();
        /// <summary>
        /// Set at type initialization, so the first time-based save can only come after the
        /// configured hours, counted from the class's first use.
        /// </summary>
        private static DateTime LastTimeSaved = DateTime.Now;
        /// <summary>
        /// Both limits are read once from configuration, with 1000 and 6 passed as defaults. A
        /// later configuration change takes effect only in a new process.
        /// </summary>
        private static int _maxNumberOperationsBeforeSave = AppConfigAccessor.GetTopLevelSettingAsInteger("WisdmOpsArchive.MaxNumberOperationsBeforeSave", 1000);
        private static int _hoursAllowedBetweenSaves = AppConfigAccessor.GetTopLevelSettingAsInteger("WisdmOpsArchive.HoursAllowedBetweenSaves", 6);

        private static List<WisdmOperation> _operations = new List<WisdmOperation>();

        public static void AddOperation(WisdmOperation operation)
        {
            lock (_locker)
            {
                Operations.Add(operation);

                // Both checks run only when an operation is added, and nothing saves an idle
                // buffer on a timer. With a limit of 1000, the 1000th add triggers the save.
                if (HasTooManyOperations ||
                    IsTooLongSinceLastSave)
                {
                    // NOTE:  Even if a batch is still in-progress making additional entries, 
                    //        A 2nd batch file will be created for the subsequent
                    //        additions to the archive.
                    DoSaveToFile();
                }
            }
        }

        public static void SaveToFile()
        {
            lock (_locker)
            {
                DoSaveToFile();
            }
        }

        /// <summary>
        /// Callers must hold _locker. An empty buffer writes no file but still resets the clock, so
        /// a quiet period does not trigger a save on the next add.
        /// </summary>
        private static void DoSaveToFile()
        {
            if (Operations.Count > 0)
            {
                var tempSuccess = false;
                try
                {
                    var serializedOutput = XmlSerializationHelper.Serialize(Operations);
                    CreateFolderIfDoesNotExist(FilePath);
                    File.WriteAllText(FilePath, serializedOutput);
                    tempSuccess = true;
                }
                catch (Exception ex)
                {
                    // Any failure, whether serialization, folder creation or the write itself, is
                    // logged; the caller gets no signal, and LastTimeSaved is not advanced, so
                    // the time limit keeps firing on every later add.
                    Logger.WriteException(ex);
                    tempSuccess = false;
                }

                if (tempSuccess)
                {
                    Operations.Clear();
                    LastTimeSaved = DateTime.Now;
                    // Dropping the path makes the next save build a new name. After a failed save
                    // the path is kept, so the retry writes the same file with the larger buffer.
                    ResetFilePath();
                } 
            }
            else // Operations.Count == 0
            {
                LastTimeSaved = DateTime.Now; 
            }
        }

        private static bool IsTooLongSinceLastSave
        {
            get
            {
                var hoursSinceLastSave = (DateTime.Now - LastTimeSaved).TotalHours;
                // Uses local time with a strict comparison: with 6 hours allowed, a save triggers
                // only once more than 6 hours have passed.
                return hoursSinceLastSave > HoursAllowedBetweenSaves;
            }
        }

        private static int MaxNumberOperationsBeforeSave { get { return _maxNumberOperationsBeforeSave; } }
 

        private static bool HasTooManyOperations
        {
            get
            {
                // When the configured limit is 0 or below, every add triggers a save.
                return Operations.Count >= MaxNumberOperationsBeforeSave;
            }
        }

        private static int HoursAllowedBetweenSaves { get { return _hoursAllowedBetweenSaves; } }

        private static List<WisdmOperation> Operations
        {
            get
            {               
                return _operations;
            }
            set
            {
                _operations = value;
            }
        }


        private static string _filePath;
        private static string FilePath
        {
            get
            {
                if (string.IsNullOrEmpty(_filePath))
                {
                    _filePath = BuildNewLogFilePath();
                }
                return _filePath;
            }
        }

        private static void ResetFilePath()
        {
            _filePath = null;
        }

        private static string BuildNewLogFilePath()
        {
            // A 14-digit UTC stamp down to the second, whereas LastTimeSaved uses local time.
            var fileTimeStamp = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
            var entireFileName = string.Format("Wisdm_Ops_{0}.xml", fileTimeStamp);
            var folderPath = Path.Combine(System.Windows.Forms.Application.CommonAppDataPath, "AuditTrail");
            // A save within the same second as an earlier one gets a numbered name, so the later
            // write does not overwrite the earlier file.
            for (int number = 2; File.Exists(Path.Combine(folderPath, entireFileName)); number++)
            {
                entireFileName = string.Format("Wisdm_Ops_{0}_{1}.xml", fileTimeStamp, number);
            }

            return Path.Combine(
                        folderPath,
                        entireFileName);
        }

        private static void CreateFolderIfDoesNotExist(string filePath)
        {
            var fileFolderPath = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(fileFolderPath))
            {
                Directory.CreateDirectory(fileFolderPath);
            }
        }
    }
}
