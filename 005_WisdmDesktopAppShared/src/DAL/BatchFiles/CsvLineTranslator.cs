/*
 * Turns one parsed line of a delimited file into a TranslatedLine by applying each column mapping
 * in turn. For each mapping it records the target column name, the raw value and the translated
 * value; for file columns, ValuesTranslator produces the translated value from the raw one,
 * constants pass through unchanged, and ignored mappings give empty strings. A mapping that reads
 * a missing column or has an unhandled source type throws, which fails the whole line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelviRa.Common;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
    public static class CsvLineTranslator
	{
		/// <summary>
		/// Columns come out in the order of the mapping collection, and TargetColumn must be set on
		/// every mapping.
		/// </summary>
		public static TranslatedLine TranslateLine(int lineNumber, List<string> line, ICollection<ColumnMapping> columnMappings)
		{
			TranslatedLine translatedLine = new TranslatedLine(lineNumber);
			foreach (var colmap in columnMappings)
			{
				TranslatedColumn translatedColumn = new TranslatedColumn()
				{
					ColumnName = GetTargetColumnName(colmap),
					OriginalValue = GetOriginalValue(line, colmap),
					TranslatedValue = GetTranslatedValue(line, colmap)
				};

				translatedLine.Columns.Add(translatedColumn);
			}

			return translatedLine;
		}

		static string GetTargetColumnName(ColumnMapping colmap)
		{
			return colmap.TargetColumn.Name;
		}

		public static string GetOriginalValue(List<string> line, ColumnMapping colmap)
		{
			// Undefined is not handled below and ends in the logged exception.
			if (colmap.SourceType == ColumnMapping.eSourceType.Constant)
			{
				return colmap.ConstantValue;
			}
			else if (colmap.SourceType == ColumnMapping.eSourceType.Ignore)
			{
				return string.Empty;
			}
			else if (colmap.SourceType == ColumnMapping.eSourceType.File_Column)
			{
				// A file-column mapping needs SourceFileColumn to be set.
				int columnNo = colmap.SourceFileColumn.ColumnNumber;
				return GetOriginalValueByColumnNo(line, columnNo);
			}

			string msg = string.Format("Unrecognized eSourceType of '{0}'", Enum.GetName(typeof(ColumnMapping.eSourceType), colmap.SourceType));
			Logger.Error(msg);
			throw new Exception(msg);
		}

		/// <summary>
		/// True when a file-column mapping reads a column the line does not have, such as any
		/// column of an empty line; TranslateLine throws for such a line.
		/// </summary>
		public static bool IsShorterThanMappings(List<string> line, List<ColumnMapping> columnMappings)
		{
			// A mapping whose SourceFileColumn is null compares as false and is not counted. For
			// example, a line of 3 fields with a mapping on column 4 gives true.
			return columnMappings.Any(m => m.SourceType == ColumnMapping.eSourceType.File_Column && m.SourceFileColumn?.ColumnNumber > line.Count);
		}

		private static string GetOriginalValueByColumnNo(List<string> line, int columnNumber)
		{
			// Column numbers are 1-based: column 3 reads line[2], and column 0 or column 4 of a
			// line of 3 fields throws.
			int index = columnNumber - 1;
			if (index >= 0 && index < line.Count)
			{
				return line[index];
			}

			throw new ArgumentOutOfRangeException(
				string.Format("The column number of {0} is not in a line of {1} columns", columnNumber, line.Count));
		}

		public static string GetTranslatedValue(List<string> line, ColumnMapping colmap)
		{
			if (colmap.SourceType == ColumnMapping.eSourceType.Constant)
			{
				return colmap.ConstantValue;
			}
			else if (colmap.SourceType == ColumnMapping.eSourceType.Ignore)
			{
				return string.Empty;
			}
			else if (colmap.SourceType == ColumnMapping.eSourceType.File_Column)
			{
				int columnNo = colmap.SourceFileColumn.ColumnNumber;
				string originalValue = GetOriginalValueByColumnNo(line, columnNo);
				return ValuesTranslator.TranslateToString(colmap, originalValue);
			}

			string msg = string.Format("Unrecognized eSourceType of '{0}'", Enum.GetName(typeof(ColumnMapping.eSourceType), colmap.SourceType));
			Logger.Error(msg);
			throw new Exception(msg);
		}
	}
}
