/*
 * Holds the fields split from one file line together with that line's number.
 */
using System.Collections.Generic;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class ParsedLineRecord
    {
        private List<string> _line = new List<string>();

        public ParsedLineRecord()
        {
        }

        public ParsedLineRecord(int lineNumber, List<string> lineIn)
        {
            LineNumber = lineNumber;
            // Keeps the caller's list itself, so later changes to that list show here.
            _line = lineIn;
        }

		public int LineNumber { get; set; }

		public List<string> Line
		{
			get { return _line; }
			private set { _line = value; }
		}
	}
}
