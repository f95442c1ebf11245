using System.Collections.Generic;
using System.IO;
using System.Text;
using WisdmDesktopAppShared.Utilites;

namespace WisdmDesktopAppShared.DAL
{
    /// <summary>
    /// Reads a small comma-separated UTF-8 file with no header row.
    /// </summary>
    public static class CsvFileParser
    {
        /// <summary>
        /// One record per non-blank line. A missing file gives an empty list.
        /// </summary>
        public static List<CsvLineRecord> ParseFile(string filePath)
        {
            List<CsvLineRecord> records = new List<CsvLineRecord>();
            if (!File.Exists(filePath)) return records;

            int lineNumber = 0;
            foreach (string line in File.ReadLines(filePath, Encoding.UTF8))
            {
                lineNumber++;
                if (line.Trim().Length == 0) continue;

                records.Add(new CsvLineRecord
                {
                    LineNumber = lineNumber,
                    Columns = new List<string>(CsvLineToColumnsParser.ParseCsvLineIntoColumns(line, ','))
                });
            }

            return records;
        }
    }
}
