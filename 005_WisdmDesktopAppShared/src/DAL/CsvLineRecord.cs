using System.Collections.Generic;

namespace WisdmDesktopAppShared.DAL
{
    /// <summary>
    /// One line of a CSV file split into its column values, with its 1-based line number.
    /// </summary>
    public class CsvLineRecord
    {
        public int LineNumber { get; set; }

        public List<string> Columns { get; set; } = new List<string>();

        /// <summary>
        /// The value at the 0-based index, or "" when the line has fewer columns.
        /// </summary>
        public string GetColumnValueAtIndex(int index)
        {
            return index >= 0 && index < Columns.Count ? Columns[index] : "";
        }
    }
}
