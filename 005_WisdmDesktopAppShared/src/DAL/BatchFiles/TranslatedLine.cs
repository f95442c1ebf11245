/*
 * The translated form of one file line: its line number and one TranslatedColumn for each mapping.
 */
using System.Collections.Generic;
using System.Linq;
using VelviRa.Common;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class TranslatedLine
	{
		public int LineNumber { get; internal set; }

        public TranslatedColumn GetColumnByName(string fieldName)
        {
            // Matches names exactly and case-sensitively; the first match wins, and null means no
            // column has that name.
            return Columns.Where((c) => { return c.ColumnName == fieldName; }).FirstOrDefault();
        }

        List<TranslatedColumn> _columns = new List<TranslatedColumn>();
		public List<TranslatedColumn> Columns
		{
			get { return _columns; }
			private set { _columns = value; }
		}

		public TranslatedLine(int lineNumber)
		{
			LineNumber = lineNumber;
		}
	}
}
