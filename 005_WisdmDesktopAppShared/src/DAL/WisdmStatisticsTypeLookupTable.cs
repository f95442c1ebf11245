/*
 * Turns statistics type codes into display names in the current UI language, using the
 * WisdmStatisticsTypeNames.csv file in a WisdmSchemas folder under the application's startup path.
 * Each CSV line becomes one record of code, English, French, Spanish and Arabic text. The table is
 * loaded on first use and cached for the life of the process, and unknown codes come back
 * unchanged.
 */
using VelviRa.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace WisdmDesktopAppShared.DAL
{
    public static class WisdmStatisticsTypeLookupTable
    {
        private static List<LookupRecord> _lookupTableRecordsCache;

        /// <summary>
        /// A linear scan that returns the display name of the first record whose Value equals the
        /// code exactly. With no match, the code itself is returned.
        /// </summary>
        public static string GetCategoryName(string value)
        {
            foreach (var record in GetLookupTableRecords() )
            {
                if (record.Value == value)
                {
                    return GetDisplayName(record);
                }
            }
            return value;
        }

        /// <summary>
        /// Falls back from the UI language to English and then to the raw code. Example: a French
        /// UI with an empty French cell shows the English text, and a German UI uses English
        /// directly.
        /// </summary>
        private static string GetDisplayName(LookupRecord record)
        {
            string resultSet;

            switch (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToUpper())
            {
                case "AR":
                    resultSet = record.Arabic; break;
                case "FR":
                    resultSet = record.French; break;
                case "ES":
                    resultSet = record.Spanish; break;
                case "EN":
                default:
                    resultSet = record.English; break;
            }

            if (string.IsNullOrEmpty(resultSet))
            {
                resultSet = record.English;
            }

            if (string.IsNullOrEmpty(resultSet))
            {
                resultSet = record.Value; //default to the value if translations not fully configured.
            }
            return resultSet;
        }

        /// <summary>
        /// The returned list is the cache itself, so a caller's changes to it affect later lookups.
        /// An empty table is cached too, so the file is not read again; only an exception during
        /// loading leaves the cache null, so the next call tries again.
        /// </summary>
        public static List<LookupRecord> GetLookupTableRecords()
        {
            if (_lookupTableRecordsCache == null)
            {
                _lookupTableRecordsCache = FetchLookupTableRecords();
            }
            return _lookupTableRecordsCache;
        }

        private static List<LookupRecord> FetchLookupTableRecords()
        {
            var csvLineRecords = CsvFileParser.ParseFile(
                                        BuildCsvFilePath("WisdmStatisticsTypeNames.csv"));
            return BuildLookupRecords(csvLineRecords);

        }

        private static List<LookupRecord> BuildLookupRecords(List<CsvLineRecord> csvLineRecords)
        {
            var lineRecords = new List<LookupRecord>();
            if (csvLineRecords != null &&
                csvLineRecords.Count() > 0)
            {
                foreach (var csvLineRecord in csvLineRecords)
                {
                    var record = new LookupRecord()
                    {
                        Value = csvLineRecord.GetColumnValueAtIndex(0),
                        English = csvLineRecord.GetColumnValueAtIndex(1),
                        French = csvLineRecord.GetColumnValueAtIndex(2),
                        Spanish = csvLineRecord.GetColumnValueAtIndex(3),
                        Arabic = csvLineRecord.GetColumnValueAtIndex(4),

                    };
                    lineRecords.Add(record);
                }
            }
            return lineRecords;
        }

        private static string BuildCsvFilePath(string csvFileName)
        {
            return Path.Combine(
                        System.Windows.Forms.Application.StartupPath,
                        "WisdmSchemas",
                        csvFileName);
        }
    }
}
