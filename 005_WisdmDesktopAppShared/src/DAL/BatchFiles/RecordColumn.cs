/*
 * Describes one column of the target record that uploaded data is mapped into: its name, labels,
 * required flag, length and value limits, validation pattern, expected file header, lookup table,
 * and data and display types. The copy constructor copies every one of these properties, so a
 * ColumnMapping deep copy gets its own column definition.
 */
using System;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class RecordColumn
    {
        public enum eDataType { Undefined, String, DateTime, Int, Long, Float, Bool, Lookup }
        public enum eDisplayDataType { Undefined, Text, Date, Number, Checkbox, Lookup }

        private eDisplayDataType _displayDataType;
        private eDataType _dataType;


        public RecordColumn()
        {

        }

        public RecordColumn(RecordColumn record)
        {
            // The source must not be null.
            DataType = record.DataType;
            DisplayDataType = record.DisplayDataType;
            DisplayFormat = record.DisplayFormat;
            DisplayName = record.DisplayName;
            ExpectedFileHeader = record.ExpectedFileHeader;
            LookupTableName = record.LookupTableName;
            MaxLength = record.MaxLength;
            MaxValue = record.MaxValue;
            MinLength = record.MinLength;
            MinValue = record.MinValue;
            Name = record.Name;
            Required = record.Required;
            ValidationRegex = record.ValidationRegex;
        }

		public string Name { get; set; }
		public string DisplayName { get; set; }
		public bool Required { get; set; }
		public int? MaxLength { get; set; }
		public int? MinLength { get; set; }
		public string DisplayFormat { get; set; }
		public string ValidationRegex { get; set; }
		public string LookupTableName { get; set; }
		public string ExpectedFileHeader { get; set; }
		public eDisplayDataType DisplayDataType
		{
			get { return _displayDataType; }
			set { _displayDataType = value; }
		}

		public eDataType DataType
		{
			get { return _dataType; }
			set { _dataType = value; }
		}

		public string MinValue { get; set; }
		public string MaxValue { get; set; }

		public bool IsIpsgLookup()
		{
			// True whenever a lookup table name is set, whatever DataType says.
			return !string.IsNullOrEmpty(LookupTableName);
		}

		static eDisplayDataType InferDisplayDataType(eDataType dataType)
		{
			// Maps storage types to display types: DateTime to Date; Int, Long and Float to
			// Number; Bool to Checkbox; and everything else, String included, to Text.
			switch (dataType)
			{
				case eDataType.DateTime:
					return eDisplayDataType.Date;
				case eDataType.Int:
				case eDataType.Long:
				case eDataType.Float:
					return eDisplayDataType.Number;
				case eDataType.Bool:
					return eDisplayDataType.Checkbox;
				case eDataType.Undefined:
				case eDataType.Lookup:
				default:
					return eDisplayDataType.Text;
			}
		}
	}
}
