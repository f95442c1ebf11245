/*
 * Pairs a target column name with the value read from the file and the value after translation, as
 * built by CsvLineTranslator.
 */
using VelviRa.Common;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class TranslatedColumn
	{
		public TranslatedColumn()
		{
		}

		public TranslatedColumn(string columnName, string translatedValue, string originalValue)
		{
			ColumnName = columnName;
			TranslatedValue = translatedValue;
			OriginalValue = originalValue;
		}

		public string ColumnName { get; set; }
		public string TranslatedValue { get; set; }
		public string OriginalValue { get; set; }
	}
}
