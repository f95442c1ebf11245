using System.Collections.Generic;
using System.Text;

namespace WisdmDesktopAppShared.Utilites
{
    /// <summary>
    /// Splits one line of a delimited file into its column values.
    /// </summary>
    public static class CsvLineToColumnsParser
    {
        /// <summary>
        /// Splits on the separator outside double quotes, strips the enclosing quotes and turns ""
        /// into ". Empty fields are kept (n separators give n + 1 values) and nothing is trimmed.
        /// An unclosed quote makes the rest of the line the last value; a null line gives none.
        /// </summary>
        public static string[] ParseCsvLineIntoColumns(string line, char separator)
        {
            if (line == null) return new string[0];

            List<string> columns = new List<string>();
            StringBuilder column = new StringBuilder();
            bool inQuotes = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '"')
                {
                    if (inQuotes && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        column.Append('"');
                        i++;
                    }
                    else
                    {
                        inQuotes = !inQuotes;
                    }
                }
                else if (c == separator && !inQuotes)
                {
                    columns.Add(column.ToString());
                    column.Clear();
                }
                else
                {
                    column.Append(c);
                }
            }
            columns.Add(column.ToString());

            return columns.ToArray();
        }
    }
}
