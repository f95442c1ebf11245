/*
 * Describes how one target record column gets its value during a batch upload: from a constant,
 * from a column of the source file, or not at all, and how the raw value is then translated
 * (copied, parsed as a date with a format, looked up in custom pairs and so on). Instances can be
 * deep-copied, so editing a copy never changes the nested column objects or the lookup list of the
 * original.
 */
using System.Collections.Generic;
using VelviRa.Common;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class ColumnMapping
	{
		RecordColumn _targetColumn;
		eSourceType _sourceType;
		eTranslationType _translationType;
		List<CustomLookup> _customLookupValues = new List<CustomLookup>();

		public enum eSourceType { Undefined, Ignore, Constant, File_Column }
		/// <summary>
		/// The explicit value 4 on Lookup leaves no member with the value 3; IPSG_Date becomes 5
		/// and Country_ISO3166_to_ICPO becomes 6.
		/// </summary>
		public enum eTranslationType { Undefined, Copy, Date, Lookup = 4, IPSG_Date, Country_ISO3166_to_ICPO }

		public ColumnMapping()
		{
			_targetColumn = null;
		}

		public ColumnMapping(ColumnMapping copy)
		{
			DeepCopy(copy);
		}

		/// <summary>
		/// A null argument returns at once and leaves this instance unchanged. Strings and enums
		/// are assigned directly; the two column objects and the lookup list are rebuilt through
		/// the CreateDeepCopy overloads, which keep null as null.
		/// </summary>
		public void DeepCopy(ColumnMapping copy)
		{
			if (copy == null)
			{
				return;
			}

			ConstantValue = copy.ConstantValue;
			DateTimeParsingFormat = copy.DateTimeParsingFormat;
			SourceFileColumn = CreateDeepCopy(copy.SourceFileColumn);
			SourceType = copy.SourceType;
			TargetColumn = CreateDeepCopy(copy.TargetColumn);
			TranslationType = copy.TranslationType;
			CustomLookupValues = CreateDeepCopy(copy.CustomLookupValues);
		}

		FileColumn CreateDeepCopy(FileColumn record)
		{
			if (record == null)
			{
				return null;
			}

			return new FileColumn(record);
		}

		RecordColumn CreateDeepCopy(RecordColumn record)
		{
			if (record == null)
			{
				return null;
			}

			return new RecordColumn(record);
		}

		/// <summary>
		/// Each entry becomes a new CustomLookup with the same two strings, so later edits to the
		/// items of either list stay separate.
		/// </summary>
		List<CustomLookup> CreateDeepCopy(List<CustomLookup> customLookupValues)
		{
			if (customLookupValues == null)
			{
				return null;
			}

			List<CustomLookup> retval = new List<CustomLookup>();
			foreach (CustomLookup value in customLookupValues)
			{
				CustomLookup customLookup = new CustomLookup()
				{
					SourceValue = value.SourceValue,
					TargetValue = value.TargetValue
				};

				retval.Add(customLookup);
			}

			return retval;
		}

		public ColumnMapping(RecordColumn recordColumn)
		{
			_targetColumn = recordColumn;
		}

		public RecordColumn TargetColumn
		{
			get { return _targetColumn; }
			set { _targetColumn = value; }
		}

		public eSourceType SourceType
		{
			get { return _sourceType; }
			set { _sourceType = value; }
		}

		public FileColumn SourceFileColumn { get; set; }

		public eTranslationType TranslationType
		{
			get { return _translationType; }
			set { _translationType = value; }
		}

		public string GetSourceFileColumnSampleValue()
		{
			if (SourceFileColumn != null)
			{
				return SourceFileColumn.SampleValue;
			}
			return string.Empty;
		}

		public string GetSourceFileColumnHeader()
		{
			if (SourceFileColumn != null)
			{
				return SourceFileColumn.ColumnHeader;
			}
			return string.Empty;
		}

		public string ConstantValue { get; set; }
		public string DateTimeParsingFormat { get; set; }
		public List<CustomLookup> CustomLookupValues
		{
			get { return _customLookupValues; }
			set { _customLookupValues = value; }
		}

		public bool HasCustomLookupValues
		{
			get
			{
				return CustomLookupValues != null && CustomLookupValues.Count > 0;
			}
		}

		public bool HasSourceFileColumn
		{
			get { return SourceFileColumn != null; }
		}
	}
}
