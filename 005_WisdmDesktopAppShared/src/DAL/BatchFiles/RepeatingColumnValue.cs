/*
 * One value recorded for a repeating file column, with its NumberFound count. The copy constructor
 * copies all four fields from a source that must not be null.
 */
namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class RepeatingColumnValue
	{
		public RepeatingColumnValue()
		{
		}

		public RepeatingColumnValue(RepeatingColumnValue record)
		{
			FileColumnId = record.FileColumnId;
			ID = record.ID;
			NumberFound = record.NumberFound;
			Value = record.Value;
		}

		public int ID { get; set; }
		public int FileColumnId { get; set; }
		public string Value { get; set; }
		public int NumberFound { get; set; }
	}
}
