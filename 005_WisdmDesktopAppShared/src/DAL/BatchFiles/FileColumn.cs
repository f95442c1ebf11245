/*
 * Describes one column found in an uploaded file: its 1-based number, its header, its detected
 * type, a sample value and any repeating values. The copy constructor gives an independent copy by
 * rebuilding the RepeatingValues list with a new RepeatingColumnValue for each entry.
 */
using System.Collections.Generic;
using VelviRa.Common;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class FileColumn
    {
        private eFileColumnType _fileColumnType;
		List<RepeatingColumnValue> _repeatingValues = new List<RepeatingColumnValue>();

		public enum eFileColumnType { Unknown, Text, Number, Date, Repeating }

        public FileColumn()
        {
        }

        public FileColumn(FileColumn record)
        {
            // The source must not be null, and a null RepeatingValues list is copied as null.
            ColumnHeader = record.ColumnHeader;
            ColumnNumber = record.ColumnNumber;
            FileColumnType = record.FileColumnType;
            SampleValue = record.SampleValue;

            RepeatingValues = Copy(record.RepeatingValues);
        }

        public override string ToString()
        {
            // Displays as its header, so a column without a header converts to null.
            return ColumnHeader;
        }

		List<RepeatingColumnValue> Copy(List<RepeatingColumnValue> values)
		{
			if (values == null)
			{
				return null;
			}

			List<RepeatingColumnValue> retval = new List<RepeatingColumnValue>();
			foreach (RepeatingColumnValue value in values)
			{
				retval.Add(new RepeatingColumnValue(value));
			}

			return retval;
		}

		public int ColumnNumber { get; set; }
		public string ColumnHeader { get; set; }

		public eFileColumnType FileColumnType
		{
			get { return _fileColumnType; }
			set { _fileColumnType = value; }
		}

		public string SampleValue { get; set; }

		public List<RepeatingColumnValue> RepeatingValues
		{
			get { return _repeatingValues; }
			set { _repeatingValues = value; }
		}
	}
}
